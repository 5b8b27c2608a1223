/*
 * Builds a fixed-size dialog in code with a prompt, a text box and OK and Cancel buttons. It shows
 * the dialog modally, returns the button result and writes the text back through the ref
 * parameter.
 */
using System.Drawing;
using System.Windows.Forms;

namespace OceanView.Model.Helpers
{
    /// <summary>
    /// Small modal prompt for one line of text.
    /// </summary>
    public static class InputBox
    {
        /// <summary>
        /// The text box starts with value and its text is handed back in value on any result.
        /// </summary>
        public static DialogResult ShowInputBox(string title, string promptText, bool isPassword, ref string value)
        {
            // The using block disposes the form and its controls, so the text is read inside it.
            using (var form = new Form())
            {
                var label = new Label { Text = promptText };
                var textBox = new TextBox { Text = value, UseSystemPasswordChar = isPassword };
                var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

                // Pixel layout for the 396x107 client area; the buttons sit right-aligned under
                // the text box.
                label.SetBounds(9, 10, 372, 33);
                textBox.SetBounds(12, 46, 372, 20);
                buttonOk.SetBounds(228, 76, 75, 23);
                buttonCancel.SetBounds(309, 76, 75, 23);

                form.Text = title;
                form.ClientSize = new Size(396, 107);
                form.Controls.AddRange(new System.Windows.Forms.Control[] { label, textBox, buttonOk, buttonCancel });
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                // Enter presses OK and Escape presses Cancel.
                form.AcceptButton = buttonOk;
                form.CancelButton = buttonCancel;

                DialogResult result = form.ShowDialog();
                // Written back even on Cancel, so callers check the result before using the text.
                value = textBox.Text;
                return result;
            }
        }
    }
}
