namespace OceanView.Dialog
{
    partial class FrmWpfHost
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Integration.ElementHost ehContent;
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
            this.ehContent = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // ehContent
            // 
            this.ehContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ehContent.Location = new System.Drawing.Point(0, 0);
            this.ehContent.Name = "ehContent";
            this.ehContent.Size = new System.Drawing.Size(362, 175);
            this.ehContent.TabIndex = 0;
            this.ehContent.Text = "ehContent";
            this.ehContent.Child = null;
            // 
            // FrmWpfHost
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 175);
            this.Controls.Add(this.ehContent);
            this.Name = "FrmWpfHost";
            this.Text = "wpfValueDisplay";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWpfHostFormClosing);
            this.Load += new System.EventHandler(this.FrmWpfHostLoad);
            this.ResizeEnd += new System.EventHandler(this.FrmWpfHostResizeEnd);
            this.Resize += new System.EventHandler(this.FrmWpfHostResize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
