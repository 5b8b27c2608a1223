using System.Drawing;
using System.Windows.Forms;

namespace OceanView.Dialog
{
    partial class FrmConfigDescription
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lblConfigurationPath;
        private TextBox txtConfigurationPath;
        private Label lblDescription;
        private TextBox txtDescription;
        private Button cmdOk;
        private Button cmdCancel;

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
            lblConfigurationPath = new System.Windows.Forms.Label();
            txtConfigurationPath = new System.Windows.Forms.TextBox();
            lblDescription = new System.Windows.Forms.Label();
            txtDescription = new System.Windows.Forms.TextBox();
            cmdOk = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblConfigurationPath
            // 
            lblConfigurationPath.AutoSize = true;
            lblConfigurationPath.Location = new Point(12, 9);
            lblConfigurationPath.Name = "lblConfigurationPath";
            lblConfigurationPath.Size = new Size(94, 13);
            lblConfigurationPath.TabIndex = 10;
            lblConfigurationPath.Text = "Configuration file:";
            // 
            // txtConfigurationPath
            // 
            txtConfigurationPath.Location = new Point(15, 25);
            txtConfigurationPath.Name = "txtConfigurationPath";
            txtConfigurationPath.Size = new Size(318, 20);
            txtConfigurationPath.TabIndex = 0;
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Location = new Point(12, 51);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new Size(63, 13);
            lblDescription.TabIndex = 11;
            lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            txtDescription.Location = new Point(15, 67);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new Size(318, 20);
            txtDescription.TabIndex = 1;
            // 
            // cmdOk
            // 
            cmdOk.DialogResult = DialogResult.OK;
            cmdOk.Location = new Point(177, 93);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 23);
            cmdOk.TabIndex = 2;
            cmdOk.Text = "Ok";
            cmdOk.UseVisualStyleBackColor = true;
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new Point(258, 93);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(75, 23);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            // 
            // FrmConfigDescription
            // 
            AcceptButton = cmdOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cmdCancel;
            ClientSize = new Size(351, 127);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(txtDescription);
            Controls.Add(lblDescription);
            Controls.Add(txtConfigurationPath);
            Controls.Add(lblConfigurationPath);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FrmConfigDescription";
            Text = @"Configuration description";
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
