using System.Windows.Markup;
using System.Xaml;

namespace OceanView.Model.Helpers
{
}
