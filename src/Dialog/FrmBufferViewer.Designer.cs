using OceanView.Properties;

namespace OceanView.Dialog
{
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class FrmBufferViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Panel panel1;
        private TreeView trvSensors;
        private Panel pnlConfig;
        private ListView lstBuffer;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBufferViewer));
            this.panel1 = new System.Windows.Forms.Panel();
            this.trvSensors = new System.Windows.Forms.TreeView();
            this.pnlConfig = new System.Windows.Forms.Panel();
            this.lstBuffer = new System.Windows.Forms.ListView();
            this.panel1.SuspendLayout();
            this.pnlConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.trvSensors);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 494);
            this.panel1.TabIndex = 2;
            // 
            // trvSensors
            // 
            this.trvSensors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvSensors.Location = new System.Drawing.Point(0, 0);
            this.trvSensors.Name = "trvSensors";
            this.trvSensors.ShowPlusMinus = false;
            this.trvSensors.Size = new System.Drawing.Size(200, 494);
            this.trvSensors.TabIndex = 2;
            this.trvSensors.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TrvSensorsNodeMouseClick);
            // 
            // pnlConfig
            // 
            this.pnlConfig.Controls.Add(this.lstBuffer);
            this.pnlConfig.Controls.Add(this.panel1);
            this.pnlConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConfig.Location = new System.Drawing.Point(0, 0);
            this.pnlConfig.Name = "pnlConfig";
            this.pnlConfig.Size = new System.Drawing.Size(810, 494);
            this.pnlConfig.TabIndex = 1;
            // 
            // lstBuffer
            // 
            this.lstBuffer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstBuffer.FullRowSelect = true;
            this.lstBuffer.GridLines = true;
            this.lstBuffer.Location = new System.Drawing.Point(200, 0);
            this.lstBuffer.Name = "lstBuffer";
            this.lstBuffer.Size = new System.Drawing.Size(610, 494);
            this.lstBuffer.TabIndex = 3;
            this.lstBuffer.UseCompatibleStateImageBehavior = false;
            this.lstBuffer.View = System.Windows.Forms.View.Details;
            // 
            // FrmBufferViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(810, 494);
            this.Controls.Add(this.pnlConfig);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmBufferViewer";
            this.Text = "Buffer Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBufferViewerFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmBufferViewerFormClosed);
            this.Load += new System.EventHandler(this.FrmBufferViewerLoad);
            this.panel1.ResumeLayout(false);
            this.pnlConfig.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
