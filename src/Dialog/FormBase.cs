/*
 * Base form that runs designer setup and exposes a settable application context.
 */
using System.Windows.Forms;

namespace OceanView.Dialog
{
    public partial class FormBase : Form
    {
        public FormBase()
        {
            InitializeComponent();
        }

        public IApplicationContext Context { get; set; }
    }
}
