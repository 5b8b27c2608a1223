using System;
using System.Windows.Forms;

namespace OceanView.DebugHelpers
{
    /// <summary>
    /// Shows a message above the full text of an exception: type, message, inner exceptions and
    /// stack trace.
    /// </summary>
    public partial class ExceptionViewer : Form
    {
        public ExceptionViewer(string message, Exception ex)
        {
            InitializeComponent();
            lblMessage.Text = message;
            txtException.Text = ex.ToString();
        }

        private void CmdCopyClick(object sender, EventArgs e)
        {
            Clipboard.SetText(string.Format("{0}\r\n\r\n{1}", lblMessage.Text, txtException.Text));
        }

        /// <summary>
        /// Closes explicitly, because the viewer is also shown modeless (Show), where a button's
        /// DialogResult does not close the form.
        /// </summary>
        private void CmdCloseClick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
