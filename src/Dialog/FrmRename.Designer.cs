using System.Drawing;
using System.Windows.Forms;

namespace OceanView.Dialog
{
    partial class FrmRename
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lblDescript;
        private Label lblCurrentName;
        private TextBox txtNewName;
        private Button cmdOk;
        private Button cmdCancel;
        private TextBox txtMeasurementUnit;
        private Label label1;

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
            lblDescript = new System.Windows.Forms.Label();
            lblCurrentName = new System.Windows.Forms.Label();
            txtNewName = new System.Windows.Forms.TextBox();
            cmdOk = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            txtMeasurementUnit = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lblDescript
            // 
            lblDescript.AutoSize = true;
            lblDescript.Location = new Point(12, 9);
            lblDescript.Name = "lblDescript";
            lblDescript.Size = new Size(102, 13);
            lblDescript.TabIndex = 10;
            lblDescript.Text = "Enter new name for:";
            // 
            // lblCurrentName
            // 
            lblCurrentName.AutoSize = true;
            lblCurrentName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblCurrentName.Location = new Point(120, 4);
            lblCurrentName.Name = "lblCurrentName";
            lblCurrentName.Size = new Size(133, 20);
            lblCurrentName.TabIndex = 12;
            lblCurrentName.Text = "lblCurrentName";
            // 
            // txtNewName
            // 
            txtNewName.Location = new Point(15, 25);
            txtNewName.Name = "txtNewName";
            txtNewName.Size = new Size(238, 20);
            txtNewName.TabIndex = 0;
            // 
            // cmdOk
            // 
            cmdOk.Location = new Point(97, 93);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 23);
            cmdOk.TabIndex = 2;
            cmdOk.Text = "Ok";
            cmdOk.UseVisualStyleBackColor = true;
            cmdOk.Click += CmdOkClick;
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new Point(178, 93);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(75, 23);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            // 
            // txtMeasurementUnit
            // 
            txtMeasurementUnit.Location = new Point(15, 67);
            txtMeasurementUnit.Name = "txtMeasurementUnit";
            txtMeasurementUnit.Size = new Size(238, 20);
            txtMeasurementUnit.TabIndex = 1;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 51);
            label1.Name = "label1";
            label1.Size = new Size(134, 13);
            label1.TabIndex = 11;
            label1.Text = "Edit measurement-unit text:";
            // 
            // FrmRename
            // 
            AcceptButton = cmdOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cmdCancel;
            ClientSize = new Size(271, 127);
            Controls.Add(label1);
            Controls.Add(txtMeasurementUnit);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(txtNewName);
            Controls.Add(lblCurrentName);
            Controls.Add(lblDescript);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FrmRename";
            Text = @"Edit Datafield";
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
