namespace OceanView.Dialog
{
    partial class FrmUserLogsSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox grpValueSelector;
        private System.Windows.Forms.TreeView trvValues;
        private System.Windows.Forms.GroupBox grpSettings;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpFolder;
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbDataInterval;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbFileInterval;
        private System.Windows.Forms.ToolTip ttInfo;
        private System.Windows.Forms.CheckBox SplitcheckBox;
        private System.Windows.Forms.CheckBox seperatedLogsChkbox;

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
            this.components = new System.ComponentModel.Container();
            this.grpValueSelector = new System.Windows.Forms.GroupBox();
            this.trvValues = new System.Windows.Forms.TreeView();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.seperatedLogsChkbox = new System.Windows.Forms.CheckBox();
            this.SplitcheckBox = new System.Windows.Forms.CheckBox();
            this.cmbDataInterval = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFileInterval = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpFolder = new System.Windows.Forms.GroupBox();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.lblFolder = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.ttInfo = new System.Windows.Forms.ToolTip(this.components);
            this.grpValueSelector.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.grpFolder.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpValueSelector
            // 
            this.grpValueSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpValueSelector.Controls.Add(this.trvValues);
            this.grpValueSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpValueSelector.Location = new System.Drawing.Point(256, 43);
            this.grpValueSelector.Name = "grpValueSelector";
            this.grpValueSelector.Size = new System.Drawing.Size(286, 360);
            this.grpValueSelector.TabIndex = 0;
            this.grpValueSelector.TabStop = false;
            this.grpValueSelector.Text = "Selected Values";
            // 
            // trvValues
            // 
            this.trvValues.CheckBoxes = true;
            this.trvValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvValues.Location = new System.Drawing.Point(3, 16);
            this.trvValues.Name = "trvValues";
            this.trvValues.Size = new System.Drawing.Size(280, 341);
            this.trvValues.TabIndex = 0;
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.seperatedLogsChkbox);
            this.grpSettings.Controls.Add(this.SplitcheckBox);
            this.grpSettings.Controls.Add(this.cmbDataInterval);
            this.grpSettings.Controls.Add(this.label2);
            this.grpSettings.Controls.Add(this.cmbFileInterval);
            this.grpSettings.Controls.Add(this.label1);
            this.grpSettings.Dock = System.Windows.Forms.DockStyle.Left;
            this.grpSettings.Location = new System.Drawing.Point(0, 43);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new System.Drawing.Size(256, 360);
            this.grpSettings.TabIndex = 1;
            this.grpSettings.TabStop = false;
            this.grpSettings.Text = "Settings";

            // 
            // seperatedLogsChkbox
            // 
            this.seperatedLogsChkbox.AutoSize = true;
            this.seperatedLogsChkbox.Location = new System.Drawing.Point(15, 188);
            this.seperatedLogsChkbox.Name = "seperatedLogsChkbox";
            this.seperatedLogsChkbox.Size = new System.Drawing.Size(112, 17);
            this.seperatedLogsChkbox.TabIndex = 1;
            this.seperatedLogsChkbox.Text = "separated Logfiles";
            this.seperatedLogsChkbox.UseVisualStyleBackColor = true;
            // 
            // SplitcheckBox
            // 
            this.SplitcheckBox.AutoSize = true;
            this.SplitcheckBox.Location = new System.Drawing.Point(15, 74);
            this.SplitcheckBox.Name = "SplitcheckBox";
            this.SplitcheckBox.Size = new System.Drawing.Size(161, 17);
            this.SplitcheckBox.TabIndex = 4;
            this.SplitcheckBox.Text = "split files @ 23:59:59 o\'clock";
            this.SplitcheckBox.UseVisualStyleBackColor = true;
            this.SplitcheckBox.CheckedChanged += new System.EventHandler(this.SplitcheckBox_CheckedChanged);
            // 
            // cmbDataInterval
            // 
            this.cmbDataInterval.FormattingEnabled = true;
            this.cmbDataInterval.Location = new System.Drawing.Point(15, 132);
            this.cmbDataInterval.Name = "cmbDataInterval";
            this.cmbDataInterval.Size = new System.Drawing.Size(221, 21);
            this.cmbDataInterval.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 116);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data Interval";
            // 
            // cmbFileInterval
            // 
            this.cmbFileInterval.FormattingEnabled = true;
            this.cmbFileInterval.Location = new System.Drawing.Point(15, 47);
            this.cmbFileInterval.Name = "cmbFileInterval";
            this.cmbFileInterval.Size = new System.Drawing.Size(221, 21);
            this.cmbFileInterval.TabIndex = 1;
            this.cmbFileInterval.SelectedIndexChanged += new System.EventHandler(this.CmbFileIntervalSelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "File Interval";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(316, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(104, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(426, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // grpFolder
            // 
            this.grpFolder.Controls.Add(this.btnSelectFolder);
            this.grpFolder.Controls.Add(this.lblFolder);
            this.grpFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpFolder.Location = new System.Drawing.Point(0, 0);
            this.grpFolder.Name = "grpFolder";
            this.grpFolder.Size = new System.Drawing.Size(542, 43);
            this.grpFolder.TabIndex = 4;
            this.grpFolder.TabStop = false;
            this.grpFolder.Text = "Logfolder";
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Location = new System.Drawing.Point(455, 11);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(75, 23);
            this.btnSelectFolder.TabIndex = 1;
            this.btnSelectFolder.Text = "Browse";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.BtnSelectFolderClick);
            // 
            // lblFolder
            // 
            this.lblFolder.Location = new System.Drawing.Point(12, 16);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(437, 18);
            this.lblFolder.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 403);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(542, 44);
            this.pnlButtons.TabIndex = 5;
            // 
            // FrmUserLogsSetup
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(542, 447);
            this.Controls.Add(this.grpValueSelector);
            this.Controls.Add(this.grpSettings);
            this.Controls.Add(this.grpFolder);
            this.Controls.Add(this.pnlButtons);
            this.Name = "FrmUserLogsSetup";
            this.Text = "Userlogs Setup";
            this.Load += new System.EventHandler(this.UserLogsSetupLoad);
            this.grpValueSelector.ResumeLayout(false);
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.grpFolder.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
