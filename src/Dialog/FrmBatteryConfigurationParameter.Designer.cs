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
            lblCellsP = new System.Windows.Forms.Label();
            numCellsP = new System.Windows.Forms.NumericUpDown();
            lblLayersS = new System.Windows.Forms.Label();
            numLayersS = new System.Windows.Forms.NumericUpDown();
            lblBatteriesP = new System.Windows.Forms.Label();
            numBatteriesP = new System.Windows.Forms.NumericUpDown();
            lblBlocksS = new System.Windows.Forms.Label();
            numBlocksS = new System.Windows.Forms.NumericUpDown();
            lblTemp = new System.Windows.Forms.Label();
            numTemp = new System.Windows.Forms.NumericUpDown();
            lblCapacity = new System.Windows.Forms.Label();
            numCapacity = new System.Windows.Forms.NumericUpDown();
            lblMaxChargeCurrent = new System.Windows.Forms.Label();
            numMaxChargeCurrent = new System.Windows.Forms.NumericUpDown();
            lblMaxDischargeCurrent = new System.Windows.Forms.Label();
            numMaxDischargeCurrent = new System.Windows.Forms.NumericUpDown();
            lblUcellMin = new System.Windows.Forms.Label();
            numUcellMin = new System.Windows.Forms.NumericUpDown();
            lblUcellMax = new System.Windows.Forms.Label();
            numUcellMax = new System.Windows.Forms.NumericUpDown();
            cmdOk = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(numCellsP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numLayersS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numBatteriesP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numBlocksS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numCapacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numMaxChargeCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numMaxDischargeCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUcellMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numUcellMax)).BeginInit();
            SuspendLayout();
            // 
            // lblCellsP
            // 
            lblCellsP.AutoSize = true;
            lblCellsP.Location = new Point(12, 14);
            lblCellsP.Name = "lblCellsP";
            lblCellsP.TabIndex = 20;
            lblCellsP.Text = "Cells per Layer:";
            // 
            // numCellsP
            // 
            numCellsP.Location = new Point(190, 12);
            numCellsP.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            numCellsP.Name = "numCellsP";
            numCellsP.Size = new Size(100, 20);
            numCellsP.TabIndex = 0;
            numCellsP.TextAlign = HorizontalAlignment.Right;
            // 
            // lblLayersS
            // 
            lblLayersS.AutoSize = true;
            lblLayersS.Location = new Point(12, 40);
            lblLayersS.Name = "lblLayersS";
            lblLayersS.TabIndex = 21;
            lblLayersS.Text = "Layers per Battery:";
            // 
            // numLayersS
            // 
            numLayersS.Location = new Point(190, 38);
            numLayersS.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            numLayersS.Name = "numLayersS";
            numLayersS.Size = new Size(100, 20);
            numLayersS.TabIndex = 1;
            numLayersS.TextAlign = HorizontalAlignment.Right;
            // 
            // lblBatteriesP
            // 
            lblBatteriesP.AutoSize = true;
            lblBatteriesP.Location = new Point(12, 66);
            lblBatteriesP.Name = "lblBatteriesP";
            lblBatteriesP.TabIndex = 22;
            lblBatteriesP.Text = "Batteries per Block:";
            // 
            // numBatteriesP
            // 
            numBatteriesP.Location = new Point(190, 64);
            numBatteriesP.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            numBatteriesP.Name = "numBatteriesP";
            numBatteriesP.Size = new Size(100, 20);
            numBatteriesP.TabIndex = 2;
            numBatteriesP.TextAlign = HorizontalAlignment.Right;
            // 
            // lblBlocksS
            // 
            lblBlocksS.AutoSize = true;
            lblBlocksS.Location = new Point(12, 92);
            lblBlocksS.Name = "lblBlocksS";
            lblBlocksS.TabIndex = 23;
            lblBlocksS.Text = "Blocks:";
            // 
            // numBlocksS
            // 
            numBlocksS.Location = new Point(190, 90);
            numBlocksS.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            numBlocksS.Name = "numBlocksS";
            numBlocksS.Size = new Size(100, 20);
            numBlocksS.TabIndex = 3;
            numBlocksS.TextAlign = HorizontalAlignment.Right;
            // 
            // lblTemp
            // 
            lblTemp.AutoSize = true;
            lblTemp.Location = new Point(12, 118);
            lblTemp.Name = "lblTemp";
            lblTemp.TabIndex = 24;
            lblTemp.Text = "Temperature sensors per Block:";
            // 
            // numTemp
            // 
            numTemp.Location = new Point(190, 116);
            numTemp.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            numTemp.Name = "numTemp";
            numTemp.Size = new Size(100, 20);
            numTemp.TabIndex = 4;
            numTemp.TextAlign = HorizontalAlignment.Right;
            // 
            // lblCapacity
            // 
            lblCapacity.AutoSize = true;
            lblCapacity.Location = new Point(12, 144);
            lblCapacity.Name = "lblCapacity";
            lblCapacity.TabIndex = 25;
            lblCapacity.Text = "Capacity per Cell (mAh):";
            // 
            // numCapacity
            // 
            numCapacity.Location = new Point(190, 142);
            numCapacity.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            numCapacity.Name = "numCapacity";
            numCapacity.Size = new Size(100, 20);
            numCapacity.TabIndex = 5;
            numCapacity.TextAlign = HorizontalAlignment.Right;
            // 
            // lblMaxChargeCurrent
            // 
            lblMaxChargeCurrent.AutoSize = true;
            lblMaxChargeCurrent.Location = new Point(12, 170);
            lblMaxChargeCurrent.Name = "lblMaxChargeCurrent";
            lblMaxChargeCurrent.TabIndex = 26;
            lblMaxChargeCurrent.Text = "Maximum charge current (A):";
            // 
            // numMaxChargeCurrent
            // 
            numMaxChargeCurrent.DecimalPlaces = 2;
            numMaxChargeCurrent.Location = new Point(190, 168);
            numMaxChargeCurrent.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numMaxChargeCurrent.Name = "numMaxChargeCurrent";
            numMaxChargeCurrent.Size = new Size(100, 20);
            numMaxChargeCurrent.TabIndex = 6;
            numMaxChargeCurrent.TextAlign = HorizontalAlignment.Right;
            // 
            // lblMaxDischargeCurrent
            // 
            lblMaxDischargeCurrent.AutoSize = true;
            lblMaxDischargeCurrent.Location = new Point(12, 196);
            lblMaxDischargeCurrent.Name = "lblMaxDischargeCurrent";
            lblMaxDischargeCurrent.TabIndex = 27;
            lblMaxDischargeCurrent.Text = "Maximum discharge current (A):";
            // 
            // numMaxDischargeCurrent
            // 
            numMaxDischargeCurrent.DecimalPlaces = 2;
            numMaxDischargeCurrent.Location = new Point(190, 194);
            numMaxDischargeCurrent.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            numMaxDischargeCurrent.Name = "numMaxDischargeCurrent";
            numMaxDischargeCurrent.Size = new Size(100, 20);
            numMaxDischargeCurrent.TabIndex = 7;
            numMaxDischargeCurrent.TextAlign = HorizontalAlignment.Right;
            // 
            // lblUcellMin
            // 
            lblUcellMin.AutoSize = true;
            lblUcellMin.Location = new Point(12, 222);
            lblUcellMin.Name = "lblUcellMin";
            lblUcellMin.TabIndex = 28;
            lblUcellMin.Text = "Minimum cell voltage (V):";
            // 
            // numUcellMin
            // 
            numUcellMin.DecimalPlaces = 3;
            numUcellMin.Location = new Point(190, 220);
            numUcellMin.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            numUcellMin.Name = "numUcellMin";
            numUcellMin.Size = new Size(100, 20);
            numUcellMin.TabIndex = 8;
            numUcellMin.TextAlign = HorizontalAlignment.Right;
            // 
            // lblUcellMax
            // 
            lblUcellMax.AutoSize = true;
            lblUcellMax.Location = new Point(12, 248);
            lblUcellMax.Name = "lblUcellMax";
            lblUcellMax.TabIndex = 29;
            lblUcellMax.Text = "Maximum cell voltage (V):";
            // 
            // numUcellMax
            // 
            numUcellMax.DecimalPlaces = 3;
            numUcellMax.Location = new Point(190, 246);
            numUcellMax.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            numUcellMax.Name = "numUcellMax";
            numUcellMax.Size = new Size(100, 20);
            numUcellMax.TabIndex = 9;
            numUcellMax.TextAlign = HorizontalAlignment.Right;
            // 
            // cmdOk
            // 
            cmdOk.Location = new Point(134, 278);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(75, 23);
            cmdOk.TabIndex = 10;
            cmdOk.Text = "Ok";
            cmdOk.UseVisualStyleBackColor = true;
            cmdOk.Click += CmdOkClick;
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new Point(215, 278);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(75, 23);
            cmdCancel.TabIndex = 11;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            // 
            // FrmBatteryConfigurationParameter
            // 
            AcceptButton = cmdOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cmdCancel;
            ClientSize = new Size(304, 313);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(numCellsP);
            Controls.Add(lblCellsP);
            Controls.Add(numLayersS);
            Controls.Add(lblLayersS);
            Controls.Add(numBatteriesP);
            Controls.Add(lblBatteriesP);
            Controls.Add(numBlocksS);
            Controls.Add(lblBlocksS);
            Controls.Add(numTemp);
            Controls.Add(lblTemp);
            Controls.Add(numCapacity);
            Controls.Add(lblCapacity);
            Controls.Add(numMaxChargeCurrent);
            Controls.Add(lblMaxChargeCurrent);
            Controls.Add(numMaxDischargeCurrent);
            Controls.Add(lblMaxDischargeCurrent);
            Controls.Add(numUcellMin);
            Controls.Add(lblUcellMin);
            Controls.Add(numUcellMax);
            Controls.Add(lblUcellMax);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FrmBatteryConfigurationParameter";
            Text = @"Battery Configuration";
            ((System.ComponentModel.ISupportInitialize)(numCellsP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numLayersS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numBatteriesP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numBlocksS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numCapacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numMaxChargeCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numMaxDischargeCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUcellMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numUcellMax)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
