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
            this.lblConfigurationPath = new System.Windows.Forms.Label();
            this.txtConfigurationPath = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblConfigurationPath
            // 
            this.lblConfigurationPath.AutoSize = true;
            this.lblConfigurationPath.Location = new System.Drawing.Point(12, 9);
            this.lblConfigurationPath.Name = "lblConfigurationPath";
            this.lblConfigurationPath.Size = new System.Drawing.Size(94, 13);
            this.lblConfigurationPath.TabIndex = 10;
            this.lblConfigurationPath.Text = "Configuration file:";
            // 
            // txtConfigurationPath
            // 
            this.txtConfigurationPath.Location = new System.Drawing.Point(15, 25);
            this.txtConfigurationPath.Name = "txtConfigurationPath";
            this.txtConfigurationPath.Size = new System.Drawing.Size(318, 20);
            this.txtConfigurationPath.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(12, 51);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 11;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(15, 67);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(318, 20);
            this.txtDescription.TabIndex = 1;
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(177, 93);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = "Ok";
            this.cmdOk.UseVisualStyleBackColor = true;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(258, 93);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // FrmConfigDescription
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(351, 127);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtConfigurationPath);
            this.Controls.Add(this.lblConfigurationPath);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmConfigDescription";
            this.Text = @"Configuration description";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
