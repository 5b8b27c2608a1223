using System.Windows.Forms;

namespace OceanView.Dialog
{
    /// <summary>
    /// Asks for a configuration file name and its description; an empty file name is allowed.
    /// </summary>
    public partial class FrmConfigDescription : Form
    {
        public FrmConfigDescription()
        {
            InitializeComponent();
        }

        public string ConfigurationPath
        {
            get { return txtConfigurationPath.Text; }
            set { txtConfigurationPath.Text = value; }
        }

        public string Description
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = value; }
        }
    }
}
