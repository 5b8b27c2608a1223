/*
 * Edits a ValueDescriptor's name and unit: the constructor fills the text boxes from it, and the
 * Ok handler writes them back and exposes it as Result.
 */
using System.Drawing;
using System.Windows.Forms;
using OceanView.Model.Data;

namespace OceanView.Dialog
{
    public partial class FrmRename : Form
    {
        private readonly ValueDescriptor _valueDescriptor;

        public FrmRename(ValueDescriptor valueDescriptor)
        {
            InitializeComponent();
            _valueDescriptor = valueDescriptor;
            lblCurrentName.Text = valueDescriptor.Name;
            txtNewName.Text = valueDescriptor.Name;
            txtMeasurementUnit.Text = valueDescriptor.Unit;
        }

        private void CmdOkClick(object sender, System.EventArgs e)
        {
            // An empty name turns the box salmon and returns without setting DialogResult, so the
            // dialog stays open.
            if (string.IsNullOrEmpty(txtNewName.Text))
            {
                txtNewName.BackColor = Color.Salmon;
                return;
            }

            _valueDescriptor.Name = txtNewName.Text;
            _valueDescriptor.Unit = txtMeasurementUnit.Text;
            // Result is the same object that was passed in, edited in place, and stays null unless
            // Ok succeeds.
            Result = _valueDescriptor;
            DialogResult = DialogResult.OK;
        }

        public ValueDescriptor Result { get; private set; }
    }
}
