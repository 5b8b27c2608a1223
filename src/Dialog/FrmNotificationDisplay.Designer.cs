namespace OceanView.Dialog
{
    partial class FrmNotificationDisplay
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNotificationDisplay));
            this.rtbNotifications = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rtbNotifications
            // 
            this.rtbNotifications.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbNotifications.Location = new System.Drawing.Point(0, 0);
            this.rtbNotifications.Margin = new System.Windows.Forms.Padding(2);
            this.rtbNotifications.Name = "rtbNotifications";
            this.rtbNotifications.Size = new System.Drawing.Size(466, 471);
            this.rtbNotifications.TabIndex = 0;
            this.rtbNotifications.Text = "";
            // 
            // FrmNotificationDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 471);
            this.Controls.Add(this.rtbNotifications);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmNotificationDisplay";
            this.Text = "Notification Display";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmNotificationDisplayFormClosing);
            this.Load += new System.EventHandler(this.FrmNotificationDisplayLoad);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtbNotifications;
    }
}
