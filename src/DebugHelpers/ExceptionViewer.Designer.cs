using System.Drawing;
using System.Windows.Forms;

namespace OceanView.DebugHelpers
{
    partial class ExceptionViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lblMessage;
        private TextBox txtException;
        private Button cmdCopy;
        private Button cmdClose;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblMessage = new System.Windows.Forms.Label();
            txtException = new System.Windows.Forms.TextBox();
            cmdCopy = new System.Windows.Forms.Button();
            cmdClose = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblMessage
            // 
            lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblMessage.Location = new Point(12, 9);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(560, 65);
            lblMessage.TabIndex = 3;
            // 
            // txtException
            // 
            txtException.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtException.Location = new Point(12, 77);
            txtException.Multiline = true;
            txtException.Name = "txtException";
            txtException.ReadOnly = true;
            txtException.ScrollBars = ScrollBars.Both;
            txtException.Size = new Size(560, 283);
            txtException.TabIndex = 2;
            txtException.WordWrap = false;
            // 
            // cmdCopy
            // 
            cmdCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCopy.Location = new Point(12, 370);
            cmdCopy.Name = "cmdCopy";
            cmdCopy.Size = new Size(120, 23);
            cmdCopy.TabIndex = 0;
            cmdCopy.Text = "Copy to clipboard";
            cmdCopy.UseVisualStyleBackColor = true;
            cmdCopy.Click += CmdCopyClick;
            // 
            // cmdClose
            // 
            cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdClose.Location = new Point(497, 370);
            cmdClose.Name = "cmdClose";
            cmdClose.Size = new Size(75, 23);
            cmdClose.TabIndex = 1;
            cmdClose.Text = "Close";
            cmdClose.UseVisualStyleBackColor = true;
            cmdClose.Click += CmdCloseClick;
            // 
            // ExceptionViewer
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cmdClose;
            ClientSize = new Size(584, 405);
            Controls.Add(cmdClose);
            Controls.Add(cmdCopy);
            Controls.Add(txtException);
            Controls.Add(lblMessage);
            Name = "ExceptionViewer";
            StartPosition = FormStartPosition.CenterScreen;
            Text = @"Exception";
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
