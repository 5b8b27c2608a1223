namespace OceanView.Model.DradaNex_Winch
{
	partial class FrmWinchControlConfigDialog
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.EnableWinchControlCheckBox = new System.Windows.Forms.CheckBox();
			this.PLCSelectionGroupBox = new System.Windows.Forms.GroupBox();
			this.PLCMitsubitchiRadioButton = new System.Windows.Forms.RadioButton();
			this.PLCSiemensRadioButton = new System.Windows.Forms.RadioButton();
			this.SerialInterfaceParameterGroupBox = new System.Windows.Forms.GroupBox();
			this.ModifyInterfaceParameterCheckBox = new System.Windows.Forms.CheckBox();
			this.SerialInterfacesComboBox = new System.Windows.Forms.ComboBox();
			this.InterfaceParameterGroupBox = new System.Windows.Forms.GroupBox();
			this.ParityComboBox = new System.Windows.Forms.ComboBox();
			this.StoppbitsTextBox = new System.Windows.Forms.TextBox();
			this.DatabitsTextBox = new System.Windows.Forms.TextBox();
			this.BaudrateTextBox = new System.Windows.Forms.TextBox();
			this.StoppbitsLabel = new System.Windows.Forms.Label();
			this.ParityLabel = new System.Windows.Forms.Label();
			this.DatabitsLabel = new System.Windows.Forms.Label();
			this.BaudrateLabel = new System.Windows.Forms.Label();
			this.WinchCtrlApplyButton = new System.Windows.Forms.Button();
			this.PLCSelectionGroupBox.SuspendLayout();
			this.SerialInterfaceParameterGroupBox.SuspendLayout();
			this.InterfaceParameterGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// EnableWinchControlCheckBox
			// 
			this.EnableWinchControlCheckBox.AutoSize = true;
			this.EnableWinchControlCheckBox.Location = new System.Drawing.Point(12, 12);
			this.EnableWinchControlCheckBox.Name = "EnableWinchControlCheckBox";
			this.EnableWinchControlCheckBox.Size = new System.Drawing.Size(133, 17);
			this.EnableWinchControlCheckBox.TabIndex = 0;
			this.EnableWinchControlCheckBox.Text = "Winch control enabled";
			this.EnableWinchControlCheckBox.UseVisualStyleBackColor = true;
			this.EnableWinchControlCheckBox.CheckedChanged += new System.EventHandler(this.EnableWinchControlCheckBox_CheckedChanged);
			// 
			// PLCSelectionGroupBox
			// 
			this.PLCSelectionGroupBox.Controls.Add(this.PLCMitsubitchiRadioButton);
			this.PLCSelectionGroupBox.Controls.Add(this.PLCSiemensRadioButton);
			this.PLCSelectionGroupBox.Enabled = false;
			this.PLCSelectionGroupBox.Location = new System.Drawing.Point(23, 35);
			this.PLCSelectionGroupBox.Name = "PLCSelectionGroupBox";
			this.PLCSelectionGroupBox.Size = new System.Drawing.Size(233, 71);
			this.PLCSelectionGroupBox.TabIndex = 1;
			this.PLCSelectionGroupBox.TabStop = false;
			this.PLCSelectionGroupBox.Text = "Winch PLC";
			// 
			// PLCMitsubitchiRadioButton
			// 
			this.PLCMitsubitchiRadioButton.AutoSize = true;
			this.PLCMitsubitchiRadioButton.Location = new System.Drawing.Point(27, 42);
			this.PLCMitsubitchiRadioButton.Name = "PLCMitsubitchiRadioButton";
			this.PLCMitsubitchiRadioButton.Size = new System.Drawing.Size(71, 17);
			this.PLCMitsubitchiRadioButton.TabIndex = 1;
			this.PLCMitsubitchiRadioButton.Text = "FX protocol (Mitsubishi PLC)";
			this.PLCMitsubitchiRadioButton.UseVisualStyleBackColor = true;
			// 
			// PLCSiemensRadioButton
			// 
			this.PLCSiemensRadioButton.AutoSize = true;
			this.PLCSiemensRadioButton.Checked = true;
			this.PLCSiemensRadioButton.Location = new System.Drawing.Point(27, 19);
			this.PLCSiemensRadioButton.Name = "PLCSiemensRadioButton";
			this.PLCSiemensRadioButton.Size = new System.Drawing.Size(65, 17);
			this.PLCSiemensRadioButton.TabIndex = 0;
			this.PLCSiemensRadioButton.TabStop = true;
			this.PLCSiemensRadioButton.Text = "Q protocol (Siemens PLC)";
			this.PLCSiemensRadioButton.UseVisualStyleBackColor = true;
			// 
			// SerialInterfaceParameterGroupBox
			// 
			this.SerialInterfaceParameterGroupBox.Controls.Add(this.ModifyInterfaceParameterCheckBox);
			this.SerialInterfaceParameterGroupBox.Controls.Add(this.SerialInterfacesComboBox);
			this.SerialInterfaceParameterGroupBox.Controls.Add(this.InterfaceParameterGroupBox);
			this.SerialInterfaceParameterGroupBox.Enabled = false;
			this.SerialInterfaceParameterGroupBox.Location = new System.Drawing.Point(23, 112);
			this.SerialInterfaceParameterGroupBox.Name = "SerialInterfaceParameterGroupBox";
			this.SerialInterfaceParameterGroupBox.Size = new System.Drawing.Size(233, 212);
			this.SerialInterfaceParameterGroupBox.TabIndex = 2;
			this.SerialInterfaceParameterGroupBox.TabStop = false;
			this.SerialInterfaceParameterGroupBox.Text = "Serial Interface";
			// 
			// ModifyInterfaceParameterCheckBox
			// 
			this.ModifyInterfaceParameterCheckBox.AutoSize = true;
			this.ModifyInterfaceParameterCheckBox.Enabled = false;
			this.ModifyInterfaceParameterCheckBox.Location = new System.Drawing.Point(25, 46);
			this.ModifyInterfaceParameterCheckBox.Name = "ModifyInterfaceParameterCheckBox";
			this.ModifyInterfaceParameterCheckBox.Size = new System.Drawing.Size(112, 17);
			this.ModifyInterfaceParameterCheckBox.TabIndex = 2;
			this.ModifyInterfaceParameterCheckBox.Text = "Modify parameters";
			this.ModifyInterfaceParameterCheckBox.UseVisualStyleBackColor = true;
			// 
			// SerialInterfacesComboBox
			// 
			this.SerialInterfacesComboBox.FormattingEnabled = true;
			this.SerialInterfacesComboBox.Location = new System.Drawing.Point(27, 19);
			this.SerialInterfacesComboBox.Name = "SerialInterfacesComboBox";
			this.SerialInterfacesComboBox.Size = new System.Drawing.Size(151, 21);
			this.SerialInterfacesComboBox.TabIndex = 1;
			this.SerialInterfacesComboBox.SelectedIndexChanged += new System.EventHandler(this.SerialInterfacesComboBox_SelectedIndexChanged);
			// 
			// InterfaceParameterGroupBox
			// 
			this.InterfaceParameterGroupBox.Controls.Add(this.ParityComboBox);
			this.InterfaceParameterGroupBox.Controls.Add(this.StoppbitsTextBox);
			this.InterfaceParameterGroupBox.Controls.Add(this.DatabitsTextBox);
			this.InterfaceParameterGroupBox.Controls.Add(this.BaudrateTextBox);
			this.InterfaceParameterGroupBox.Controls.Add(this.StoppbitsLabel);
			this.InterfaceParameterGroupBox.Controls.Add(this.ParityLabel);
			this.InterfaceParameterGroupBox.Controls.Add(this.DatabitsLabel);
			this.InterfaceParameterGroupBox.Controls.Add(this.BaudrateLabel);
			this.InterfaceParameterGroupBox.Enabled = false;
			this.InterfaceParameterGroupBox.Location = new System.Drawing.Point(25, 69);
			this.InterfaceParameterGroupBox.Name = "InterfaceParameterGroupBox";
			this.InterfaceParameterGroupBox.Size = new System.Drawing.Size(153, 133);
			this.InterfaceParameterGroupBox.TabIndex = 0;
			this.InterfaceParameterGroupBox.TabStop = false;
			this.InterfaceParameterGroupBox.Text = "Interface parameters";
			// 
			// ParityComboBox
			// 
			this.ParityComboBox.FormattingEnabled = true;
			this.ParityComboBox.Items.AddRange(new object[] {
									"None",
									"Even",
									"Mark",
									"Odd",
									"Space"});
			this.ParityComboBox.Location = new System.Drawing.Point(72, 78);
			this.ParityComboBox.Name = "ParityComboBox";
			this.ParityComboBox.Size = new System.Drawing.Size(75, 21);
			this.ParityComboBox.TabIndex = 7;
			// 
			// StoppbitsTextBox
			// 
			this.StoppbitsTextBox.AcceptsReturn = true;
			this.StoppbitsTextBox.Location = new System.Drawing.Point(72, 104);
			this.StoppbitsTextBox.Name = "StoppbitsTextBox";
			this.StoppbitsTextBox.Size = new System.Drawing.Size(75, 20);
			this.StoppbitsTextBox.TabIndex = 6;
			this.StoppbitsTextBox.Text = "1";
			this.StoppbitsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// DatabitsTextBox
			// 
			this.DatabitsTextBox.AcceptsReturn = true;
			this.DatabitsTextBox.Location = new System.Drawing.Point(72, 52);
			this.DatabitsTextBox.Name = "DatabitsTextBox";
			this.DatabitsTextBox.Size = new System.Drawing.Size(75, 20);
			this.DatabitsTextBox.TabIndex = 5;
			this.DatabitsTextBox.Text = "8";
			this.DatabitsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// BaudrateTextBox
			// 
			this.BaudrateTextBox.AcceptsReturn = true;
			this.BaudrateTextBox.Location = new System.Drawing.Point(72, 26);
			this.BaudrateTextBox.Name = "BaudrateTextBox";
			this.BaudrateTextBox.Size = new System.Drawing.Size(75, 20);
			this.BaudrateTextBox.TabIndex = 4;
			this.BaudrateTextBox.Text = "9600 baud";
			this.BaudrateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// StoppbitsLabel
			// 
			this.StoppbitsLabel.AutoSize = true;
			this.StoppbitsLabel.Location = new System.Drawing.Point(13, 107);
			this.StoppbitsLabel.Name = "StoppbitsLabel";
			this.StoppbitsLabel.Size = new System.Drawing.Size(54, 13);
			this.StoppbitsLabel.TabIndex = 3;
			this.StoppbitsLabel.Text = "Stoppbits:";
			// 
			// ParityLabel
			// 
			this.ParityLabel.AutoSize = true;
			this.ParityLabel.Location = new System.Drawing.Point(13, 81);
			this.ParityLabel.Name = "ParityLabel";
			this.ParityLabel.Size = new System.Drawing.Size(36, 13);
			this.ParityLabel.TabIndex = 2;
			this.ParityLabel.Text = "Parity:";
			// 
			// DatabitsLabel
			// 
			this.DatabitsLabel.AutoSize = true;
			this.DatabitsLabel.Location = new System.Drawing.Point(13, 55);
			this.DatabitsLabel.Name = "DatabitsLabel";
			this.DatabitsLabel.Size = new System.Drawing.Size(49, 13);
			this.DatabitsLabel.TabIndex = 1;
			this.DatabitsLabel.Text = "Databits:";
			// 
			// BaudrateLabel
			// 
			this.BaudrateLabel.AutoSize = true;
			this.BaudrateLabel.Location = new System.Drawing.Point(13, 29);
			this.BaudrateLabel.Name = "BaudrateLabel";
			this.BaudrateLabel.Size = new System.Drawing.Size(53, 13);
			this.BaudrateLabel.TabIndex = 0;
			this.BaudrateLabel.Text = "Baudrate:";
			// 
			// WinchCtrlApplyButton
			// 
			this.WinchCtrlApplyButton.Enabled = false;
			this.WinchCtrlApplyButton.Location = new System.Drawing.Point(23, 330);
			this.WinchCtrlApplyButton.Name = "WinchCtrlApplyButton";
			this.WinchCtrlApplyButton.Size = new System.Drawing.Size(233, 61);
			this.WinchCtrlApplyButton.TabIndex = 3;
			this.WinchCtrlApplyButton.Text = "Apply";
			this.WinchCtrlApplyButton.UseVisualStyleBackColor = true;
			this.WinchCtrlApplyButton.Click += new System.EventHandler(this.WinchCtrlApplyButton_Click);
			// 
			// FrmWinchControlConfigDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(268, 405);
			this.Controls.Add(this.WinchCtrlApplyButton);
			this.Controls.Add(this.SerialInterfaceParameterGroupBox);
			this.Controls.Add(this.PLCSelectionGroupBox);
			this.Controls.Add(this.EnableWinchControlCheckBox);
			this.Name = "FrmWinchControlConfigDialog";
			this.Text = "Configure Winch Control";
			this.PLCSelectionGroupBox.ResumeLayout(false);
			this.PLCSelectionGroupBox.PerformLayout();
			this.SerialInterfaceParameterGroupBox.ResumeLayout(false);
			this.SerialInterfaceParameterGroupBox.PerformLayout();
			this.InterfaceParameterGroupBox.ResumeLayout(false);
			this.InterfaceParameterGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.ComboBox ParityComboBox;
		private System.Windows.Forms.TextBox StoppbitsTextBox;
		private System.Windows.Forms.TextBox DatabitsTextBox;
		private System.Windows.Forms.TextBox BaudrateTextBox;
		private System.Windows.Forms.Label StoppbitsLabel;
		private System.Windows.Forms.Label ParityLabel;
		private System.Windows.Forms.Label DatabitsLabel;
		private System.Windows.Forms.Label BaudrateLabel;
		private System.Windows.Forms.GroupBox InterfaceParameterGroupBox;
		private System.Windows.Forms.ComboBox SerialInterfacesComboBox;
		private System.Windows.Forms.CheckBox ModifyInterfaceParameterCheckBox;
		private System.Windows.Forms.Button WinchCtrlApplyButton;
		private System.Windows.Forms.GroupBox SerialInterfaceParameterGroupBox;
		private System.Windows.Forms.RadioButton PLCSiemensRadioButton;
		private System.Windows.Forms.RadioButton PLCMitsubitchiRadioButton;
		private System.Windows.Forms.GroupBox PLCSelectionGroupBox;
		private System.Windows.Forms.CheckBox EnableWinchControlCheckBox;
	}
}
