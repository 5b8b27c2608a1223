using System.Drawing;
using System.Windows.Forms;

namespace OceanView.Dialog
{
    partial class FrmBatteryConfigurationParameter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lblCellsP;
        private NumericUpDown numCellsP;
        private Label lblLayersS;
        private NumericUpDown numLayersS;
        private Label lblBatteriesP;
        private NumericUpDown numBatteriesP;
        private Label lblBlocksS;
        private NumericUpDown numBlocksS;
        private Label lblTemp;
        private NumericUpDown numTemp;
        private Label lblCapacity;
        private NumericUpDown numCapacity;
        private Label lblMaxChargeCurrent;
        private NumericUpDown numMaxChargeCurrent;
        private Label lblMaxDischargeCurrent;
        private NumericUpDown numMaxDischargeCurrent;
        private Label lblUcellMin;
        private NumericUpDown numUcellMin;
        private Label lblUcellMax;
        private NumericUpDown numUcellMax;
        private Button cmdOk;
        private Button cmdCancel;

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
            this.lblCellsP = new System.Windows.Forms.Label();
            this.numCellsP = new System.Windows.Forms.NumericUpDown();
            this.lblLayersS = new System.Windows.Forms.Label();
            this.numLayersS = new System.Windows.Forms.NumericUpDown();
            this.lblBatteriesP = new System.Windows.Forms.Label();
            this.numBatteriesP = new System.Windows.Forms.NumericUpDown();
            this.lblBlocksS = new System.Windows.Forms.Label();
            this.numBlocksS = new System.Windows.Forms.NumericUpDown();
            this.lblTemp = new System.Windows.Forms.Label();
            this.numTemp = new System.Windows.Forms.NumericUpDown();
            this.lblCapacity = new System.Windows.Forms.Label();
            this.numCapacity = new System.Windows.Forms.NumericUpDown();
            this.lblMaxChargeCurrent = new System.Windows.Forms.Label();
            this.numMaxChargeCurrent = new System.Windows.Forms.NumericUpDown();
            this.lblMaxDischargeCurrent = new System.Windows.Forms.Label();
            this.numMaxDischargeCurrent = new System.Windows.Forms.NumericUpDown();
            this.lblUcellMin = new System.Windows.Forms.Label();
            this.numUcellMin = new System.Windows.Forms.NumericUpDown();
            this.lblUcellMax = new System.Windows.Forms.Label();
            this.numUcellMax = new System.Windows.Forms.NumericUpDown();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numCellsP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLayersS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBatteriesP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBlocksS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCapacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxChargeCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDischargeCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUcellMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUcellMax)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCellsP
            // 
            this.lblCellsP.AutoSize = true;
            this.lblCellsP.Location = new System.Drawing.Point(12, 14);
            this.lblCellsP.Name = "lblCellsP";
            this.lblCellsP.TabIndex = 20;
            this.lblCellsP.Text = "Cells per Layer:";
            // 
            // numCellsP
            // 
            this.numCellsP.Location = new System.Drawing.Point(190, 12);
            this.numCellsP.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numCellsP.Name = "numCellsP";
            this.numCellsP.Size = new System.Drawing.Size(100, 20);
            this.numCellsP.TabIndex = 0;
            this.numCellsP.TextAlign = HorizontalAlignment.Right;
            // 
            // lblLayersS
            // 
            this.lblLayersS.AutoSize = true;
            this.lblLayersS.Location = new System.Drawing.Point(12, 40);
            this.lblLayersS.Name = "lblLayersS";
            this.lblLayersS.TabIndex = 21;
            this.lblLayersS.Text = "Layers per Battery:";
            // 
            // numLayersS
            // 
            this.numLayersS.Location = new System.Drawing.Point(190, 38);
            this.numLayersS.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numLayersS.Name = "numLayersS";
            this.numLayersS.Size = new System.Drawing.Size(100, 20);
            this.numLayersS.TabIndex = 1;
            this.numLayersS.TextAlign = HorizontalAlignment.Right;
            // 
            // lblBatteriesP
            // 
            this.lblBatteriesP.AutoSize = true;
            this.lblBatteriesP.Location = new System.Drawing.Point(12, 66);
            this.lblBatteriesP.Name = "lblBatteriesP";
            this.lblBatteriesP.TabIndex = 22;
            this.lblBatteriesP.Text = "Batteries per Block:";
            // 
            // numBatteriesP
            // 
            this.numBatteriesP.Location = new System.Drawing.Point(190, 64);
            this.numBatteriesP.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numBatteriesP.Name = "numBatteriesP";
            this.numBatteriesP.Size = new System.Drawing.Size(100, 20);
            this.numBatteriesP.TabIndex = 2;
            this.numBatteriesP.TextAlign = HorizontalAlignment.Right;
            // 
            // lblBlocksS
            // 
            this.lblBlocksS.AutoSize = true;
            this.lblBlocksS.Location = new System.Drawing.Point(12, 92);
            this.lblBlocksS.Name = "lblBlocksS";
            this.lblBlocksS.TabIndex = 23;
            this.lblBlocksS.Text = "Blocks:";
            // 
            // numBlocksS
            // 
            this.numBlocksS.Location = new System.Drawing.Point(190, 90);
            this.numBlocksS.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numBlocksS.Name = "numBlocksS";
            this.numBlocksS.Size = new System.Drawing.Size(100, 20);
            this.numBlocksS.TabIndex = 3;
            this.numBlocksS.TextAlign = HorizontalAlignment.Right;
            // 
            // lblTemp
            // 
            this.lblTemp.AutoSize = true;
            this.lblTemp.Location = new System.Drawing.Point(12, 118);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.TabIndex = 24;
            this.lblTemp.Text = "Temperature sensors per Block:";
            // 
            // numTemp
            // 
            this.numTemp.Location = new System.Drawing.Point(190, 116);
            this.numTemp.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numTemp.Name = "numTemp";
            this.numTemp.Size = new System.Drawing.Size(100, 20);
            this.numTemp.TabIndex = 4;
            this.numTemp.TextAlign = HorizontalAlignment.Right;
            // 
            // lblCapacity
            // 
            this.lblCapacity.AutoSize = true;
            this.lblCapacity.Location = new System.Drawing.Point(12, 144);
            this.lblCapacity.Name = "lblCapacity";
            this.lblCapacity.TabIndex = 25;
            this.lblCapacity.Text = "Capacity per Cell (mAh):";
            // 
            // numCapacity
            // 
            this.numCapacity.Location = new System.Drawing.Point(190, 142);
            this.numCapacity.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.numCapacity.Name = "numCapacity";
            this.numCapacity.Size = new System.Drawing.Size(100, 20);
            this.numCapacity.TabIndex = 5;
            this.numCapacity.TextAlign = HorizontalAlignment.Right;
            // 
            // lblMaxChargeCurrent
            // 
            this.lblMaxChargeCurrent.AutoSize = true;
            this.lblMaxChargeCurrent.Location = new System.Drawing.Point(12, 170);
            this.lblMaxChargeCurrent.Name = "lblMaxChargeCurrent";
            this.lblMaxChargeCurrent.TabIndex = 26;
            this.lblMaxChargeCurrent.Text = "Maximum charge current (A):";
            // 
            // numMaxChargeCurrent
            // 
            this.numMaxChargeCurrent.DecimalPlaces = 2;
            this.numMaxChargeCurrent.Location = new System.Drawing.Point(190, 168);
            this.numMaxChargeCurrent.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numMaxChargeCurrent.Name = "numMaxChargeCurrent";
            this.numMaxChargeCurrent.Size = new System.Drawing.Size(100, 20);
            this.numMaxChargeCurrent.TabIndex = 6;
            this.numMaxChargeCurrent.TextAlign = HorizontalAlignment.Right;
            // 
            // lblMaxDischargeCurrent
            // 
            this.lblMaxDischargeCurrent.AutoSize = true;
            this.lblMaxDischargeCurrent.Location = new System.Drawing.Point(12, 196);
            this.lblMaxDischargeCurrent.Name = "lblMaxDischargeCurrent";
            this.lblMaxDischargeCurrent.TabIndex = 27;
            this.lblMaxDischargeCurrent.Text = "Maximum discharge current (A):";
            // 
            // numMaxDischargeCurrent
            // 
            this.numMaxDischargeCurrent.DecimalPlaces = 2;
            this.numMaxDischargeCurrent.Location = new System.Drawing.Point(190, 194);
            this.numMaxDischargeCurrent.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numMaxDischargeCurrent.Name = "numMaxDischargeCurrent";
            this.numMaxDischargeCurrent.Size = new System.Drawing.Size(100, 20);
            this.numMaxDischargeCurrent.TabIndex = 7;
            this.numMaxDischargeCurrent.TextAlign = HorizontalAlignment.Right;
            // 
            // lblUcellMin
            // 
            this.lblUcellMin.AutoSize = true;
            this.lblUcellMin.Location = new System.Drawing.Point(12, 222);
            this.lblUcellMin.Name = "lblUcellMin";
            this.lblUcellMin.TabIndex = 28;
            this.lblUcellMin.Text = "Minimum cell voltage (V):";
            // 
            // numUcellMin
            // 
            this.numUcellMin.DecimalPlaces = 3;
            this.numUcellMin.Location = new System.Drawing.Point(190, 220);
            this.numUcellMin.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numUcellMin.Name = "numUcellMin";
            this.numUcellMin.Size = new System.Drawing.Size(100, 20);
            this.numUcellMin.TabIndex = 8;
            this.numUcellMin.TextAlign = HorizontalAlignment.Right;
            // 
            // lblUcellMax
            // 
            this.lblUcellMax.AutoSize = true;
            this.lblUcellMax.Location = new System.Drawing.Point(12, 248);
            this.lblUcellMax.Name = "lblUcellMax";
            this.lblUcellMax.TabIndex = 29;
            this.lblUcellMax.Text = "Maximum cell voltage (V):";
            // 
            // numUcellMax
            // 
            this.numUcellMax.DecimalPlaces = 3;
            this.numUcellMax.Location = new System.Drawing.Point(190, 246);
            this.numUcellMax.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numUcellMax.Name = "numUcellMax";
            this.numUcellMax.Size = new System.Drawing.Size(100, 20);
            this.numUcellMax.TabIndex = 9;
            this.numUcellMax.TextAlign = HorizontalAlignment.Right;
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(134, 278);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 10;
            this.cmdOk.Text = "Ok";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.CmdOkClick);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(215, 278);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // FrmBatteryConfigurationParameter
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(304, 313);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.numCellsP);
            this.Controls.Add(this.lblCellsP);
            this.Controls.Add(this.numLayersS);
            this.Controls.Add(this.lblLayersS);
            this.Controls.Add(this.numBatteriesP);
            this.Controls.Add(this.lblBatteriesP);
            this.Controls.Add(this.numBlocksS);
            this.Controls.Add(this.lblBlocksS);
            this.Controls.Add(this.numTemp);
            this.Controls.Add(this.lblTemp);
            this.Controls.Add(this.numCapacity);
            this.Controls.Add(this.lblCapacity);
            this.Controls.Add(this.numMaxChargeCurrent);
            this.Controls.Add(this.lblMaxChargeCurrent);
            this.Controls.Add(this.numMaxDischargeCurrent);
            this.Controls.Add(this.lblMaxDischargeCurrent);
            this.Controls.Add(this.numUcellMin);
            this.Controls.Add(this.lblUcellMin);
            this.Controls.Add(this.numUcellMax);
            this.Controls.Add(this.lblUcellMax);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FrmBatteryConfigurationParameter";
            this.Text = @"Battery Configuration";
            ((System.ComponentModel.ISupportInitialize)(this.numCellsP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLayersS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBatteriesP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBlocksS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCapacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxChargeCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDischargeCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUcellMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUcellMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
