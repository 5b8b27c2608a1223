/*
 * Holds a WPF control whose constructor only loads its markup, a settings class pairing a value
 * identifier with a title and a System.Drawing color, and a view model with no members.
 */
using System.Drawing;

namespace OceanView.WpfUserControls
{
    /// <summary>
    /// Interaction logic for SimpleValueDisplay.xaml
    /// </summary>
    public partial class SimpleValueDisplay
    {
        public SimpleValueDisplay()
        {
            InitializeComponent();
        }
    }

    public class DisplayParams
    {
        public Model.VelvaVio.ValueIdentifier Identifier { get; set; }
        public string CustomTitle { get; set; }
        public Color Color { get; set; }
    }

    internal class SimpleValueDisplayViewModel
    {
        public SimpleValueDisplayViewModel()
        {
        }
    }
}
