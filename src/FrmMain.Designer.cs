namespace OceanView
{
    partial class FrmMain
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
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.sensorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchSensorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureSensorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.virtualSensorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batteryManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.realtimeDataViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bufferViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notificationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.valueDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.connectionsPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertConditionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.triggeredResponsesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gpioTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userLogsSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notepadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.workspaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chooseWorkspaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveWorkspaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.workspaceToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveScreensetAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadScreensetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameScreensetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteScreensetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.devicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.winchControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.winchConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.satelliteModemStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sensorsToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.alertsToolStripMenuItem,
            this.logsToolStripMenuItem,
            this.workspaceToolStripMenuItem,
            this.devicesToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(1008, 24);
            this.mnuMain.TabIndex = 0;
            // 
            // sensorsToolStripMenuItem
            // 
            this.sensorsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchSensorsToolStripMenuItem,
            this.configureSensorsToolStripMenuItem,
            this.virtualSensorsToolStripMenuItem,
            this.batteryManagementToolStripMenuItem});
            this.sensorsToolStripMenuItem.Name = "sensorsToolStripMenuItem";
            this.sensorsToolStripMenuItem.Text = "&Sensors";
            // 
            // searchSensorsToolStripMenuItem
            // 
            this.searchSensorsToolStripMenuItem.Name = "searchSensorsToolStripMenuItem";
            this.searchSensorsToolStripMenuItem.Text = "&Search Sensors...";
            this.searchSensorsToolStripMenuItem.Click += new System.EventHandler(this.SearchSensorsToolStripMenuItemClick);
            // 
            // configureSensorsToolStripMenuItem
            // 
            this.configureSensorsToolStripMenuItem.Name = "configureSensorsToolStripMenuItem";
            this.configureSensorsToolStripMenuItem.Text = "&Configure Sensors...";
            this.configureSensorsToolStripMenuItem.Click += new System.EventHandler(this.ConfigureSensorsToolStripMenuItemClick);
            // 
            // virtualSensorsToolStripMenuItem
            // 
            this.virtualSensorsToolStripMenuItem.Name = "virtualSensorsToolStripMenuItem";
            this.virtualSensorsToolStripMenuItem.Text = "&Virtual Sensors...";
            this.virtualSensorsToolStripMenuItem.Click += new System.EventHandler(this.VirtualSensorsToolStripMenuItemClick);
            // 
            // batteryManagementToolStripMenuItem
            // 
            this.batteryManagementToolStripMenuItem.Enabled = false;
            this.batteryManagementToolStripMenuItem.Name = "batteryManagementToolStripMenuItem";
            this.batteryManagementToolStripMenuItem.Text = "&Battery Management...";
            this.batteryManagementToolStripMenuItem.Click += new System.EventHandler(this.BatteryManagementToolStripMenuItemClick);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.realtimeDataViewerToolStripMenuItem,
            this.communicationViewerToolStripMenuItem,
            this.bufferViewerToolStripMenuItem,
            this.alertLogToolStripMenuItem,
            this.notificationsToolStripMenuItem,
            this.valueDisplayToolStripMenuItem,
            this.viewToolStripSeparator,
            this.connectionsPanelToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // realtimeDataViewerToolStripMenuItem
            // 
            this.realtimeDataViewerToolStripMenuItem.Name = "realtimeDataViewerToolStripMenuItem";
            this.realtimeDataViewerToolStripMenuItem.Text = "New &Realtime Data Viewer";
            this.realtimeDataViewerToolStripMenuItem.Click += new System.EventHandler(this.RealtimeDataViewerToolStripMenuItemClick);
            // 
            // communicationViewerToolStripMenuItem
            // 
            this.communicationViewerToolStripMenuItem.Name = "communicationViewerToolStripMenuItem";
            this.communicationViewerToolStripMenuItem.Text = "&Communication Viewer";
            this.communicationViewerToolStripMenuItem.Click += new System.EventHandler(this.CommunicationViewerToolStripMenuItemClick);
            // 
            // bufferViewerToolStripMenuItem
            // 
            this.bufferViewerToolStripMenuItem.Name = "bufferViewerToolStripMenuItem";
            this.bufferViewerToolStripMenuItem.Text = "&Buffer Viewer";
            this.bufferViewerToolStripMenuItem.Click += new System.EventHandler(this.BufferViewerToolStripMenuItemClick);
            // 
            // alertLogToolStripMenuItem
            // 
            this.alertLogToolStripMenuItem.Name = "alertLogToolStripMenuItem";
            this.alertLogToolStripMenuItem.Text = "&Alert Log";
            this.alertLogToolStripMenuItem.Click += new System.EventHandler(this.AlertLogToolStripMenuItemClick);
            // 
            // notificationsToolStripMenuItem
            // 
            this.notificationsToolStripMenuItem.Name = "notificationsToolStripMenuItem";
            this.notificationsToolStripMenuItem.Text = "&Notifications";
            this.notificationsToolStripMenuItem.Click += new System.EventHandler(this.NotificationsToolStripMenuItemClick);
            // 
            // valueDisplayToolStripMenuItem
            // 
            this.valueDisplayToolStripMenuItem.Name = "valueDisplayToolStripMenuItem";
            this.valueDisplayToolStripMenuItem.Text = "&Value Display...";
            this.valueDisplayToolStripMenuItem.Click += new System.EventHandler(this.ValueDisplayToolStripMenuItemClick);
            // 
            // viewToolStripSeparator
            // 
            this.viewToolStripSeparator.Name = "viewToolStripSeparator";
            // 
            // connectionsPanelToolStripMenuItem
            // 
            this.connectionsPanelToolStripMenuItem.Checked = true;
            this.connectionsPanelToolStripMenuItem.CheckOnClick = true;
            this.connectionsPanelToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.connectionsPanelToolStripMenuItem.Name = "connectionsPanelToolStripMenuItem";
            this.connectionsPanelToolStripMenuItem.Text = "C&onnections Panel";
            this.connectionsPanelToolStripMenuItem.CheckedChanged += new System.EventHandler(this.ConnectionsPanelToolStripMenuItemCheckedChanged);
            // 
            // alertsToolStripMenuItem
            // 
            this.alertsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alertConditionsToolStripMenuItem,
            this.triggeredResponsesToolStripMenuItem,
            this.gpioTestToolStripMenuItem});
            this.alertsToolStripMenuItem.Name = "alertsToolStripMenuItem";
            this.alertsToolStripMenuItem.Text = "&Alerts";
            // 
            // alertConditionsToolStripMenuItem
            // 
            this.alertConditionsToolStripMenuItem.Name = "alertConditionsToolStripMenuItem";
            this.alertConditionsToolStripMenuItem.Text = "Alert &Conditions...";
            this.alertConditionsToolStripMenuItem.Click += new System.EventHandler(this.AlertConditionsToolStripMenuItemClick);
            // 
            // triggeredResponsesToolStripMenuItem
            // 
            this.triggeredResponsesToolStripMenuItem.Name = "triggeredResponsesToolStripMenuItem";
            this.triggeredResponsesToolStripMenuItem.Text = "&Triggered Responses...";
            this.triggeredResponsesToolStripMenuItem.Click += new System.EventHandler(this.TriggeredResponsesToolStripMenuItemClick);
            // 
            // gpioTestToolStripMenuItem
            // 
            this.gpioTestToolStripMenuItem.Name = "gpioTestToolStripMenuItem";
            this.gpioTestToolStripMenuItem.Text = "&GPIO Test...";
            this.gpioTestToolStripMenuItem.Click += new System.EventHandler(this.GpioTestToolStripMenuItemClick);
            // 
            // logsToolStripMenuItem
            // 
            this.logsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userLogsSetupToolStripMenuItem,
            this.downloadFolderToolStripMenuItem,
            this.notepadToolStripMenuItem});
            this.logsToolStripMenuItem.Name = "logsToolStripMenuItem";
            this.logsToolStripMenuItem.Text = "&Logs";
            // 
            // userLogsSetupToolStripMenuItem
            // 
            this.userLogsSetupToolStripMenuItem.Name = "userLogsSetupToolStripMenuItem";
            this.userLogsSetupToolStripMenuItem.Text = "&User Logs Setup...";
            this.userLogsSetupToolStripMenuItem.Click += new System.EventHandler(this.UserLogsSetupToolStripMenuItemClick);
            // 
            // downloadFolderToolStripMenuItem
            // 
            this.downloadFolderToolStripMenuItem.Name = "downloadFolderToolStripMenuItem";
            this.downloadFolderToolStripMenuItem.Text = "&Download Folder...";
            this.downloadFolderToolStripMenuItem.Click += new System.EventHandler(this.DownloadFolderToolStripMenuItemClick);
            // 
            // notepadToolStripMenuItem
            // 
            this.notepadToolStripMenuItem.Name = "notepadToolStripMenuItem";
            this.notepadToolStripMenuItem.Text = "&Notepad";
            this.notepadToolStripMenuItem.Click += new System.EventHandler(this.NotepadToolStripMenuItemClick);
            // 
            // workspaceToolStripMenuItem
            // 
            this.workspaceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chooseWorkspaceToolStripMenuItem,
            this.saveWorkspaceToolStripMenuItem,
            this.workspaceToolStripSeparator,
            this.saveScreensetAsToolStripMenuItem,
            this.loadScreensetToolStripMenuItem,
            this.renameScreensetToolStripMenuItem,
            this.deleteScreensetToolStripMenuItem});
            this.workspaceToolStripMenuItem.Name = "workspaceToolStripMenuItem";
            this.workspaceToolStripMenuItem.Text = "&Workspace";
            this.workspaceToolStripMenuItem.DropDownOpening += new System.EventHandler(this.WorkspaceToolStripMenuItemDropDownOpening);
            // 
            // chooseWorkspaceToolStripMenuItem
            // 
            this.chooseWorkspaceToolStripMenuItem.Name = "chooseWorkspaceToolStripMenuItem";
            this.chooseWorkspaceToolStripMenuItem.Text = "&Choose, Create or Delete Workspace...";
            this.chooseWorkspaceToolStripMenuItem.Click += new System.EventHandler(this.ChooseWorkspaceToolStripMenuItemClick);
            // 
            // saveWorkspaceToolStripMenuItem
            // 
            this.saveWorkspaceToolStripMenuItem.Name = "saveWorkspaceToolStripMenuItem";
            this.saveWorkspaceToolStripMenuItem.Text = "&Save Workspace Now";
            this.saveWorkspaceToolStripMenuItem.Click += new System.EventHandler(this.SaveWorkspaceToolStripMenuItemClick);
            // 
            // workspaceToolStripSeparator
            // 
            this.workspaceToolStripSeparator.Name = "workspaceToolStripSeparator";
            // 
            // saveScreensetAsToolStripMenuItem
            // 
            this.saveScreensetAsToolStripMenuItem.Name = "saveScreensetAsToolStripMenuItem";
            this.saveScreensetAsToolStripMenuItem.Text = "Save Screenset &As...";
            this.saveScreensetAsToolStripMenuItem.Click += new System.EventHandler(this.SaveScreensetAsToolStripMenuItemClick);
            // 
            // loadScreensetToolStripMenuItem
            // 
            this.loadScreensetToolStripMenuItem.Name = "loadScreensetToolStripMenuItem";
            this.loadScreensetToolStripMenuItem.Text = "&Load Screenset";
            this.loadScreensetToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.LoadScreensetToolStripMenuItemDropDownItemClicked);
            // 
            // renameScreensetToolStripMenuItem
            // 
            this.renameScreensetToolStripMenuItem.Name = "renameScreensetToolStripMenuItem";
            this.renameScreensetToolStripMenuItem.Text = "&Rename Screenset";
            this.renameScreensetToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.RenameScreensetToolStripMenuItemDropDownItemClicked);
            // 
            // deleteScreensetToolStripMenuItem
            // 
            this.deleteScreensetToolStripMenuItem.Name = "deleteScreensetToolStripMenuItem";
            this.deleteScreensetToolStripMenuItem.Text = "&Delete Screenset";
            this.deleteScreensetToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DeleteScreensetToolStripMenuItemDropDownItemClicked);
            // 
            // devicesToolStripMenuItem
            // 
            this.devicesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.winchControlToolStripMenuItem,
            this.winchConfigurationToolStripMenuItem,
            this.satelliteModemStatusToolStripMenuItem});
            this.devicesToolStripMenuItem.Name = "devicesToolStripMenuItem";
            this.devicesToolStripMenuItem.Text = "&Devices";
            // 
            // winchControlToolStripMenuItem
            // 
            this.winchControlToolStripMenuItem.Enabled = false;
            this.winchControlToolStripMenuItem.Name = "winchControlToolStripMenuItem";
            this.winchControlToolStripMenuItem.Text = "&Winch Control...";
            this.winchControlToolStripMenuItem.Click += new System.EventHandler(this.WinchControlToolStripMenuItemClick);
            // 
            // winchConfigurationToolStripMenuItem
            // 
            this.winchConfigurationToolStripMenuItem.Name = "winchConfigurationToolStripMenuItem";
            this.winchConfigurationToolStripMenuItem.Text = "Winch &Configuration...";
            this.winchConfigurationToolStripMenuItem.Click += new System.EventHandler(this.WinchConfigurationToolStripMenuItemClick);
            // 
            // satelliteModemStatusToolStripMenuItem
            // 
            this.satelliteModemStatusToolStripMenuItem.Name = "satelliteModemStatusToolStripMenuItem";
            this.satelliteModemStatusToolStripMenuItem.Text = "&Satellite Modem Status...";
            this.satelliteModemStatusToolStripMenuItem.Click += new System.EventHandler(this.SatelliteModemStatusToolStripMenuItemClick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "OceanView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainFormClosing);
            this.Load += new System.EventHandler(this.FrmMainLoad);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem sensorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchSensorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureSensorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem virtualSensorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem batteryManagementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem realtimeDataViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bufferViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alertLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notificationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem valueDisplayToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator viewToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem connectionsPanelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alertsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alertConditionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem triggeredResponsesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gpioTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userLogsSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notepadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem workspaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chooseWorkspaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveWorkspaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator workspaceToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem saveScreensetAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadScreensetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameScreensetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteScreensetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem devicesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem winchControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem winchConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem satelliteModemStatusToolStripMenuItem;
    }
}
