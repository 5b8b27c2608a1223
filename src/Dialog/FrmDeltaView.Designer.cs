using System.Drawing;
using System.Windows.Forms;

namespace OceanView.Dialog
{
    partial class FrmDeltaView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lblPoint1;
        private Label lblPoint2;
        private Label lblDelta;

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
            lblPoint1 = new System.Windows.Forms.Label();
            lblPoint2 = new System.Windows.Forms.Label();
            lblDelta = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lblPoint1
            // 
            lblPoint1.AutoSize = true;
            lblPoint1.Location = new Point(12, 9);
            lblPoint1.Name = "lblPoint1";
            lblPoint1.Size = new Size(45, 13);
            lblPoint1.TabIndex = 0;
            lblPoint1.Text = "Point 1:";
            // 
            // lblPoint2
            // 
            lblPoint2.AutoSize = true;
            lblPoint2.Location = new Point(12, 31);
            lblPoint2.Name = "lblPoint2";
            lblPoint2.Size = new Size(45, 13);
            lblPoint2.TabIndex = 1;
            lblPoint2.Text = "Point 2:";
            // 
            // lblDelta
            // 
            lblDelta.AutoSize = true;
            lblDelta.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblDelta.Location = new Point(12, 53);
            lblDelta.Name = "lblDelta";
            lblDelta.Size = new Size(42, 13);
            lblDelta.TabIndex = 2;
            lblDelta.Text = "Delta:";
            // 
            // FrmDeltaView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 77);
            Controls.Add(lblDelta);
            Controls.Add(lblPoint2);
            Controls.Add(lblPoint1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FrmDeltaView";
            Text = @"Delta";
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
