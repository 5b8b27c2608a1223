namespace OceanView.Dialog
{
    partial class FrmSensorConfig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The settings timer is not in components, so it is stopped and released here.
            if (disposing)
            {
                _timeSettingsUpdater.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSensorConfig));
            this.cmdOk = new System.Windows.Forms.Button();
            this.grpSensorSettings = new System.Windows.Forms.GroupBox();
            this.tabConfig = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonGetConfiguration = new System.Windows.Forms.Button();
            this.buttonExportSensorConfiguration = new System.Windows.Forms.Button();
            this.buttonImportSensorConfiguration = new System.Windows.Forms.Button();
            this.txtSensorInfo = new System.Windows.Forms.TextBox();
            this.buttonDevicePoweroff = new System.Windows.Forms.Button();
            this.btnDisconnectSensor = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtCustomName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdRequest = new System.Windows.Forms.Button();
            this.tabTimesettings = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonPCUTCsend = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxPCUTCTime = new System.Windows.Forms.TextBox();
            this.buttonUTCsend = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxUTCdatetime = new System.Windows.Forms.TextBox();
            this.dtpManualTime = new System.Windows.Forms.DateTimePicker();
            this.dtpManualDate = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.btnTransmitPcTime = new System.Windows.Forms.Button();
            this.btnSetManualTime = new System.Windows.Forms.Button();
            this.txtSmartDiTime = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSystemTime = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSensorTime = new System.Windows.Forms.Label();
            this.tabAlarmSettings = new System.Windows.Forms.TabPage();
            this.textBoxPTInewPort = new System.Windows.Forms.TextBox();
            this.textBoxPTInewNumberOfIntervals = new System.Windows.Forms.TextBox();
            this.textBoxPTInewDuration = new System.Windows.Forms.TextBox();
            this.textBoxPTInewOnTime = new System.Windows.Forms.TextBox();
            this.textBoxPTInewTime = new System.Windows.Forms.TextBox();
            this.textBoxPTInewDate = new System.Windows.Forms.TextBox();
            this.buttonPTIset = new System.Windows.Forms.Button();
            this.buttonATIset = new System.Windows.Forms.Button();
            this.checkBoxATInewAction = new System.Windows.Forms.CheckBox();
            this.textBoxATInewPort = new System.Windows.Forms.TextBox();
            this.textBoxATInewmSeconds = new System.Windows.Forms.TextBox();
            this.textBoxATInewSeconds = new System.Windows.Forms.TextBox();
            this.textBoxPTIAction = new System.Windows.Forms.TextBox();
            this.checkBoxPTInewAction = new System.Windows.Forms.CheckBox();
            this.textBoxPTIPort = new System.Windows.Forms.TextBox();
            this.textBoxPTINumberOfIntervals = new System.Windows.Forms.TextBox();
            this.textBoxPTIDuration = new System.Windows.Forms.TextBox();
            this.textBoxPTIonTime = new System.Windows.Forms.TextBox();
            this.textBoxPTITime = new System.Windows.Forms.TextBox();
            this.textBoxPTIDate = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBoxATIAction = new System.Windows.Forms.CheckBox();
            this.textBoxATIPort = new System.Windows.Forms.TextBox();
            this.textBoxATImSeconds = new System.Windows.Forms.TextBox();
            this.textBoxATISeconds = new System.Windows.Forms.TextBox();
            this.tabDeviceServiceState = new System.Windows.Forms.TabPage();
            this.buttonEditConfigurationsList = new System.Windows.Forms.Button();
            this.buttonEditDescription = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxLDN = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxNewConfigFilename = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxNewConfig = new System.Windows.Forms.ComboBox();
            this.buttonSetNewConfig = new System.Windows.Forms.Button();
            this.textBoxConfig = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxCurrentState = new System.Windows.Forms.TextBox();
            this.comboBoxNewState = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSetNewState = new System.Windows.Forms.Button();
            this.textBoxValidityTime = new System.Windows.Forms.TextBox();
            this.textBoxValidityDate = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lstDatafields = new System.Windows.Forms.ListView();
            this.trvSensorDatafields = new System.Windows.Forms.TreeView();
            this.trvSensorBasic = new System.Windows.Forms.TreeView();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpSensorSettings.SuspendLayout();
            this.tabConfig.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabTimesettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabAlarmSettings.SuspendLayout();
            this.tabDeviceServiceState.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.Location = new System.Drawing.Point(587, 429);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(121, 32);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = "Save and Close";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.CmdOkClick);
            // 
            // grpSensorSettings
            // 
            this.grpSensorSettings.Controls.Add(this.tabConfig);
            this.grpSensorSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpSensorSettings.Location = new System.Drawing.Point(188, 0);
            this.grpSensorSettings.Name = "grpSensorSettings";
            this.grpSensorSettings.Size = new System.Drawing.Size(526, 423);
            this.grpSensorSettings.TabIndex = 5;
            this.grpSensorSettings.TabStop = false;
            this.grpSensorSettings.Text = "Sensor Settings";
            // 
            // tabConfig
            // 
            this.tabConfig.Controls.Add(this.tabPage1);
            this.tabConfig.Controls.Add(this.tabTimesettings);
            this.tabConfig.Controls.Add(this.tabAlarmSettings);
            this.tabConfig.Controls.Add(this.tabDeviceServiceState);
            this.tabConfig.Controls.Add(this.tabPage2);
            this.tabConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabConfig.Location = new System.Drawing.Point(3, 16);
            this.tabConfig.Name = "tabConfig";
            this.tabConfig.SelectedIndex = 0;
            this.tabConfig.Size = new System.Drawing.Size(520, 404);
            this.tabConfig.TabIndex = 0;
            this.tabConfig.Visible = false;
            this.tabConfig.SelectedIndexChanged += new System.EventHandler(this.tabConfig_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.buttonGetConfiguration);
            this.tabPage1.Controls.Add(this.buttonExportSensorConfiguration);
            this.tabPage1.Controls.Add(this.buttonImportSensorConfiguration);
            this.tabPage1.Controls.Add(this.txtSensorInfo);
            this.tabPage1.Controls.Add(this.buttonDevicePoweroff);
            this.tabPage1.Controls.Add(this.btnDisconnectSensor);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.cmdRequest);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(512, 378);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Basic Config";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // buttonGetConfiguration
            // 
            this.buttonGetConfiguration.Location = new System.Drawing.Point(353, 221);
            this.buttonGetConfiguration.Name = "buttonGetConfiguration";
            this.buttonGetConfiguration.Size = new System.Drawing.Size(144, 32);
            this.buttonGetConfiguration.TabIndex = 14;
            this.buttonGetConfiguration.Text = "Enter Battery Configuration";
            this.buttonGetConfiguration.UseVisualStyleBackColor = true;
            this.buttonGetConfiguration.Click += new System.EventHandler(this.buttonGetConfiguration_Click);
            // 
            // buttonExportSensorConfiguration
            // 
            this.buttonExportSensorConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonExportSensorConfiguration.Location = new System.Drawing.Point(392, 98);
            this.buttonExportSensorConfiguration.Name = "buttonExportSensorConfiguration";
            this.buttonExportSensorConfiguration.Size = new System.Drawing.Size(105, 39);
            this.buttonExportSensorConfiguration.TabIndex = 13;
            this.buttonExportSensorConfiguration.Text = "Export Sensor Configuration";
            this.buttonExportSensorConfiguration.UseVisualStyleBackColor = true;
            this.buttonExportSensorConfiguration.Click += new System.EventHandler(this.buttonExportSensorConfiguration_Click);
            // 
            // buttonImportSensorConfiguration
            // 
            this.buttonImportSensorConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonImportSensorConfiguration.Location = new System.Drawing.Point(392, 53);
            this.buttonImportSensorConfiguration.Name = "buttonImportSensorConfiguration";
            this.buttonImportSensorConfiguration.Size = new System.Drawing.Size(105, 39);
            this.buttonImportSensorConfiguration.TabIndex = 12;
            this.buttonImportSensorConfiguration.Text = "Import Sensor Configuration";
            this.buttonImportSensorConfiguration.UseVisualStyleBackColor = true;
            this.buttonImportSensorConfiguration.Click += new System.EventHandler(this.buttonImportSensorConfiguration_Click);
            // 
            // txtSensorInfo
            // 
            this.txtSensorInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSensorInfo.Location = new System.Drawing.Point(3, 47);
            this.txtSensorInfo.Multiline = true;
            this.txtSensorInfo.Name = "txtSensorInfo";
            this.txtSensorInfo.Size = new System.Drawing.Size(506, 250);
            this.txtSensorInfo.TabIndex = 2;
            // 
            // buttonDevicePoweroff
            // 
            this.buttonDevicePoweroff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDevicePoweroff.BackColor = System.Drawing.Color.Red;
            this.buttonDevicePoweroff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDevicePoweroff.Location = new System.Drawing.Point(205, 329);
            this.buttonDevicePoweroff.Name = "buttonDevicePoweroff";
            this.buttonDevicePoweroff.Size = new System.Drawing.Size(114, 43);
            this.buttonDevicePoweroff.TabIndex = 8;
            this.buttonDevicePoweroff.Text = "Device\r\nPower off";
            this.buttonDevicePoweroff.UseVisualStyleBackColor = false;
            this.buttonDevicePoweroff.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnDisconnectSensor
            // 
            this.btnDisconnectSensor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisconnectSensor.Location = new System.Drawing.Point(392, 334);
            this.btnDisconnectSensor.Name = "btnDisconnectSensor";
            this.btnDisconnectSensor.Size = new System.Drawing.Size(114, 32);
            this.btnDisconnectSensor.TabIndex = 7;
            this.btnDisconnectSensor.Text = "Disconnect";
            this.btnDisconnectSensor.UseVisualStyleBackColor = true;
            this.btnDisconnectSensor.Click += new System.EventHandler(this.BtnDisconnectSensorClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtCustomName);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(506, 44);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Sensor Settings";
            // 
            // txtCustomName
            // 
            this.txtCustomName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCustomName.Location = new System.Drawing.Point(86, 16);
            this.txtCustomName.Name = "txtCustomName";
            this.txtCustomName.Size = new System.Drawing.Size(417, 20);
            this.txtCustomName.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(5);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(5);
            this.label1.Size = new System.Drawing.Size(83, 23);
            this.label1.TabIndex = 7;
            this.label1.Text = "Custom Name";
            // 
            // cmdRequest
            // 
            this.cmdRequest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdRequest.Location = new System.Drawing.Point(6, 334);
            this.cmdRequest.Name = "cmdRequest";
            this.cmdRequest.Size = new System.Drawing.Size(105, 32);
            this.cmdRequest.TabIndex = 1;
            this.cmdRequest.Text = "Refresh";
            this.cmdRequest.UseVisualStyleBackColor = true;
            this.cmdRequest.Click += new System.EventHandler(this.CmdRequestClick);
            // 
            // tabTimesettings
            // 
            this.tabTimesettings.Controls.Add(this.groupBox1);
            this.tabTimesettings.Location = new System.Drawing.Point(4, 22);
            this.tabTimesettings.Name = "tabTimesettings";
            this.tabTimesettings.Size = new System.Drawing.Size(512, 378);
            this.tabTimesettings.TabIndex = 2;
            this.tabTimesettings.Text = "Device Clock Setup";
            this.tabTimesettings.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonPCUTCsend);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.textBoxPCUTCTime);
            this.groupBox1.Controls.Add(this.buttonUTCsend);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.textBoxUTCdatetime);
            this.groupBox1.Controls.Add(this.dtpManualTime);
            this.groupBox1.Controls.Add(this.dtpManualDate);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.btnTransmitPcTime);
            this.groupBox1.Controls.Add(this.btnSetManualTime);
            this.groupBox1.Controls.Add(this.txtSmartDiTime);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtSystemTime);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblSensorTime);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(512, 378);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Time Settings (updates every 5 Seconds)";
            // 
            // buttonPCUTCsend
            // 
            this.buttonPCUTCsend.Location = new System.Drawing.Point(317, 131);
            this.buttonPCUTCsend.Name = "buttonPCUTCsend";
            this.buttonPCUTCsend.Size = new System.Drawing.Size(153, 23);
            this.buttonPCUTCsend.TabIndex = 16;
            this.buttonPCUTCsend.Text = "Transmit PC UTC Time";
            this.buttonPCUTCsend.UseVisualStyleBackColor = true;
            this.buttonPCUTCsend.Click += new System.EventHandler(this.buttonbuttonPCUTCsend_Click_1);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(28, 137);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "Current UTC (PC)";
            // 
            // textBoxPCUTCTime
            // 
            this.textBoxPCUTCTime.Location = new System.Drawing.Point(121, 134);
            this.textBoxPCUTCTime.Name = "textBoxPCUTCTime";
            this.textBoxPCUTCTime.Size = new System.Drawing.Size(190, 20);
            this.textBoxPCUTCTime.TabIndex = 14;
            this.textBoxPCUTCTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonUTCsend
            // 
            this.buttonUTCsend.Location = new System.Drawing.Point(317, 174);
            this.buttonUTCsend.Name = "buttonUTCsend";
            this.buttonUTCsend.Size = new System.Drawing.Size(153, 23);
            this.buttonUTCsend.TabIndex = 13;
            this.buttonUTCsend.Text = "Transmit UTC Time";
            this.buttonUTCsend.UseVisualStyleBackColor = true;
            this.buttonUTCsend.Click += new System.EventHandler(this.buttonUTCsend_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(28, 179);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(97, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "Current UTC (GPS)";
            // 
            // textBoxUTCdatetime
            // 
            this.textBoxUTCdatetime.Location = new System.Drawing.Point(121, 176);
            this.textBoxUTCdatetime.Name = "textBoxUTCdatetime";
            this.textBoxUTCdatetime.Size = new System.Drawing.Size(190, 20);
            this.textBoxUTCdatetime.TabIndex = 11;
            this.textBoxUTCdatetime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // dtpManualTime
            // 
            this.dtpManualTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpManualTime.Location = new System.Drawing.Point(229, 65);
            this.dtpManualTime.Name = "dtpManualTime";
            this.dtpManualTime.ShowUpDown = true;
            this.dtpManualTime.Size = new System.Drawing.Size(82, 20);
            this.dtpManualTime.TabIndex = 10;
            // 
            // dtpManualDate
            // 
            this.dtpManualDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpManualDate.Location = new System.Drawing.Point(121, 65);
            this.dtpManualDate.Name = "dtpManualDate";
            this.dtpManualDate.Size = new System.Drawing.Size(102, 20);
            this.dtpManualDate.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(28, 219);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(384, 32);
            this.label7.TabIndex = 8;
            this.label7.Text = "NOTE: Setting the real time clock will cause the sensor\r\nto restart.";
            // 
            // btnTransmitPcTime
            // 
            this.btnTransmitPcTime.Location = new System.Drawing.Point(317, 102);
            this.btnTransmitPcTime.Name = "btnTransmitPcTime";
            this.btnTransmitPcTime.Size = new System.Drawing.Size(153, 23);
            this.btnTransmitPcTime.TabIndex = 7;
            this.btnTransmitPcTime.Text = "Transmit PC Time";
            this.btnTransmitPcTime.UseVisualStyleBackColor = true;
            this.btnTransmitPcTime.Click += new System.EventHandler(this.BtnTransmitPcTimeClick);
            // 
            // btnSetManualTime
            // 
            this.btnSetManualTime.Location = new System.Drawing.Point(317, 63);
            this.btnSetManualTime.Name = "btnSetManualTime";
            this.btnSetManualTime.Size = new System.Drawing.Size(153, 23);
            this.btnSetManualTime.TabIndex = 7;
            this.btnSetManualTime.Text = "Set Manual Time";
            this.btnSetManualTime.UseVisualStyleBackColor = true;
            this.btnSetManualTime.Click += new System.EventHandler(this.BtnSetManualTimeClick);
            // 
            // txtSmartDiTime
            // 
            this.txtSmartDiTime.Location = new System.Drawing.Point(121, 30);
            this.txtSmartDiTime.Name = "txtSmartDiTime";
            this.txtSmartDiTime.Size = new System.Drawing.Size(190, 20);
            this.txtSmartDiTime.TabIndex = 6;
            this.txtSmartDiTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(28, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Current PC-Time";
            // 
            // txtSystemTime
            // 
            this.txtSystemTime.Location = new System.Drawing.Point(121, 104);
            this.txtSystemTime.Name = "txtSystemTime";
            this.txtSystemTime.Size = new System.Drawing.Size(190, 20);
            this.txtSystemTime.TabIndex = 4;
            this.txtSystemTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(28, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Set Manual Time";
            // 
            // lblSensorTime
            // 
            this.lblSensorTime.AutoSize = true;
            this.lblSensorTime.Location = new System.Drawing.Point(28, 33);
            this.lblSensorTime.Name = "lblSensorTime";
            this.lblSensorTime.Size = new System.Drawing.Size(66, 13);
            this.lblSensorTime.TabIndex = 0;
            this.lblSensorTime.Text = "Sensor Time";
            // 
            // tabAlarmSettings
            // 
            this.tabAlarmSettings.Controls.Add(this.textBoxPTInewPort);
            this.tabAlarmSettings.Controls.Add(this.textBoxPTInewNumberOfIntervals);
            this.tabAlarmSettings.Controls.Add(this.textBoxPTInewDuration);
            this.tabAlarmSettings.Controls.Add(this.textBoxPTInewOnTime);
            this.tabAlarmSettings.Controls.Add(this.textBoxPTInewTime);
            this.tabAlarmSettings.Controls.Add(this.textBoxPTInewDate);
            this.tabAlarmSettings.Controls.Add(this.buttonPTIset);
            this.tabAlarmSettings.Controls.Add(this.buttonATIset);
            this.tabAlarmSettings.Controls.Add(this.checkBoxATInewAction);
            this.tabAlarmSettings.Controls.Add(this.textBoxATInewPort);
            this.tabAlarmSettings.Controls.Add(this.textBoxATInewmSeconds);
            this.tabAlarmSettings.Controls.Add(this.textBoxATInewSeconds);
            this.tabAlarmSettings.Controls.Add(this.textBoxPTIAction);
            this.tabAlarmSettings.Controls.Add(this.checkBoxPTInewAction);
            this.tabAlarmSettings.Controls.Add(this.textBoxPTIPort);
            this.tabAlarmSettings.Controls.Add(this.textBoxPTINumberOfIntervals);
            this.tabAlarmSettings.Controls.Add(this.textBoxPTIDuration);
            this.tabAlarmSettings.Controls.Add(this.textBoxPTIonTime);
            this.tabAlarmSettings.Controls.Add(this.textBoxPTITime);
            this.tabAlarmSettings.Controls.Add(this.textBoxPTIDate);
            this.tabAlarmSettings.Controls.Add(this.label9);
            this.tabAlarmSettings.Controls.Add(this.label8);
            this.tabAlarmSettings.Controls.Add(this.checkBoxATIAction);
            this.tabAlarmSettings.Controls.Add(this.textBoxATIPort);
            this.tabAlarmSettings.Controls.Add(this.textBoxATImSeconds);
            this.tabAlarmSettings.Controls.Add(this.textBoxATISeconds);
            this.tabAlarmSettings.Location = new System.Drawing.Point(4, 22);
            this.tabAlarmSettings.Name = "tabAlarmSettings";
            this.tabAlarmSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabAlarmSettings.Size = new System.Drawing.Size(512, 378);
            this.tabAlarmSettings.TabIndex = 4;
            this.tabAlarmSettings.Text = "Timer Settings";
            this.tabAlarmSettings.UseVisualStyleBackColor = true;
            // 
            // textBoxPTInewPort
            // 
            this.textBoxPTInewPort.Enabled = false;
            this.textBoxPTInewPort.Location = new System.Drawing.Point(292, 128);
            this.textBoxPTInewPort.Name = "textBoxPTInewPort";
            this.textBoxPTInewPort.Size = new System.Drawing.Size(100, 20);
            this.textBoxPTInewPort.TabIndex = 25;
            // 
            // textBoxPTInewNumberOfIntervals
            // 
            this.textBoxPTInewNumberOfIntervals.Enabled = false;
            this.textBoxPTInewNumberOfIntervals.Location = new System.Drawing.Point(292, 100);
            this.textBoxPTInewNumberOfIntervals.Name = "textBoxPTInewNumberOfIntervals";
            this.textBoxPTInewNumberOfIntervals.Size = new System.Drawing.Size(100, 20);
            this.textBoxPTInewNumberOfIntervals.TabIndex = 24;
            // 
            // textBoxPTInewDuration
            // 
            this.textBoxPTInewDuration.Enabled = false;
            this.textBoxPTInewDuration.Location = new System.Drawing.Point(292, 74);
            this.textBoxPTInewDuration.Name = "textBoxPTInewDuration";
            this.textBoxPTInewDuration.Size = new System.Drawing.Size(100, 20);
            this.textBoxPTInewDuration.TabIndex = 22;
            // 
            // textBoxPTInewOnTime
            // 
            this.textBoxPTInewOnTime.Enabled = false;
            this.textBoxPTInewOnTime.Location = new System.Drawing.Point(398, 74);
            this.textBoxPTInewOnTime.Name = "textBoxPTInewOnTime";
            this.textBoxPTInewOnTime.Size = new System.Drawing.Size(100, 20);
            this.textBoxPTInewOnTime.TabIndex = 23;
            // 
            // textBoxPTInewTime
            // 
            this.textBoxPTInewTime.Enabled = false;
            this.textBoxPTInewTime.Location = new System.Drawing.Point(398, 48);
            this.textBoxPTInewTime.Name = "textBoxPTInewTime";
            this.textBoxPTInewTime.Size = new System.Drawing.Size(100, 20);
            this.textBoxPTInewTime.TabIndex = 21;
            // 
            // textBoxPTInewDate
            // 
            this.textBoxPTInewDate.Enabled = false;
            this.textBoxPTInewDate.Location = new System.Drawing.Point(292, 48);
            this.textBoxPTInewDate.Name = "textBoxPTInewDate";
            this.textBoxPTInewDate.Size = new System.Drawing.Size(100, 20);
            this.textBoxPTInewDate.TabIndex = 20;
            // 
            // buttonPTIset
            // 
            this.buttonPTIset.Enabled = false;
            this.buttonPTIset.Location = new System.Drawing.Point(349, 180);
            this.buttonPTIset.Name = "buttonPTIset";
            this.buttonPTIset.Size = new System.Drawing.Size(149, 39);
            this.buttonPTIset.TabIndex = 27;
            this.buttonPTIset.Text = "Set new \r\npower timer parameters";
            this.buttonPTIset.UseVisualStyleBackColor = true;
            this.buttonPTIset.Click += new System.EventHandler(this.buttonPTIset_Click);
            // 
            // buttonATIset
            // 
            this.buttonATIset.Enabled = false;
            this.buttonATIset.Location = new System.Drawing.Point(346, 301);
            this.buttonATIset.Name = "buttonATIset";
            this.buttonATIset.Size = new System.Drawing.Size(149, 39);
            this.buttonATIset.TabIndex = 32;
            this.buttonATIset.Text = "Set new \r\nalarm interval";
            this.buttonATIset.UseVisualStyleBackColor = true;
            this.buttonATIset.Click += new System.EventHandler(this.buttonATIset_Click);
            // 
            // checkBoxATInewAction
            // 
            this.checkBoxATInewAction.AutoSize = true;
            this.checkBoxATInewAction.Enabled = false;
            this.checkBoxATInewAction.Location = new System.Drawing.Point(453, 277);
            this.checkBoxATInewAction.Name = "checkBoxATInewAction";
            this.checkBoxATInewAction.Size = new System.Drawing.Size(42, 17);
            this.checkBoxATInewAction.TabIndex = 31;
            this.checkBoxATInewAction.Text = "ON";
            this.checkBoxATInewAction.UseVisualStyleBackColor = true;
            this.checkBoxATInewAction.CheckedChanged += new System.EventHandler(this.checkBoxATInewAction_CheckedChanged);
            // 
            // textBoxATInewPort
            // 
            this.textBoxATInewPort.Enabled = false;
            this.textBoxATInewPort.Location = new System.Drawing.Point(346, 275);
            this.textBoxATInewPort.Name = "textBoxATInewPort";
            this.textBoxATInewPort.Size = new System.Drawing.Size(100, 20);
            this.textBoxATInewPort.TabIndex = 30;
            // 
            // textBoxATInewmSeconds
            // 
            this.textBoxATInewmSeconds.Enabled = false;
            this.textBoxATInewmSeconds.Location = new System.Drawing.Point(132, 274);
            this.textBoxATInewmSeconds.Name = "textBoxATInewmSeconds";
            this.textBoxATInewmSeconds.Size = new System.Drawing.Size(100, 20);
            this.textBoxATInewmSeconds.TabIndex = 29;
            // 
            // textBoxATInewSeconds
            // 
            this.textBoxATInewSeconds.Enabled = false;
            this.textBoxATInewSeconds.Location = new System.Drawing.Point(25, 275);
            this.textBoxATInewSeconds.Name = "textBoxATInewSeconds";
            this.textBoxATInewSeconds.Size = new System.Drawing.Size(100, 20);
            this.textBoxATInewSeconds.TabIndex = 28;
            // 
            // textBoxPTIAction
            // 
            this.textBoxPTIAction.Enabled = false;
            this.textBoxPTIAction.Location = new System.Drawing.Point(197, 128);
            this.textBoxPTIAction.Name = "textBoxPTIAction";
            this.textBoxPTIAction.Size = new System.Drawing.Size(38, 20);
            this.textBoxPTIAction.TabIndex = 13;
            // 
            // checkBoxPTInewAction
            // 
            this.checkBoxPTInewAction.AutoSize = true;
            this.checkBoxPTInewAction.Enabled = false;
            this.checkBoxPTInewAction.Location = new System.Drawing.Point(456, 131);
            this.checkBoxPTInewAction.Name = "checkBoxPTInewAction";
            this.checkBoxPTInewAction.Size = new System.Drawing.Size(42, 17);
            this.checkBoxPTInewAction.TabIndex = 26;
            this.checkBoxPTInewAction.Text = "ON";
            this.checkBoxPTInewAction.UseVisualStyleBackColor = true;
            // 
            // textBoxPTIPort
            // 
            this.textBoxPTIPort.Enabled = false;
            this.textBoxPTIPort.Location = new System.Drawing.Point(28, 128);
            this.textBoxPTIPort.Name = "textBoxPTIPort";
            this.textBoxPTIPort.Size = new System.Drawing.Size(100, 20);
            this.textBoxPTIPort.TabIndex = 11;
            // 
            // textBoxPTINumberOfIntervals
            // 
            this.textBoxPTINumberOfIntervals.Enabled = false;
            this.textBoxPTINumberOfIntervals.Location = new System.Drawing.Point(28, 101);
            this.textBoxPTINumberOfIntervals.Name = "textBoxPTINumberOfIntervals";
            this.textBoxPTINumberOfIntervals.Size = new System.Drawing.Size(100, 20);
            this.textBoxPTINumberOfIntervals.TabIndex = 10;
            // 
            // textBoxPTIDuration
            // 
            this.textBoxPTIDuration.Enabled = false;
            this.textBoxPTIDuration.Location = new System.Drawing.Point(28, 75);
            this.textBoxPTIDuration.Name = "textBoxPTIDuration";
            this.textBoxPTIDuration.Size = new System.Drawing.Size(100, 20);
            this.textBoxPTIDuration.TabIndex = 9;
            // 
            // textBoxPTIonTime
            // 
            this.textBoxPTIonTime.Enabled = false;
            this.textBoxPTIonTime.Location = new System.Drawing.Point(134, 74);
            this.textBoxPTIonTime.Name = "textBoxPTIonTime";
            this.textBoxPTIonTime.Size = new System.Drawing.Size(100, 20);
            this.textBoxPTIonTime.TabIndex = 8;
            // 
            // textBoxPTITime
            // 
            this.textBoxPTITime.Enabled = false;
            this.textBoxPTITime.Location = new System.Drawing.Point(135, 48);
            this.textBoxPTITime.Name = "textBoxPTITime";
            this.textBoxPTITime.Size = new System.Drawing.Size(100, 20);
            this.textBoxPTITime.TabIndex = 7;
            // 
            // textBoxPTIDate
            // 
            this.textBoxPTIDate.Enabled = false;
            this.textBoxPTIDate.Location = new System.Drawing.Point(28, 49);
            this.textBoxPTIDate.Name = "textBoxPTIDate";
            this.textBoxPTIDate.Size = new System.Drawing.Size(100, 20);
            this.textBoxPTIDate.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(25, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(62, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Power timer";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(25, 230);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Alarm timer";
            // 
            // checkBoxATIAction
            // 
            this.checkBoxATIAction.AutoSize = true;
            this.checkBoxATIAction.Enabled = false;
            this.checkBoxATIAction.Location = new System.Drawing.Point(453, 251);
            this.checkBoxATIAction.Name = "checkBoxATIAction";
            this.checkBoxATIAction.Size = new System.Drawing.Size(42, 17);
            this.checkBoxATIAction.TabIndex = 3;
            this.checkBoxATIAction.Text = "ON";
            this.checkBoxATIAction.UseVisualStyleBackColor = true;
            // 
            // textBoxATIPort
            // 
            this.textBoxATIPort.Enabled = false;
            this.textBoxATIPort.Location = new System.Drawing.Point(346, 249);
            this.textBoxATIPort.Name = "textBoxATIPort";
            this.textBoxATIPort.Size = new System.Drawing.Size(100, 20);
            this.textBoxATIPort.TabIndex = 2;
            // 
            // textBoxATImSeconds
            // 
            this.textBoxATImSeconds.Enabled = false;
            this.textBoxATImSeconds.Location = new System.Drawing.Point(132, 248);
            this.textBoxATImSeconds.Name = "textBoxATImSeconds";
            this.textBoxATImSeconds.Size = new System.Drawing.Size(100, 20);
            this.textBoxATImSeconds.TabIndex = 1;
            // 
            // textBoxATISeconds
            // 
            this.textBoxATISeconds.Enabled = false;
            this.textBoxATISeconds.Location = new System.Drawing.Point(25, 249);
            this.textBoxATISeconds.Name = "textBoxATISeconds";
            this.textBoxATISeconds.Size = new System.Drawing.Size(100, 20);
            this.textBoxATISeconds.TabIndex = 0;
            // 
            // tabDeviceServiceState
            // 
            this.tabDeviceServiceState.Controls.Add(this.buttonEditConfigurationsList);
            this.tabDeviceServiceState.Controls.Add(this.buttonEditDescription);
            this.tabDeviceServiceState.Controls.Add(this.label15);
            this.tabDeviceServiceState.Controls.Add(this.textBoxLDN);
            this.tabDeviceServiceState.Controls.Add(this.label14);
            this.tabDeviceServiceState.Controls.Add(this.textBoxNewConfigFilename);
            this.tabDeviceServiceState.Controls.Add(this.label13);
            this.tabDeviceServiceState.Controls.Add(this.comboBoxNewConfig);
            this.tabDeviceServiceState.Controls.Add(this.buttonSetNewConfig);
            this.tabDeviceServiceState.Controls.Add(this.textBoxConfig);
            this.tabDeviceServiceState.Controls.Add(this.label12);
            this.tabDeviceServiceState.Controls.Add(this.label6);
            this.tabDeviceServiceState.Controls.Add(this.textBoxCurrentState);
            this.tabDeviceServiceState.Controls.Add(this.comboBoxNewState);
            this.tabDeviceServiceState.Controls.Add(this.label5);
            this.tabDeviceServiceState.Controls.Add(this.label2);
            this.tabDeviceServiceState.Controls.Add(this.buttonSetNewState);
            this.tabDeviceServiceState.Controls.Add(this.textBoxValidityTime);
            this.tabDeviceServiceState.Controls.Add(this.textBoxValidityDate);
            this.tabDeviceServiceState.Location = new System.Drawing.Point(4, 22);
            this.tabDeviceServiceState.Name = "tabDeviceServiceState";
            this.tabDeviceServiceState.Size = new System.Drawing.Size(512, 378);
            this.tabDeviceServiceState.TabIndex = 5;
            this.tabDeviceServiceState.Text = "Device Service State";
            this.tabDeviceServiceState.UseVisualStyleBackColor = true;
            // 
            // buttonEditConfigurationsList
            // 
            this.buttonEditConfigurationsList.Enabled = false;
            this.buttonEditConfigurationsList.Location = new System.Drawing.Point(222, 256);
            this.buttonEditConfigurationsList.Name = "buttonEditConfigurationsList";
            this.buttonEditConfigurationsList.Size = new System.Drawing.Size(131, 23);
            this.buttonEditConfigurationsList.TabIndex = 17;
            this.buttonEditConfigurationsList.Text = "Edit configurations list";
            this.buttonEditConfigurationsList.UseVisualStyleBackColor = true;
            this.buttonEditConfigurationsList.Click += new System.EventHandler(this.buttonEditConfigurationsList_Click);
            // 
            // buttonEditDescription
            // 
            this.buttonEditDescription.Enabled = false;
            this.buttonEditDescription.Location = new System.Drawing.Point(359, 256);
            this.buttonEditDescription.Name = "buttonEditDescription";
            this.buttonEditDescription.Size = new System.Drawing.Size(104, 23);
            this.buttonEditDescription.TabIndex = 18;
            this.buttonEditDescription.Text = "Edit description";
            this.buttonEditDescription.UseVisualStyleBackColor = true;
            this.buttonEditDescription.Click += new System.EventHandler(this.buttonEditDescription_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(60, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 13);
            this.label15.TabIndex = 16;
            this.label15.Text = "LDN";
            // 
            // textBoxLDN
            // 
            this.textBoxLDN.Location = new System.Drawing.Point(95, 15);
            this.textBoxLDN.Name = "textBoxLDN";
            this.textBoxLDN.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.textBoxLDN.Size = new System.Drawing.Size(32, 20);
            this.textBoxLDN.TabIndex = 1;
            this.textBoxLDN.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxLDN_KeyUp);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(60, 282);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(146, 13);
            this.label14.TabIndex = 14;
            this.label14.Text = "Sensor configuration filename";
            // 
            // textBoxNewConfigFilename
            // 
            this.textBoxNewConfigFilename.Location = new System.Drawing.Point(63, 298);
            this.textBoxNewConfigFilename.Name = "textBoxNewConfigFilename";
            this.textBoxNewConfigFilename.Size = new System.Drawing.Size(400, 20);
            this.textBoxNewConfigFilename.TabIndex = 12;
            this.textBoxNewConfigFilename.TextChanged += new System.EventHandler(this.textBoxNewConfigFilename_TextChanged);
            this.textBoxNewConfigFilename.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxNewConfig_KeyUp);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(60, 213);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(109, 13);
            this.label13.TabIndex = 12;
            this.label13.Text = "Sensor configurations";
            // 
            // comboBoxNewConfig
            // 
            this.comboBoxNewConfig.FormattingEnabled = true;
            this.comboBoxNewConfig.Location = new System.Drawing.Point(63, 229);
            this.comboBoxNewConfig.Name = "comboBoxNewConfig";
            this.comboBoxNewConfig.Size = new System.Drawing.Size(400, 21);
            this.comboBoxNewConfig.TabIndex = 11;
            this.comboBoxNewConfig.SelectedIndexChanged += new System.EventHandler(this.comboBoxNewConfig_SelectedIndexChanged);
            this.comboBoxNewConfig.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxNewConfig_KeyUp);
            // 
            // buttonSetNewConfig
            // 
            this.buttonSetNewConfig.Enabled = false;
            this.buttonSetNewConfig.Location = new System.Drawing.Point(332, 328);
            this.buttonSetNewConfig.Name = "buttonSetNewConfig";
            this.buttonSetNewConfig.Size = new System.Drawing.Size(131, 23);
            this.buttonSetNewConfig.TabIndex = 13;
            this.buttonSetNewConfig.Text = "Set new configuration";
            this.buttonSetNewConfig.UseVisualStyleBackColor = true;
            this.buttonSetNewConfig.Click += new System.EventHandler(this.buttonSetNewConfig_Click);
            // 
            // textBoxConfig
            // 
            this.textBoxConfig.Location = new System.Drawing.Point(63, 190);
            this.textBoxConfig.Name = "textBoxConfig";
            this.textBoxConfig.Size = new System.Drawing.Size(400, 20);
            this.textBoxConfig.TabIndex = 9;
            this.textBoxConfig.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(60, 174);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(141, 13);
            this.label12.TabIndex = 8;
            this.label12.Text = "Current Sensor configuration";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(60, 120);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "New Sensor state";
            // 
            // textBoxCurrentState
            // 
            this.textBoxCurrentState.Location = new System.Drawing.Point(169, 50);
            this.textBoxCurrentState.Name = "textBoxCurrentState";
            this.textBoxCurrentState.Size = new System.Drawing.Size(294, 20);
            this.textBoxCurrentState.TabIndex = 6;
            this.textBoxCurrentState.TabStop = false;
            // 
            // comboBoxNewState
            // 
            this.comboBoxNewState.Enabled = false;
            this.comboBoxNewState.FormattingEnabled = true;
            this.comboBoxNewState.Location = new System.Drawing.Point(63, 136);
            this.comboBoxNewState.Name = "comboBoxNewState";
            this.comboBoxNewState.Size = new System.Drawing.Size(290, 21);
            this.comboBoxNewState.TabIndex = 5;
            this.comboBoxNewState.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBoxNewState.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxNewState_KeyUp);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(60, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(103, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Current Sensor state";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(60, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Valid since";
            // 
            // buttonSetNewState
            // 
            this.buttonSetNewState.Enabled = false;
            this.buttonSetNewState.Location = new System.Drawing.Point(359, 134);
            this.buttonSetNewState.Name = "buttonSetNewState";
            this.buttonSetNewState.Size = new System.Drawing.Size(104, 23);
            this.buttonSetNewState.TabIndex = 6;
            this.buttonSetNewState.Text = "Set new state";
            this.buttonSetNewState.UseVisualStyleBackColor = true;
            this.buttonSetNewState.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBoxValidityTime
            // 
            this.textBoxValidityTime.Location = new System.Drawing.Point(332, 91);
            this.textBoxValidityTime.Name = "textBoxValidityTime";
            this.textBoxValidityTime.Size = new System.Drawing.Size(131, 20);
            this.textBoxValidityTime.TabIndex = 1;
            this.textBoxValidityTime.TabStop = false;
            this.textBoxValidityTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxValidityDate
            // 
            this.textBoxValidityDate.Location = new System.Drawing.Point(169, 94);
            this.textBoxValidityDate.Name = "textBoxValidityDate";
            this.textBoxValidityDate.Size = new System.Drawing.Size(131, 20);
            this.textBoxValidityDate.TabIndex = 0;
            this.textBoxValidityDate.TabStop = false;
            this.textBoxValidityDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lstDatafields);
            this.tabPage2.Controls.Add(this.trvSensorDatafields);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(512, 378);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Datafields";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lstDatafields
            // 
            this.lstDatafields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDatafields.FullRowSelect = true;
            this.lstDatafields.Location = new System.Drawing.Point(151, 3);
            this.lstDatafields.MultiSelect = false;
            this.lstDatafields.Name = "lstDatafields";
            this.lstDatafields.Size = new System.Drawing.Size(358, 372);
            this.lstDatafields.TabIndex = 1;
            this.lstDatafields.UseCompatibleStateImageBehavior = false;
            this.lstDatafields.View = System.Windows.Forms.View.Details;
            this.lstDatafields.DoubleClick += new System.EventHandler(this.LstDatafieldsDoubleClick);
            // 
            // trvSensorDatafields
            // 
            this.trvSensorDatafields.Dock = System.Windows.Forms.DockStyle.Left;
            this.trvSensorDatafields.Location = new System.Drawing.Point(3, 3);
            this.trvSensorDatafields.Name = "trvSensorDatafields";
            this.trvSensorDatafields.Size = new System.Drawing.Size(148, 372);
            this.trvSensorDatafields.TabIndex = 0;
            this.trvSensorDatafields.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TrvSensorDatafieldsNodeMouseClick);
            // 
            // trvSensorBasic
            // 
            this.trvSensorBasic.Dock = System.Windows.Forms.DockStyle.Left;
            this.trvSensorBasic.Location = new System.Drawing.Point(0, 0);
            this.trvSensorBasic.Name = "trvSensorBasic";
            this.trvSensorBasic.Size = new System.Drawing.Size(188, 473);
            this.trvSensorBasic.TabIndex = 4;
            this.trvSensorBasic.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TrvSensorBasicNodeMouseClick);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(473, 429);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(108, 32);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // FrmSensorConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 473);
            this.Controls.Add(this.grpSensorSettings);
            this.Controls.Add(this.trvSensorBasic);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cmdOk);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(450, 200);
            this.Name = "FrmSensorConfig";
            this.Text = "Configure Sensors";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSensorConfigFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSensorConfigFormClosed);
            this.Load += new System.EventHandler(this.FrmSensorConfigLoad);
            this.grpSensorSettings.ResumeLayout(false);
            this.tabConfig.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabTimesettings.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabAlarmSettings.ResumeLayout(false);
            this.tabAlarmSettings.PerformLayout();
            this.tabDeviceServiceState.ResumeLayout(false);
            this.tabDeviceServiceState.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabConfig;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView lstDatafields;
        private System.Windows.Forms.TreeView trvSensorDatafields;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdRequest;
        private System.Windows.Forms.TextBox txtSensorInfo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtCustomName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TabPage tabTimesettings;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dtpManualTime;
        private System.Windows.Forms.DateTimePicker dtpManualDate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnTransmitPcTime;
        private System.Windows.Forms.Button btnSetManualTime;
        private System.Windows.Forms.TextBox txtSmartDiTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtSystemTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblSensorTime;
        private System.Windows.Forms.TreeView trvSensorBasic;
        private System.Windows.Forms.GroupBox grpSensorSettings;
        private System.Windows.Forms.Button btnDisconnectSensor;
        private System.Windows.Forms.TabPage tabAlarmSettings;
        private System.Windows.Forms.TabPage tabDeviceServiceState;
        private System.Windows.Forms.ComboBox comboBoxNewState;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonSetNewState;
        private System.Windows.Forms.TextBox textBoxValidityTime;
        private System.Windows.Forms.TextBox textBoxValidityDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxCurrentState;
        private System.Windows.Forms.Button buttonDevicePoweroff;
        private System.Windows.Forms.TextBox textBoxATISeconds;
        private System.Windows.Forms.TextBox textBoxATImSeconds;
        private System.Windows.Forms.TextBox textBoxATIPort;
        private System.Windows.Forms.CheckBox checkBoxATIAction;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxPTIonTime;
        private System.Windows.Forms.TextBox textBoxPTITime;
        private System.Windows.Forms.TextBox textBoxPTIDate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBoxPTInewAction;
        private System.Windows.Forms.TextBox textBoxPTIPort;
        private System.Windows.Forms.TextBox textBoxPTINumberOfIntervals;
        private System.Windows.Forms.TextBox textBoxPTIDuration;
        private System.Windows.Forms.TextBox textBoxPTIAction;
        private System.Windows.Forms.CheckBox checkBoxATInewAction;
        private System.Windows.Forms.TextBox textBoxATInewPort;
        private System.Windows.Forms.TextBox textBoxATInewmSeconds;
        private System.Windows.Forms.TextBox textBoxATInewSeconds;
        private System.Windows.Forms.Button buttonATIset;
        private System.Windows.Forms.Button buttonPTIset;
        private System.Windows.Forms.TextBox textBoxPTInewPort;
        private System.Windows.Forms.TextBox textBoxPTInewNumberOfIntervals;
        private System.Windows.Forms.TextBox textBoxPTInewDuration;
        private System.Windows.Forms.TextBox textBoxPTInewOnTime;
        private System.Windows.Forms.TextBox textBoxPTInewTime;
        private System.Windows.Forms.TextBox textBoxPTInewDate;
        private System.Windows.Forms.Button buttonUTCsend;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxUTCdatetime;
        private System.Windows.Forms.TextBox textBoxPCUTCTime;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button buttonPCUTCsend;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboBoxNewConfig;
        private System.Windows.Forms.Button buttonSetNewConfig;
        private System.Windows.Forms.TextBox textBoxConfig;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxNewConfigFilename;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxLDN;
        private System.Windows.Forms.Button buttonEditDescription;
        private System.Windows.Forms.Button buttonEditConfigurationsList;
        private System.Windows.Forms.Button buttonExportSensorConfiguration;
        private System.Windows.Forms.Button buttonImportSensorConfiguration;
        private System.Windows.Forms.Button buttonGetConfiguration;
    }
}
