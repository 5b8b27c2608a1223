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
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtException = new System.Windows.Forms.TextBox();
            this.cmdCopy = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblMessage.Location = new System.Drawing.Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(560, 65);
            this.lblMessage.TabIndex = 3;
            // 
            // txtException
            // 
            this.txtException.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtException.Location = new System.Drawing.Point(12, 77);
            this.txtException.Multiline = true;
            this.txtException.Name = "txtException";
            this.txtException.ReadOnly = true;
            this.txtException.ScrollBars = ScrollBars.Both;
            this.txtException.Size = new System.Drawing.Size(560, 283);
            this.txtException.TabIndex = 2;
            this.txtException.WordWrap = false;
            // 
            // cmdCopy
            // 
            this.cmdCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdCopy.Location = new System.Drawing.Point(12, 370);
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.Size = new System.Drawing.Size(120, 23);
            this.cmdCopy.TabIndex = 0;
            this.cmdCopy.Text = "Copy to clipboard";
            this.cmdCopy.UseVisualStyleBackColor = true;
            this.cmdCopy.Click += new System.EventHandler(this.CmdCopyClick);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Location = new System.Drawing.Point(497, 370);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.CmdCloseClick);
            // 
            // ExceptionViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(584, 405);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdCopy);
            this.Controls.Add(this.txtException);
            this.Controls.Add(this.lblMessage);
            this.Name = "ExceptionViewer";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = @"Exception";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
