using OceanView.Properties;

namespace OceanView.Dialog
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class FrmAlertMessageDisplay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private ImageList imgLst;
        private ListView LstAlerts;
        private ContextMenuStrip CtMnListViewContext;
        private ToolStripMenuItem clearErrorListToolStripMenuItem;
        private RadioButton rdoCurrentState;
        private RadioButton rdoLog;
        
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlertMessageDisplay));
            this.imgLst = new System.Windows.Forms.ImageList(this.components);
            this.LstAlerts = new System.Windows.Forms.ListView();
            this.CtMnListViewContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearErrorListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rdoCurrentState = new System.Windows.Forms.RadioButton();
            this.rdoLog = new System.Windows.Forms.RadioButton();
            this.CtMnListViewContext.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgLst
            // 
            this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
            this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLst.Images.SetKeyName(0, "TooHigh");
            this.imgLst.Images.SetKeyName(1, "TooLow");
            this.imgLst.Images.SetKeyName(2, "alright");
            this.imgLst.Images.SetKeyName(3, "IsEqual");
            this.imgLst.Images.SetKeyName(4, "IsNotEqual");
            // 
            // LstAlerts
            // 
            this.LstAlerts.BackColor = System.Drawing.SystemColors.Window;
            this.LstAlerts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LstAlerts.ContextMenuStrip = this.CtMnListViewContext;
            this.LstAlerts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LstAlerts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LstAlerts.LargeImageList = this.imgLst;
            this.LstAlerts.Location = new System.Drawing.Point(0, 34);
            this.LstAlerts.MultiSelect = false;
            this.LstAlerts.Name = "LstAlerts";
            this.LstAlerts.Size = new System.Drawing.Size(364, 456);
            this.LstAlerts.SmallImageList = this.imgLst;
            this.LstAlerts.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.LstAlerts.TabIndex = 0;
            this.LstAlerts.TileSize = new System.Drawing.Size(331, 36);
            this.LstAlerts.UseCompatibleStateImageBehavior = false;
            this.LstAlerts.View = System.Windows.Forms.View.Tile;
            // 
            // CtMnListViewContext
            // 
            this.CtMnListViewContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearErrorListToolStripMenuItem});
            this.CtMnListViewContext.Name = "CtMnListViewContext";
            this.CtMnListViewContext.Size = new System.Drawing.Size(151, 26);
            // 
            // clearErrorListToolStripMenuItem
            // 
            this.clearErrorListToolStripMenuItem.Name = "clearErrorListToolStripMenuItem";
            this.clearErrorListToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.clearErrorListToolStripMenuItem.Text = "Clear Error List";
            this.clearErrorListToolStripMenuItem.Click += new System.EventHandler(this.ClearErrorListToolStripMenuItemClick);
            // 
            // rdoCurrentState
            // 
            this.rdoCurrentState.AutoSize = true;
            this.rdoCurrentState.Checked = true;
            this.rdoCurrentState.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoCurrentState.Location = new System.Drawing.Point(0, 0);
            this.rdoCurrentState.Name = "rdoCurrentState";
            this.rdoCurrentState.Size = new System.Drawing.Size(364, 17);
            this.rdoCurrentState.TabIndex = 1;
            this.rdoCurrentState.TabStop = true;
            this.rdoCurrentState.Text = "Current System State";
            this.rdoCurrentState.UseVisualStyleBackColor = true;
            this.rdoCurrentState.CheckedChanged += new System.EventHandler(this.RdoCurrentStateCheckedChanged);
            // 
            // rdoLog
            // 
            this.rdoLog.AutoSize = true;
            this.rdoLog.Dock = System.Windows.Forms.DockStyle.Top;
            this.rdoLog.Location = new System.Drawing.Point(0, 17);
            this.rdoLog.Name = "rdoLog";
            this.rdoLog.Size = new System.Drawing.Size(364, 17);
            this.rdoLog.TabIndex = 2;
            this.rdoLog.Text = "Alert Log";
            this.rdoLog.UseVisualStyleBackColor = true;
            // 
            // FrmAlertMessageDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 490);
            this.Controls.Add(this.LstAlerts);
            this.Controls.Add(this.rdoLog);
            this.Controls.Add(this.rdoCurrentState);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(380, 38);
            this.Name = "FrmAlertMessageDisplay";
            this.Text = "Alert Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlertMessageDisplayFormClosing);
            this.Load += new System.EventHandler(this.FrmAlertMessageDisplayLoad);
            this.CtMnListViewContext.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
