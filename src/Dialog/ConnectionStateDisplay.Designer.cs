namespace OceanView.Dialog
{
    partial class ConnectionStateDisplay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSensorName = new System.Windows.Forms.Label();
            this.lblSensorStatus = new System.Windows.Forms.Label();
            this.pctSensorStateIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctSensorStateIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSensorName
            // 
            this.lblSensorName.AutoSize = true;
            this.lblSensorName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSensorName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorName.Location = new System.Drawing.Point(48, 0);
            this.lblSensorName.Margin = new System.Windows.Forms.Padding(0);
            this.lblSensorName.Name = "lblSensorName";
            this.lblSensorName.Padding = new System.Windows.Forms.Padding(2);
            this.lblSensorName.Size = new System.Drawing.Size(102, 20);
            this.lblSensorName.TabIndex = 1;
            this.lblSensorName.Text = "SensorName";
            // 
            // lblSensorStatus
            // 
            this.lblSensorStatus.AutoSize = true;
            this.lblSensorStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSensorStatus.Location = new System.Drawing.Point(48, 20);
            this.lblSensorStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblSensorStatus.Name = "lblSensorStatus";
            this.lblSensorStatus.Padding = new System.Windows.Forms.Padding(2);
            this.lblSensorStatus.Size = new System.Drawing.Size(74, 17);
            this.lblSensorStatus.TabIndex = 2;
            this.lblSensorStatus.Text = "SensorStatus";
            // 
            // pctSensorStateIcon
            // 
            this.pctSensorStateIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.pctSensorStateIcon.Location = new System.Drawing.Point(0, 0);
            this.pctSensorStateIcon.Name = "pctSensorStateIcon";
            this.pctSensorStateIcon.Size = new System.Drawing.Size(48, 37);
            this.pctSensorStateIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctSensorStateIcon.TabIndex = 0;
            this.pctSensorStateIcon.TabStop = false;
            // 
            // ConnectionStateDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblSensorStatus);
            this.Controls.Add(this.lblSensorName);
            this.Controls.Add(this.pctSensorStateIcon);
            this.Name = "ConnectionStateDisplay";
            this.Size = new System.Drawing.Size(48, 37);
            ((System.ComponentModel.ISupportInitialize)(this.pctSensorStateIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pctSensorStateIcon;
        private System.Windows.Forms.Label lblSensorName;
        private System.Windows.Forms.Label lblSensorStatus;
    }
}
