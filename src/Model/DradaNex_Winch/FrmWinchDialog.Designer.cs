namespace OceanView.Model.DradaNex_Winch
{
    partial class FrmWinchDialog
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
            this.WinchControlgroupBox = new System.Windows.Forms.GroupBox();
            this.WinchControlradioButtonPC = new System.Windows.Forms.RadioButton();
            this.WinchControlradioButtonRemote = new System.Windows.Forms.RadioButton();
            this.WinchControlradioButtonLocal = new System.Windows.Forms.RadioButton();
            this.MeasuredValuesGroupBox = new System.Windows.Forms.GroupBox();
            this.CableWindSpeedUnitLabel = new System.Windows.Forms.Label();
            this.CableWindSpeedTextBox = new System.Windows.Forms.TextBox();
            this.CableWindSpeedLabel = new System.Windows.Forms.Label();
            this.CableLengthUnitLabel = new System.Windows.Forms.Label();
            this.TensionUnitLabel = new System.Windows.Forms.Label();
            this.CableLengthTextBox = new System.Windows.Forms.TextBox();
            this.TensionTextBox = new System.Windows.Forms.TextBox();
            this.CableLengthLabel = new System.Windows.Forms.Label();
            this.TensionLabel = new System.Windows.Forms.Label();
            this.StatusInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.FaultLevelWindPositionLabel = new System.Windows.Forms.Label();
            this.LevelWindInManualLabel = new System.Windows.Forms.Label();
            this.CableWindDirectionLabel = new System.Windows.Forms.Label();
            this.AoutStateLabel = new System.Windows.Forms.Label();
            this.AinStateLabel = new System.Windows.Forms.Label();
            this.ResetWireLengthLabel = new System.Windows.Forms.Label();
            this.ProfibusStateLabel = new System.Windows.Forms.Label();
            this.TermisteStateLabel = new System.Windows.Forms.Label();
            this.EmergencyStopStateLabel = new System.Windows.Forms.Label();
            this.WinchMovementLabel = new System.Windows.Forms.Label();
            this.WinchRemoteControlGroupBox = new System.Windows.Forms.GroupBox();
            this.HaulInButton = new System.Windows.Forms.Button();
            this.PayOutButton = new System.Windows.Forms.Button();
            this.WinchStopButton = new System.Windows.Forms.Button();
            this.ResetCableLengthButton = new System.Windows.Forms.Button();
            this.CableWindSpeedUnitRCLabel = new System.Windows.Forms.Label();
            this.CableWindSpeedRCTextBox = new System.Windows.Forms.TextBox();
            this.CableWindSpeedRCLabel = new System.Windows.Forms.Label();
            this.WinchControlgroupBox.SuspendLayout();
            this.MeasuredValuesGroupBox.SuspendLayout();
            this.StatusInformationGroupBox.SuspendLayout();
            this.WinchRemoteControlGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // WinchControlgroupBox
            // 
            this.WinchControlgroupBox.Controls.Add(this.WinchControlradioButtonPC);
            this.WinchControlgroupBox.Controls.Add(this.WinchControlradioButtonRemote);
            this.WinchControlgroupBox.Controls.Add(this.WinchControlradioButtonLocal);
            this.WinchControlgroupBox.Location = new System.Drawing.Point(12, 12);
            this.WinchControlgroupBox.Name = "WinchControlgroupBox";
            this.WinchControlgroupBox.Size = new System.Drawing.Size(111, 91);
            this.WinchControlgroupBox.TabIndex = 0;
            this.WinchControlgroupBox.TabStop = false;
            this.WinchControlgroupBox.Text = "Winch control";
            // 
            // WinchControlradioButtonPC
            // 
            this.WinchControlradioButtonPC.AutoCheck = false;
            this.WinchControlradioButtonPC.AutoSize = true;
            this.WinchControlradioButtonPC.Location = new System.Drawing.Point(6, 65);
            this.WinchControlradioButtonPC.Name = "WinchControlradioButtonPC";
            this.WinchControlradioButtonPC.Size = new System.Drawing.Size(39, 17);
            this.WinchControlradioButtonPC.TabIndex = 2;
            this.WinchControlradioButtonPC.TabStop = true;
            this.WinchControlradioButtonPC.Text = "PC";
            this.WinchControlradioButtonPC.UseVisualStyleBackColor = true;
            // 
            // WinchControlradioButtonRemote
            // 
            this.WinchControlradioButtonRemote.AutoCheck = false;
            this.WinchControlradioButtonRemote.AutoSize = true;
            this.WinchControlradioButtonRemote.Location = new System.Drawing.Point(6, 42);
            this.WinchControlradioButtonRemote.Name = "WinchControlradioButtonRemote";
            this.WinchControlradioButtonRemote.Size = new System.Drawing.Size(62, 17);
            this.WinchControlradioButtonRemote.TabIndex = 1;
            this.WinchControlradioButtonRemote.TabStop = true;
            this.WinchControlradioButtonRemote.Text = "Remote";
            this.WinchControlradioButtonRemote.UseVisualStyleBackColor = true;
            // 
            // WinchControlradioButtonLocal
            // 
            this.WinchControlradioButtonLocal.AutoCheck = false;
            this.WinchControlradioButtonLocal.AutoSize = true;
            this.WinchControlradioButtonLocal.Checked = true;
            this.WinchControlradioButtonLocal.Location = new System.Drawing.Point(6, 19);
            this.WinchControlradioButtonLocal.Name = "WinchControlradioButtonLocal";
            this.WinchControlradioButtonLocal.Size = new System.Drawing.Size(51, 17);
            this.WinchControlradioButtonLocal.TabIndex = 0;
            this.WinchControlradioButtonLocal.TabStop = true;
            this.WinchControlradioButtonLocal.Text = "Local";
            this.WinchControlradioButtonLocal.UseVisualStyleBackColor = true;
            // 
            // MeasuredValuesGroupBox
            // 
            this.MeasuredValuesGroupBox.Controls.Add(this.CableWindSpeedUnitLabel);
            this.MeasuredValuesGroupBox.Controls.Add(this.CableWindSpeedTextBox);
            this.MeasuredValuesGroupBox.Controls.Add(this.CableWindSpeedLabel);
            this.MeasuredValuesGroupBox.Controls.Add(this.CableLengthUnitLabel);
            this.MeasuredValuesGroupBox.Controls.Add(this.TensionUnitLabel);
            this.MeasuredValuesGroupBox.Controls.Add(this.CableLengthTextBox);
            this.MeasuredValuesGroupBox.Controls.Add(this.TensionTextBox);
            this.MeasuredValuesGroupBox.Controls.Add(this.CableLengthLabel);
            this.MeasuredValuesGroupBox.Controls.Add(this.TensionLabel);
            this.MeasuredValuesGroupBox.Location = new System.Drawing.Point(129, 12);
            this.MeasuredValuesGroupBox.Name = "MeasuredValuesGroupBox";
            this.MeasuredValuesGroupBox.Size = new System.Drawing.Size(254, 91);
            this.MeasuredValuesGroupBox.TabIndex = 10;
            this.MeasuredValuesGroupBox.TabStop = false;
            this.MeasuredValuesGroupBox.Text = "Measured values";
            // 
            // CableWindSpeedUnitLabel
            // 
            this.CableWindSpeedUnitLabel.AutoSize = true;
            this.CableWindSpeedUnitLabel.Location = new System.Drawing.Point(215, 68);
            this.CableWindSpeedUnitLabel.Name = "CableWindSpeedUnitLabel";
            this.CableWindSpeedUnitLabel.Size = new System.Drawing.Size(36, 13);
            this.CableWindSpeedUnitLabel.TabIndex = 18;
            this.CableWindSpeedUnitLabel.Text = "m/min";
            // 
            // CableWindSpeedTextBox
            // 
            this.CableWindSpeedTextBox.Enabled = false;
            this.CableWindSpeedTextBox.Location = new System.Drawing.Point(109, 65);
            this.CableWindSpeedTextBox.Name = "CableWindSpeedTextBox";
            this.CableWindSpeedTextBox.ReadOnly = true;
            this.CableWindSpeedTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.CableWindSpeedTextBox.Size = new System.Drawing.Size(100, 20);
            this.CableWindSpeedTextBox.TabIndex = 17;
            // 
            // CableWindSpeedLabel
            // 
            this.CableWindSpeedLabel.AutoSize = true;
            this.CableWindSpeedLabel.Location = new System.Drawing.Point(11, 68);
            this.CableWindSpeedLabel.Name = "CableWindSpeedLabel";
            this.CableWindSpeedLabel.Size = new System.Drawing.Size(91, 13);
            this.CableWindSpeedLabel.TabIndex = 16;
            this.CableWindSpeedLabel.Text = "Cable wind speed";
            // 
            // CableLengthUnitLabel
            // 
            this.CableLengthUnitLabel.AutoSize = true;
            this.CableLengthUnitLabel.Location = new System.Drawing.Point(215, 45);
            this.CableLengthUnitLabel.Name = "CableLengthUnitLabel";
            this.CableLengthUnitLabel.Size = new System.Drawing.Size(15, 13);
            this.CableLengthUnitLabel.TabIndex = 15;
            this.CableLengthUnitLabel.Text = "m";
            // 
            // TensionUnitLabel
            // 
            this.TensionUnitLabel.AutoSize = true;
            this.TensionUnitLabel.Location = new System.Drawing.Point(215, 22);
            this.TensionUnitLabel.Name = "TensionUnitLabel";
            this.TensionUnitLabel.Size = new System.Drawing.Size(19, 13);
            this.TensionUnitLabel.TabIndex = 14;
            this.TensionUnitLabel.Text = "kg";
            // 
            // CableLengthTextBox
            // 
            this.CableLengthTextBox.Enabled = false;
            this.CableLengthTextBox.Location = new System.Drawing.Point(109, 42);
            this.CableLengthTextBox.Name = "CableLengthTextBox";
            this.CableLengthTextBox.ReadOnly = true;
            this.CableLengthTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.CableLengthTextBox.Size = new System.Drawing.Size(100, 20);
            this.CableLengthTextBox.TabIndex = 13;
            // 
            // TensionTextBox
            // 
            this.TensionTextBox.Enabled = false;
            this.TensionTextBox.Location = new System.Drawing.Point(109, 19);
            this.TensionTextBox.Name = "TensionTextBox";
            this.TensionTextBox.ReadOnly = true;
            this.TensionTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.TensionTextBox.Size = new System.Drawing.Size(100, 20);
            this.TensionTextBox.TabIndex = 12;
            this.TensionTextBox.Text = "99";
            // 
            // CableLengthLabel
            // 
            this.CableLengthLabel.AutoSize = true;
            this.CableLengthLabel.Location = new System.Drawing.Point(11, 45);
            this.CableLengthLabel.Name = "CableLengthLabel";
            this.CableLengthLabel.Size = new System.Drawing.Size(69, 13);
            this.CableLengthLabel.TabIndex = 11;
            this.CableLengthLabel.Text = "Cable length:";
            // 
            // TensionLabel
            // 
            this.TensionLabel.AutoSize = true;
            this.TensionLabel.Location = new System.Drawing.Point(11, 22);
            this.TensionLabel.Name = "TensionLabel";
            this.TensionLabel.Size = new System.Drawing.Size(48, 13);
            this.TensionLabel.TabIndex = 10;
            this.TensionLabel.Text = "Tension:";
            // 
            // StatusInformationGroupBox
            // 
            this.StatusInformationGroupBox.Controls.Add(this.FaultLevelWindPositionLabel);
            this.StatusInformationGroupBox.Controls.Add(this.LevelWindInManualLabel);
            this.StatusInformationGroupBox.Controls.Add(this.CableWindDirectionLabel);
            this.StatusInformationGroupBox.Controls.Add(this.AoutStateLabel);
            this.StatusInformationGroupBox.Controls.Add(this.AinStateLabel);
            this.StatusInformationGroupBox.Controls.Add(this.ResetWireLengthLabel);
            this.StatusInformationGroupBox.Controls.Add(this.ProfibusStateLabel);
            this.StatusInformationGroupBox.Controls.Add(this.TermisteStateLabel);
            this.StatusInformationGroupBox.Controls.Add(this.EmergencyStopStateLabel);
            this.StatusInformationGroupBox.Controls.Add(this.WinchMovementLabel);
            this.StatusInformationGroupBox.Location = new System.Drawing.Point(12, 109);
            this.StatusInformationGroupBox.Name = "StatusInformationGroupBox";
            this.StatusInformationGroupBox.Size = new System.Drawing.Size(371, 107);
            this.StatusInformationGroupBox.TabIndex = 11;
            this.StatusInformationGroupBox.TabStop = false;
            this.StatusInformationGroupBox.Text = "Status information";
            // 
            // FaultLevelWindPositionLabel
            // 
            this.FaultLevelWindPositionLabel.AutoSize = true;
            this.FaultLevelWindPositionLabel.Location = new System.Drawing.Point(179, 84);
            this.FaultLevelWindPositionLabel.Name = "FaultLevelWindPositionLabel";
            this.FaultLevelWindPositionLabel.Size = new System.Drawing.Size(119, 13);
            this.FaultLevelWindPositionLabel.TabIndex = 9;
            this.FaultLevelWindPositionLabel.Text = "Fault level wind position";
            // 
            // LevelWindInManualLabel
            // 
            this.LevelWindInManualLabel.AutoSize = true;
            this.LevelWindInManualLabel.Location = new System.Drawing.Point(179, 67);
            this.LevelWindInManualLabel.Name = "LevelWindInManualLabel";
            this.LevelWindInManualLabel.Size = new System.Drawing.Size(106, 13);
            this.LevelWindInManualLabel.TabIndex = 8;
            this.LevelWindInManualLabel.Text = "Level wind in manual";
            // 
            // CableWindDirectionLabel
            // 
            this.CableWindDirectionLabel.AutoSize = true;
            this.CableWindDirectionLabel.Location = new System.Drawing.Point(179, 16);
            this.CableWindDirectionLabel.Name = "CableWindDirectionLabel";
            this.CableWindDirectionLabel.Size = new System.Drawing.Size(43, 13);
            this.CableWindDirectionLabel.TabIndex = 7;
            this.CableWindDirectionLabel.Text = "Pay out";
            // 
            // AoutStateLabel
            // 
            this.AoutStateLabel.AutoSize = true;
            this.AoutStateLabel.Location = new System.Drawing.Point(179, 50);
            this.AoutStateLabel.Name = "AoutStateLabel";
            this.AoutStateLabel.Size = new System.Drawing.Size(47, 13);
            this.AoutStateLabel.TabIndex = 6;
            this.AoutStateLabel.Text = "Aout OK";
            // 
            // AinStateLabel
            // 
            this.AinStateLabel.AutoSize = true;
            this.AinStateLabel.Location = new System.Drawing.Point(179, 33);
            this.AinStateLabel.Name = "AinStateLabel";
            this.AinStateLabel.Size = new System.Drawing.Size(40, 13);
            this.AinStateLabel.TabIndex = 5;
            this.AinStateLabel.Text = "Ain OK";
            // 
            // ResetWireLengthLabel
            // 
            this.ResetWireLengthLabel.AutoSize = true;
            this.ResetWireLengthLabel.Location = new System.Drawing.Point(6, 84);
            this.ResetWireLengthLabel.Name = "ResetWireLengthLabel";
            this.ResetWireLengthLabel.Size = new System.Drawing.Size(61, 13);
            this.ResetWireLengthLabel.TabIndex = 4;
            this.ResetWireLengthLabel.Text = "Wire length";
            // 
            // ProfibusStateLabel
            // 
            this.ProfibusStateLabel.AutoSize = true;
            this.ProfibusStateLabel.Location = new System.Drawing.Point(6, 67);
            this.ProfibusStateLabel.Name = "ProfibusStateLabel";
            this.ProfibusStateLabel.Size = new System.Drawing.Size(63, 13);
            this.ProfibusStateLabel.TabIndex = 3;
            this.ProfibusStateLabel.Text = "Profibus OK";
            // 
            // TermisteStateLabel
            // 
            this.TermisteStateLabel.AutoSize = true;
            this.TermisteStateLabel.Location = new System.Drawing.Point(6, 50);
            this.TermisteStateLabel.Name = "TermisteStateLabel";
            this.TermisteStateLabel.Size = new System.Drawing.Size(68, 13);
            this.TermisteStateLabel.TabIndex = 2;
            this.TermisteStateLabel.Text = "Termistor OK";
            // 
            // EmergencyStopStateLabel
            // 
            this.EmergencyStopStateLabel.AutoSize = true;
            this.EmergencyStopStateLabel.Location = new System.Drawing.Point(6, 33);
            this.EmergencyStopStateLabel.Name = "EmergencyStopStateLabel";
            this.EmergencyStopStateLabel.Size = new System.Drawing.Size(148, 13);
            this.EmergencyStopStateLabel.TabIndex = 1;
            this.EmergencyStopStateLabel.Text = "Emergency stop not activated";
            // 
            // WinchMovementLabel
            // 
            this.WinchMovementLabel.AutoSize = true;
            this.WinchMovementLabel.Location = new System.Drawing.Point(6, 16);
            this.WinchMovementLabel.Name = "WinchMovementLabel";
            this.WinchMovementLabel.Size = new System.Drawing.Size(73, 13);
            this.WinchMovementLabel.TabIndex = 0;
            this.WinchMovementLabel.Text = "Winch started";
            // 
            // WinchRemoteControlGroupBox
            // 
            this.WinchRemoteControlGroupBox.Controls.Add(this.HaulInButton);
            this.WinchRemoteControlGroupBox.Controls.Add(this.PayOutButton);
            this.WinchRemoteControlGroupBox.Controls.Add(this.WinchStopButton);
            this.WinchRemoteControlGroupBox.Controls.Add(this.ResetCableLengthButton);
            this.WinchRemoteControlGroupBox.Controls.Add(this.CableWindSpeedUnitRCLabel);
            this.WinchRemoteControlGroupBox.Controls.Add(this.CableWindSpeedRCTextBox);
            this.WinchRemoteControlGroupBox.Controls.Add(this.CableWindSpeedRCLabel);
            this.WinchRemoteControlGroupBox.Enabled = false;
            this.WinchRemoteControlGroupBox.Location = new System.Drawing.Point(12, 222);
            this.WinchRemoteControlGroupBox.Name = "WinchRemoteControlGroupBox";
            this.WinchRemoteControlGroupBox.Size = new System.Drawing.Size(371, 160);
            this.WinchRemoteControlGroupBox.TabIndex = 12;
            this.WinchRemoteControlGroupBox.TabStop = false;
            this.WinchRemoteControlGroupBox.Text = "Winch remote control";
            // 
            // HaulInButton
            // 
            this.HaulInButton.BackColor = System.Drawing.Color.Lime;
            this.HaulInButton.Location = new System.Drawing.Point(9, 67);
            this.HaulInButton.Name = "HaulInButton";
            this.HaulInButton.Size = new System.Drawing.Size(75, 23);
            this.HaulInButton.TabIndex = 7;
            this.HaulInButton.Text = "Haul IN";
            this.HaulInButton.UseVisualStyleBackColor = false;
            this.HaulInButton.Click += new System.EventHandler(this.HaulInButton_Click);
            // 
            // PayOutButton
            // 
            this.PayOutButton.BackColor = System.Drawing.Color.Lime;
            this.PayOutButton.Location = new System.Drawing.Point(293, 67);
            this.PayOutButton.Name = "PayOutButton";
            this.PayOutButton.Size = new System.Drawing.Size(75, 23);
            this.PayOutButton.TabIndex = 6;
            this.PayOutButton.Text = "Pay OUT";
            this.PayOutButton.UseVisualStyleBackColor = false;
            this.PayOutButton.Click += new System.EventHandler(this.PayOutButton_Click);
            // 
            // WinchStopButton
            // 
            this.WinchStopButton.BackColor = System.Drawing.Color.Red;
            this.WinchStopButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.WinchStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WinchStopButton.Location = new System.Drawing.Point(3, 96);
            this.WinchStopButton.Name = "WinchStopButton";
            this.WinchStopButton.Size = new System.Drawing.Size(365, 61);
            this.WinchStopButton.TabIndex = 5;
            this.WinchStopButton.Text = "Stop Winch";
            this.WinchStopButton.UseVisualStyleBackColor = false;
            this.WinchStopButton.Visible = false;
            this.WinchStopButton.Click += new System.EventHandler(this.WinchStopButton_Click);
            // 
            // ResetCableLengthButton
            // 
            this.ResetCableLengthButton.Location = new System.Drawing.Point(136, 67);
            this.ResetCableLengthButton.Name = "ResetCableLengthButton";
            this.ResetCableLengthButton.Size = new System.Drawing.Size(100, 23);
            this.ResetCableLengthButton.TabIndex = 8;
            this.ResetCableLengthButton.Text = "Reset length";
            this.ResetCableLengthButton.UseVisualStyleBackColor = true;
            this.ResetCableLengthButton.Click += new System.EventHandler(this.ResetCableLengthButton_Click);
            // 
            // CableWindSpeedUnitRCLabel
            // 
            this.CableWindSpeedUnitRCLabel.AutoSize = true;
            this.CableWindSpeedUnitRCLabel.Location = new System.Drawing.Point(329, 37);
            this.CableWindSpeedUnitRCLabel.Name = "CableWindSpeedUnitRCLabel";
            this.CableWindSpeedUnitRCLabel.Size = new System.Drawing.Size(36, 13);
            this.CableWindSpeedUnitRCLabel.TabIndex = 2;
            this.CableWindSpeedUnitRCLabel.Text = "m/min";
            // 
            // CableWindSpeedRCTextBox
            // 
            this.CableWindSpeedRCTextBox.Location = new System.Drawing.Point(103, 34);
            this.CableWindSpeedRCTextBox.Name = "CableWindSpeedRCTextBox";
            this.CableWindSpeedRCTextBox.Size = new System.Drawing.Size(220, 20);
            this.CableWindSpeedRCTextBox.TabIndex = 1;
            // 
            // CableWindSpeedRCLabel
            // 
            this.CableWindSpeedRCLabel.AutoSize = true;
            this.CableWindSpeedRCLabel.Location = new System.Drawing.Point(6, 37);
            this.CableWindSpeedRCLabel.Name = "CableWindSpeedRCLabel";
            this.CableWindSpeedRCLabel.Size = new System.Drawing.Size(91, 13);
            this.CableWindSpeedRCLabel.TabIndex = 0;
            this.CableWindSpeedRCLabel.Text = "Cable wind speed";
            // 
            // FrmWinchDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 394);
            this.Controls.Add(this.WinchRemoteControlGroupBox);
            this.Controls.Add(this.StatusInformationGroupBox);
            this.Controls.Add(this.MeasuredValuesGroupBox);
            this.Controls.Add(this.WinchControlgroupBox);
            this.Name = "FrmWinchDialog";
            this.Text = "Winch Control Panel ";
            this.WinchControlgroupBox.ResumeLayout(false);
            this.WinchControlgroupBox.PerformLayout();
            this.MeasuredValuesGroupBox.ResumeLayout(false);
            this.MeasuredValuesGroupBox.PerformLayout();
            this.StatusInformationGroupBox.ResumeLayout(false);
            this.StatusInformationGroupBox.PerformLayout();
            this.WinchRemoteControlGroupBox.ResumeLayout(false);
            this.WinchRemoteControlGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox WinchControlgroupBox;
        private System.Windows.Forms.RadioButton WinchControlradioButtonPC;
        private System.Windows.Forms.RadioButton WinchControlradioButtonRemote;
        private System.Windows.Forms.RadioButton WinchControlradioButtonLocal;
        private System.Windows.Forms.GroupBox MeasuredValuesGroupBox;
        private System.Windows.Forms.Label CableWindSpeedUnitLabel;
        private System.Windows.Forms.TextBox CableWindSpeedTextBox;
        private System.Windows.Forms.Label CableWindSpeedLabel;
        private System.Windows.Forms.Label CableLengthUnitLabel;
        private System.Windows.Forms.Label TensionUnitLabel;
        private System.Windows.Forms.TextBox CableLengthTextBox;
        private System.Windows.Forms.TextBox TensionTextBox;
        private System.Windows.Forms.Label CableLengthLabel;
        private System.Windows.Forms.Label TensionLabel;
        private System.Windows.Forms.GroupBox StatusInformationGroupBox;
        private System.Windows.Forms.Label WinchMovementLabel;
        private System.Windows.Forms.Label EmergencyStopStateLabel;
        private System.Windows.Forms.Label TermisteStateLabel;
        private System.Windows.Forms.Label ProfibusStateLabel;
        private System.Windows.Forms.Label ResetWireLengthLabel;
        private System.Windows.Forms.Label AoutStateLabel;
        private System.Windows.Forms.Label AinStateLabel;
        private System.Windows.Forms.Label CableWindDirectionLabel;
        private System.Windows.Forms.Label LevelWindInManualLabel;
        private System.Windows.Forms.Label FaultLevelWindPositionLabel;
        private System.Windows.Forms.GroupBox WinchRemoteControlGroupBox;
        private System.Windows.Forms.Label CableWindSpeedUnitRCLabel;
        private System.Windows.Forms.TextBox CableWindSpeedRCTextBox;
        private System.Windows.Forms.Label CableWindSpeedRCLabel;
        private System.Windows.Forms.Button WinchStopButton;
        private System.Windows.Forms.Button HaulInButton;
        private System.Windows.Forms.Button PayOutButton;
        private System.Windows.Forms.Button ResetCableLengthButton;
    }
}
