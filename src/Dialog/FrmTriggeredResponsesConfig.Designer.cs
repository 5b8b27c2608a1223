namespace OceanView.Dialog
{
    partial class FrmTriggeredResponsesConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTriggeredResponsesConfig));
            this.tscTriggers = new System.Windows.Forms.ToolStripContainer();
            this.lstTriggers = new System.Windows.Forms.ListView();
            this.chdTrigger = new System.Windows.Forms.ColumnHeader();
            this.chdResponse = new System.Windows.Forms.ColumnHeader();
            this.tstTriggeredResponsesTools = new System.Windows.Forms.ToolStrip();
            this.tsbAddTriggeredResponse = new System.Windows.Forms.ToolStripButton();
            this.tsbEditTrigger = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveTrigger = new System.Windows.Forms.ToolStripButton();
            this.pnlClose = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.tscTriggers.ContentPanel.SuspendLayout();
            this.tscTriggers.TopToolStripPanel.SuspendLayout();
            this.tscTriggers.SuspendLayout();
            this.tstTriggeredResponsesTools.SuspendLayout();
            this.pnlClose.SuspendLayout();
            this.SuspendLayout();
            // 
            // tscTriggers
            // 
            // 
            // tscTriggers.BottomToolStripPanel
            // 
            this.tscTriggers.BottomToolStripPanel.Enabled = false;
            // 
            // tscTriggers.ContentPanel
            // 
            this.tscTriggers.ContentPanel.Controls.Add(this.lstTriggers);
            this.tscTriggers.ContentPanel.Size = new System.Drawing.Size(868, 385);
            this.tscTriggers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscTriggers.Location = new System.Drawing.Point(0, 0);
            this.tscTriggers.Name = "tscTriggers";
            this.tscTriggers.Size = new System.Drawing.Size(868, 416);
            this.tscTriggers.TabIndex = 0;
            this.tscTriggers.Text = "toolStripContainer1";
            // 
            // tscTriggers.TopToolStripPanel
            // 
            this.tscTriggers.TopToolStripPanel.Controls.Add(this.tstTriggeredResponsesTools);
            // 
            // lstTriggers
            // 
            this.lstTriggers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chdTrigger,
            this.chdResponse});
            this.lstTriggers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstTriggers.FullRowSelect = true;
            this.lstTriggers.GridLines = true;
            this.lstTriggers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstTriggers.Location = new System.Drawing.Point(0, 0);
            this.lstTriggers.MultiSelect = false;
            this.lstTriggers.Name = "lstTriggers";
            this.lstTriggers.Size = new System.Drawing.Size(868, 385);
            this.lstTriggers.TabIndex = 0;
            this.lstTriggers.UseCompatibleStateImageBehavior = false;
            this.lstTriggers.View = System.Windows.Forms.View.Details;
            this.lstTriggers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LstTriggersMouseDoubleClick);
            // 
            // chdTrigger
            // 
            this.chdTrigger.Text = "Trigger";
            this.chdTrigger.Width = 300;
            // 
            // chdResponse
            // 
            this.chdResponse.Text = "Triggered Event";
            this.chdResponse.Width = 550;
            // 
            // tstTriggeredResponsesTools
            // 
            this.tstTriggeredResponsesTools.Dock = System.Windows.Forms.DockStyle.None;
            this.tstTriggeredResponsesTools.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tstTriggeredResponsesTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddTriggeredResponse,
            this.tsbEditTrigger,
            this.tsbRemoveTrigger});
            this.tstTriggeredResponsesTools.Location = new System.Drawing.Point(3, 0);
            this.tstTriggeredResponsesTools.Name = "tstTriggeredResponsesTools";
            this.tstTriggeredResponsesTools.Size = new System.Drawing.Size(325, 31);
            this.tstTriggeredResponsesTools.TabIndex = 0;
            this.tstTriggeredResponsesTools.Text = "toolStrip1";
            this.tstTriggeredResponsesTools.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.TstTriggeredResponsesToolsItemClicked);
            // 
            // tsbAddTriggeredResponse
            // 
            this.tsbAddTriggeredResponse.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddTriggeredResponse.Image")));
            this.tsbAddTriggeredResponse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddTriggeredResponse.Name = "tsbAddTriggeredResponse";
            this.tsbAddTriggeredResponse.Size = new System.Drawing.Size(98, 28);
            this.tsbAddTriggeredResponse.Text = "Add Trigger";
            this.tsbAddTriggeredResponse.Click += new System.EventHandler(this.TsbAddTriggeredResponseClick);
            // 
            // tsbEditTrigger
            // 
            this.tsbEditTrigger.Image = ((System.Drawing.Image)(resources.GetObject("tsbEditTrigger.Image")));
            this.tsbEditTrigger.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditTrigger.Name = "tsbEditTrigger";
            this.tsbEditTrigger.Size = new System.Drawing.Size(96, 28);
            this.tsbEditTrigger.Text = "Edit Trigger";
            this.tsbEditTrigger.Click += new System.EventHandler(this.TsbEditTriggerClick);
            // 
            // tsbRemoveTrigger
            // 
            this.tsbRemoveTrigger.Image = ((System.Drawing.Image)(resources.GetObject("tsbRemoveTrigger.Image")));
            this.tsbRemoveTrigger.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveTrigger.Name = "tsbRemoveTrigger";
            this.tsbRemoveTrigger.Size = new System.Drawing.Size(119, 28);
            this.tsbRemoveTrigger.Text = "Remove Trigger";
            this.tsbRemoveTrigger.Click += new System.EventHandler(this.TsbRemoveTriggerClick);
            // 
            // pnlClose
            // 
            this.pnlClose.Controls.Add(this.btnClose);
            this.pnlClose.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlClose.Location = new System.Drawing.Point(0, 416);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(868, 62);
            this.pnlClose.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(743, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(113, 44);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // FrmTriggeredResponsesConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(868, 478);
            this.Controls.Add(this.tscTriggers);
            this.Controls.Add(this.pnlClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmTriggeredResponsesConfig";
            this.Text = "Configure Triggers";
            this.Load += new System.EventHandler(this.FrmTriggeredResponsesConfigLoad);
            this.tscTriggers.ContentPanel.ResumeLayout(false);
            this.tscTriggers.TopToolStripPanel.ResumeLayout(false);
            this.tscTriggers.TopToolStripPanel.PerformLayout();
            this.tscTriggers.ResumeLayout(false);
            this.tscTriggers.PerformLayout();
            this.tstTriggeredResponsesTools.ResumeLayout(false);
            this.tstTriggeredResponsesTools.PerformLayout();
            this.pnlClose.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer tscTriggers;
        private System.Windows.Forms.ToolStrip tstTriggeredResponsesTools;
        private System.Windows.Forms.ToolStripButton tsbAddTriggeredResponse;
        private System.Windows.Forms.ToolStripButton tsbRemoveTrigger;
        private System.Windows.Forms.ListView lstTriggers;
        private System.Windows.Forms.ColumnHeader chdTrigger;
        private System.Windows.Forms.ColumnHeader chdResponse;
        private System.Windows.Forms.ToolStripButton tsbEditTrigger;
        private System.Windows.Forms.Panel pnlClose;
        private System.Windows.Forms.Button btnClose;
    }
}
