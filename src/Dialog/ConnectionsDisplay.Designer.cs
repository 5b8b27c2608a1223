namespace OceanView.Dialog
{
    partial class ConnectionsDisplay
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The update timer is not in components, so it is stopped and released here.
            if (disposing)
            {
                _updateTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pctBottomFrame = new System.Windows.Forms.PictureBox();
            this.pctTopFrame = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pctBottomFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctTopFrame)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.AutoSize = true;
            this.pnlContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 36);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(320, 0);
            this.pnlContent.TabIndex = 2;
            // 
            // pctBottomFrame
            // 
            this.pctBottomFrame.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pctBottomFrame.Image = OceanView.Properties.Resources.border_BOT;
            this.pctBottomFrame.Location = new System.Drawing.Point(0, 36);
            this.pctBottomFrame.Name = "pctBottomFrame";
            this.pctBottomFrame.Size = new System.Drawing.Size(320, 20);
            this.pctBottomFrame.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pctBottomFrame.TabIndex = 1;
            this.pctBottomFrame.TabStop = false;
            // 
            // pctTopFrame
            // 
            this.pctTopFrame.Dock = System.Windows.Forms.DockStyle.Top;
            this.pctTopFrame.Image = OceanView.Properties.Resources.border_TOP;
            this.pctTopFrame.Location = new System.Drawing.Point(0, 0);
            this.pctTopFrame.Name = "pctTopFrame";
            this.pctTopFrame.Size = new System.Drawing.Size(320, 36);
            this.pctTopFrame.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pctTopFrame.TabIndex = 0;
            this.pctTopFrame.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(7, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Connections";
            // 
            // ConnectionsDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pctBottomFrame);
            this.Controls.Add(this.pctTopFrame);
            this.MinimumSize = new System.Drawing.Size(320, 0);
            this.Name = "ConnectionsDisplay";
            this.Size = new System.Drawing.Size(320, 56);
            ((System.ComponentModel.ISupportInitialize)(this.pctBottomFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctTopFrame)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pctTopFrame;
        private System.Windows.Forms.PictureBox pctBottomFrame;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Label label1;
    }
}
