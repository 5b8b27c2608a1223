using OceanView.Properties;

namespace OceanView.Dialog
{
    using System.ComponentModel;

    partial class FrmAlertConfigOverview
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.TreeView trvSensors;
        private System.Windows.Forms.ToolStrip tsAlerts;
        private System.Windows.Forms.ToolStripButton tsbAddCondition;
        private System.Windows.Forms.ToolStripButton tsbRemoveCondition;
        private IContainer components = null;
        private System.Windows.Forms.ListView lstAlertConditions;
        private System.Windows.Forms.ColumnHeader colDataset;
        private System.Windows.Forms.ColumnHeader colDatafield;
        private System.Windows.Forms.ColumnHeader colCompareMethod;
        private System.Windows.Forms.ColumnHeader colTargetValue;
        private System.Windows.Forms.ColumnHeader colTargetValue2;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colPin;
        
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlertConfigOverview));
            this.trvSensors = new System.Windows.Forms.TreeView();
            this.tsAlerts = new System.Windows.Forms.ToolStrip();
            this.tsbAddCondition = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveCondition = new System.Windows.Forms.ToolStripButton();
            this.lstAlertConditions = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colDataset = new System.Windows.Forms.ColumnHeader();
            this.colDatafield = new System.Windows.Forms.ColumnHeader();
            this.colCompareMethod = new System.Windows.Forms.ColumnHeader();
            this.colTargetValue = new System.Windows.Forms.ColumnHeader();
            this.colTargetValue2 = new System.Windows.Forms.ColumnHeader();
            this.colPin = new System.Windows.Forms.ColumnHeader();
            this.tsAlerts.SuspendLayout();
            this.SuspendLayout();
            // 
            // trvSensors
            // 
            this.trvSensors.Dock = System.Windows.Forms.DockStyle.Left;
            this.trvSensors.Location = new System.Drawing.Point(0, 25);
            this.trvSensors.Name = "trvSensors";
            this.trvSensors.Size = new System.Drawing.Size(182, 299);
            this.trvSensors.TabIndex = 0;
            this.trvSensors.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TrvSensorsNodeMouseClick);
            // 
            // tsAlerts
            // 
            this.tsAlerts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddCondition,
            this.tsbRemoveCondition});
            this.tsAlerts.Location = new System.Drawing.Point(0, 0);
            this.tsAlerts.Name = "tsAlerts";
            this.tsAlerts.Size = new System.Drawing.Size(1034, 25);
            this.tsAlerts.TabIndex = 1;
            this.tsAlerts.Text = "toolStrip1";
            // 
            // tsbAddCondition
            // 
            this.tsbAddCondition.Image = global::OceanView.Properties.Resources.plus;
            this.tsbAddCondition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddCondition.Name = "tsbAddCondition";
            this.tsbAddCondition.Size = new System.Drawing.Size(105, 22);
            this.tsbAddCondition.Text = "Add Condition";
            this.tsbAddCondition.Click += new System.EventHandler(this.TsbAddConditionClick);
            // 
            // tsbRemoveCondition
            // 
            this.tsbRemoveCondition.Image = global::OceanView.Properties.Resources.delete;
            this.tsbRemoveCondition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveCondition.Name = "tsbRemoveCondition";
            this.tsbRemoveCondition.Size = new System.Drawing.Size(126, 22);
            this.tsbRemoveCondition.Text = "Remove Condition";
            this.tsbRemoveCondition.Click += new System.EventHandler(this.TsbRemoveConditionClick);
            // 
            // lstAlertConditions
            // 
            this.lstAlertConditions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colDataset,
            this.colDatafield,
            this.colCompareMethod,
            this.colTargetValue,
            this.colTargetValue2,
            this.colPin});
            this.lstAlertConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAlertConditions.FullRowSelect = true;
            this.lstAlertConditions.GridLines = true;
            this.lstAlertConditions.Location = new System.Drawing.Point(182, 25);
            this.lstAlertConditions.MultiSelect = false;
            this.lstAlertConditions.Name = "lstAlertConditions";
            this.lstAlertConditions.Size = new System.Drawing.Size(852, 299);
            this.lstAlertConditions.TabIndex = 2;
            this.lstAlertConditions.UseCompatibleStateImageBehavior = false;
            this.lstAlertConditions.View = System.Windows.Forms.View.Details;
            this.lstAlertConditions.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LstAlertConditionsMouseDoubleClick);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 100;
            // 
            // colDataset
            // 
            this.colDataset.Text = "DataIdentifier";
            this.colDataset.Width = 87;
            // 
            // colDatafield
            // 
            this.colDatafield.Text = "Datafield";
            this.colDatafield.Width = 181;
            // 
            // colCompareMethod
            // 
            this.colCompareMethod.Text = "CompareMethod Method";
            this.colCompareMethod.Width = 133;
            // 
            // colTargetValue
            // 
            this.colTargetValue.Text = "Target Value";
            this.colTargetValue.Width = 90;
            // 
            // colTargetValue2
            // 
            this.colTargetValue2.Text = "Target Value 2";
            this.colTargetValue2.Width = 90;
            // 
            // colPin
            // 
            this.colPin.Text = "Pin";
            this.colPin.Width = 100;
            // 
            // FrmAlertConfigOverview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1034, 324);
            this.Controls.Add(this.lstAlertConditions);
            this.Controls.Add(this.trvSensors);
            this.Controls.Add(this.tsAlerts);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmAlertConfigOverview";
            this.Text = "Alert Overview";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlertConfigOverviewFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAlertConfigOverviewFormClosed);
            this.Load += new System.EventHandler(this.FrmAlertConfigOverviewLoad);
            this.tsAlerts.ResumeLayout(false);
            this.tsAlerts.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
