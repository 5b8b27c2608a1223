/*
 * Main form: at startup it takes its services from Context, gives its cross-thread menu-state
 * callbacks to the sensors and winch, adds the connections panel, then restores the last setup,
 * user log settings and winch configuration and starts the log catalogger. Layouts pass through
 * ViewSetup. CollectViewSetup captures the main window and every other open form, and ApplySetup
 * and ShowWindows bring them back; this happens on close, on workspace save and switch, and for
 * screensets. _lastScreenset records which screenset the current layout came from, so loading
 * another can offer to save changes; rename and delete keep it in step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Control.Services;
using OceanView.Dialog;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.DradaNex_Winch;
using OceanView.Model.Helpers;
using OceanView.Model.VelvaVio;
using OceanView.WpfUserControls;

namespace OceanView
{
    /// <summary>
    /// Main window: loads the last workspace, shows the connections panel and opens the program's
    /// windows from its menus. Every use of FrmLogger, FrmWpfHost or a WPF control stays in the
    /// method that opens that window, so the rest runs where WPF is missing.
    /// </summary>
    public partial class FrmMain : FormBase
    {
        /// <summary>
        /// Shared signature for both menu-state callbacks and for the BeginInvoke calls that move
        /// them onto the UI thread.
        /// </summary>
        public delegate void boolDelegate(bool state);

        /// <summary>
        /// Enables or disables the battery management menu entry; sensors call it from any thread.
        /// </summary>
        public static boolDelegate setBMSmenuEntryState_delegate;

        /// <summary>
        /// Taken from Context in FrmMainLoad; supplies the setups, the user logs config file, the
        /// screenset folder, the download folder and the current workspace path.
        /// </summary>
        private WorkspaceManagement _workspaceManagement;
        /// <summary>
        /// Taken from Context in FrmMainLoad; gets the winch menu callback, loads its config at
        /// startup and saves it whenever the configuration dialog reports a change.
        /// </summary>
        private WinchControlClass _winchControl;
        /// <summary>
        /// Built in FrmMainLoad; its visibility follows the check mark of the connections panel
        /// menu entry.
        /// </summary>
        private ConnectionsDisplay _connectionsDisplay;
        /// <summary>
        /// Starts as a default object, so CollectViewSetup works even when no setup was loaded.
        /// ApplySetup replaces it with the loaded object, and later collects write into that same
        /// object, so FrameIsVisible keeps its loaded value.
        /// </summary>
        private MainWindowSetup _mainWindowSetup = new MainWindowSetup();
        /// <summary>
        /// Screenset last loaded or saved, checked for changes before another one is loaded.
        /// </summary>
        private string _lastScreenset;

        public FrmMain()
        {
            InitializeComponent();
        }

        protected override void WndProc(ref Message m)
        {
            // A second copy of the program broadcasts WmShowme and exits.
            if (m.Msg == NativeMethods.WmShowme)
            {
                // Brings the window out of the minimized state before activating it, so it becomes
                // visible again.
                if (WindowState == FormWindowState.Minimized)
                    WindowState = FormWindowState.Normal;
                Activate();
            }
            // Every message, WmShowme included, still goes on to the base handler.
            base.WndProc(ref m);
        }

        #region Load and close

        /// <summary>
        /// Runs once when the form loads; the services are fetched first because every later step
        /// uses them.
        /// </summary>
        private void FrmMainLoad(object sender, EventArgs e)
        {
            _workspaceManagement = Context.GetService<WorkspaceManagement>();
            _winchControl = Context.GetService<WinchControlClass>();
            // Set before the workspace connects its sensors and the winch, which call them.
            setBMSmenuEntryState_delegate = SetBmsMenuEntryState;
            _winchControl.enableStateHandler = SetWinchMenuEntryState;
            // Sync requests may come from any thread; the handler moves them onto the UI thread
            // itself.
            Context.GetService<LoggerWindowManager>().WindowSync += LoggerWindowManagerOnWindowSync;
            // Without WPF (Mono) these windows cannot be created, and opening one would end the program.
            if (Screensets.WpfMissing)
                realtimeDataViewerToolStripMenuItem.Enabled = valueDisplayToolStripMenuItem.Enabled = chooseWorkspaceToolStripMenuItem.Enabled = false;

            // Docked left; its Visible flag is later driven by the connections panel menu check.
            _connectionsDisplay = new ConnectionsDisplay(Context) { Dock = DockStyle.Left };
            Controls.Add(_connectionsDisplay);
            // Docked after the menu strip, so the menu spans the whole width.
            _connectionsDisplay.BringToFront();

            CompatibilityFeatures.RunCompatibilityMeasures();
            // LoadLastSetup may return null, and ApplySetup then leaves the designer layout in
            // place.
            ApplySetup(_workspaceManagement.LoadLastSetup());
            LoadUserLogsSettings();
            _winchControl.LoadWinchConfig();
            // Start runs on a thread-pool task, so loading does not wait for the catalogger.
            new Task(Context.GetService<BackgroundLogCatalogger>().Start).Start();
        }

        private void FrmMainFormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the current layout to the workspace, then shuts down the logs writer.
            _workspaceManagement.SaveSetup(CollectViewSetup());
            Context.GetService<LogsWriter>().Shutdown();
        }

        /// <summary>
        /// A null setup (the workspace could not be loaded) leaves the window as it is.
        /// </summary>
        private void ApplySetup(ViewSetup setup)
        {
            if (setup == null)
                return;
            // The loaded MainWindowSetup is kept as the object that later collects write into.
            _mainWindowSetup = setup.MainWindowSetup;
            // Bounds are set before WindowState, so a maximized window returns to these bounds
            // when restored; CollectViewSetup saves RestoreBounds to match.
            Bounds = _mainWindowSetup.Bounds;
            WindowState = _mainWindowSetup.WindowState;
            FormBorderStyle = _mainWindowSetup.FrameIsVisible ? FormBorderStyle.Sizable : FormBorderStyle.None;
            // When this changes Checked, the CheckedChanged handler shows or hides the connections
            // panel.
            connectionsPanelToolStripMenuItem.Checked = _mainWindowSetup.ConnectionsPanelIsVisible;
            // The setup holds forms that are already built; here they are only shown.
            ShowWindows(setup.Windows);
        }

        /// <summary>
        /// Hands every other open window to the ViewSetup; Screensets keeps the kinds it saves.
        /// </summary>
        private ViewSetup CollectViewSetup()
        {
            // When the window is maximized or minimized, RestoreBounds gives its normal-state
            // rectangle. A window maximized on a 1920x1080 screen therefore saves its earlier
            // size, not the full screen.
            _mainWindowSetup.Bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            _mainWindowSetup.WindowState = WindowState;
            _mainWindowSetup.ConnectionsPanelIsVisible = connectionsPanelToolStripMenuItem.Checked;
            var setup = new ViewSetup { MainWindowSetup = _mainWindowSetup };
            // The Cast is needed because Application.OpenForms is a non-generic collection.
            setup.Windows.AddRange(Application.OpenForms.Cast<Form>().Where(form => form != this));
            return setup;
        }

        private void ShowWindows(IEnumerable<Form> windows)
        {
            foreach (var window in windows)
                window.Show();
        }

        private void CloseViewWindows()
        {
            // ToList copies the open forms first, because closing a form removes it from
            // Application.OpenForms while the loop runs.
            foreach (var form in Application.OpenForms.Cast<Form>().Where(form => form != this).ToList())
                form.Close();
        }

        private void LoadUserLogsSettings()
        {
            var settings = UserLogsWriter.LoadSettings(_workspaceManagement.GetUserLogsConfigFile());
            // When LoadSettings returns null, the writer keeps its current settings.
            if (settings != null)
                Context.GetService<UserLogsWriter>().Settings = settings;
        }

        private void LoadWorkspace(string name)
        {
            // The current layout is saved to the old workspace before its windows close and the
            // new one loads; closing first would leave no windows to save.
            _workspaceManagement.SaveSetup(CollectViewSetup());
            CloseViewWindows();
            // The notepad's notes belong to the workspace they were loaded from.
            Context.RemoveService(typeof(NoteManager));
            // The screenset name belongs to the old workspace's folder, so the next screenset load
            // skips the change check.
            _lastScreenset = null;
            ApplySetup(_workspaceManagement.LoadWorkspace(name));
            LoadUserLogsSettings();
        }

        #endregion

        #region Cross-thread menu states

        /// <summary>
        /// Off the UI thread it posts itself again with BeginInvoke and returns without waiting. On
        /// the UI thread it sets Enabled directly.
        /// </summary>
        private void SetBmsMenuEntryState(bool state)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new boolDelegate(SetBmsMenuEntryState), state);
                return;
            }
            batteryManagementToolStripMenuItem.Enabled = state;
        }

        /// <summary>
        /// Same pattern for the winch entry; the winch control and the winch configuration dialog
        /// both call it.
        /// </summary>
        private void SetWinchMenuEntryState(bool state)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new boolDelegate(SetWinchMenuEntryState), state);
                return;
            }
            winchControlToolStripMenuItem.Enabled = state;
        }

        /// <summary>
        /// Passes a viewer's X-axis range to every open viewer ('Link all Dataviewers X-Axis').
        /// </summary>
        private void LoggerWindowManagerOnWindowSync(object sender, WindowSyncEventArgs e)
        {
            // Posts the same sender and arguments again on the UI thread, where the open forms can
            // be touched.
            if (InvokeRequired)
            {
                BeginInvoke(new WindowSyncEventDelegate(LoggerWindowManagerOnWindowSync), sender, e);
                return;
            }
            foreach (Form form in Application.OpenForms)
            {
                // Only FrmLogger windows take the new X-axis limits; all other open forms are
                // skipped.
                var logger = form as FrmLogger;
                if (logger != null)
                    logger.ChangeXAxisLimits(e.Sync);
            }
        }

        #endregion

        #region Sensors menu

        private void SearchSensorsToolStripMenuItemClick(object sender, EventArgs e)
        {
            // These baud rates are the ones the search dialog offers.
            using (var frm = new FrmSearchSensors(new List<int> { 4800, 9600, 19200, 38400, 57600, 115200 }) { Context = Context })
                frm.ShowDialog(this);
        }

        private void ConfigureSensorsToolStripMenuItemClick(object sender, EventArgs e)
        {
            using (var frm = new FrmSensorConfig { Context = Context })
                frm.ShowDialog(this);
        }

        private void VirtualSensorsToolStripMenuItemClick(object sender, EventArgs e)
        {
            using (var frm = new FrmFormulaEditor(Context))
                frm.ShowDialog(this);
        }

        private void BatteryManagementToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Find returns the first battery management system in the sensor list, so only that
            // one is edited; nothing opens when there is none.
            var bms = Context.GetService<SensorManagement>().Sensors.Find(s => s is BatteryManagementSystem) as BatteryManagementSystem;
            if (bms == null)
                return;
            using (var dlg = new FrmBatteryConfigurationParameter(bms.CustomName))
            {
                // The dialog starts from the current structure.
                dlg.BatteryStructure = bms.BatteryStructure;
                dlg.ShowDialog(this);
                // Null when cancelled: the battery keeps its structure.
                if (dlg.BatteryStructure != null)
                    bms.BatteryStructure = dlg.BatteryStructure;
            }
        }

        #endregion

        #region View menu

        private void RealtimeDataViewerToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Opened without blocking and not disposed here; while open it counts as a window that
            // CollectViewSetup collects.
            new FrmLogger { Context = Context }.Show();
        }

        private void CommunicationViewerToolStripMenuItemClick(object sender, EventArgs e)
        {
            new FrmComView { Context = Context }.Show();
        }

        private void BufferViewerToolStripMenuItemClick(object sender, EventArgs e)
        {
            new FrmBufferViewer { Context = Context }.Show();
        }

        private void AlertLogToolStripMenuItemClick(object sender, EventArgs e)
        {
            new FrmAlertMessageDisplay { Context = Context }.Show();
        }

        private void NotificationsToolStripMenuItemClick(object sender, EventArgs e)
        {
            new FrmNotificationDisplay { Context = Context }.Show();
        }

        private void ValueDisplayToolStripMenuItemClick(object sender, EventArgs e)
        {
            using (var picker = new FrmWpfHost(new WpfValuePicker(Context)) { Context = Context })
            {
                // A modal picker chooses the value first. Cancel, or a result that is not a
                // ValueIdentifier, opens no display. The picker is disposed by the using block,
                // while the display stays open on its own.
                var valueId = picker.ShowDialog(this) == DialogResult.OK ? picker.Result as ValueIdentifier : null;
                if (valueId != null)
                    new FrmWpfHost(new WpfValueDisplay(Context, valueId)) { Context = Context }.Show();
            }
        }

        private void ConnectionsPanelToolStripMenuItemCheckedChanged(object sender, EventArgs e)
        {
            // The check mark alone decides whether the panel is shown.
            _connectionsDisplay.Visible = connectionsPanelToolStripMenuItem.Checked;
        }

        #endregion

        #region Alerts menu

        private void AlertConditionsToolStripMenuItemClick(object sender, EventArgs e)
        {
            using (var frm = new FrmAlertConfigOverview { Context = Context })
                frm.ShowDialog(this);
        }

        private void TriggeredResponsesToolStripMenuItemClick(object sender, EventArgs e)
        {
            using (var frm = new FrmTriggeredResponsesConfig { Context = Context })
                frm.ShowDialog(this);
        }

        private void GpioTestToolStripMenuItemClick(object sender, EventArgs e)
        {
            using (var frm = new FrmGPIOtest(Context) { Context = Context })
                frm.ShowDialog(this);
        }

        #endregion

        #region Logs menu

        private void UserLogsSetupToolStripMenuItemClick(object sender, EventArgs e)
        {
            using (var frm = new FrmUserLogsSetup(Context))
            {
                // The dialog only saves the file; the running writer takes the result here.
                if (frm.ShowDialog(this) == DialogResult.OK)
                    Context.GetService<UserLogsWriter>().Settings = frm.Result;
            }
        }

        private void DownloadFolderToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The folder browser starts at the current download folder; Cancel leaves the setting
            // unchanged.
            using (var fbd = new FolderBrowserDialog { Description = "Please select the download folder:", SelectedPath = _workspaceManagement.GetDownloadFolder() })
            {
                if (fbd.ShowDialog(this) == DialogResult.OK)
                    _workspaceManagement.SetDownloadFolder(fbd.SelectedPath);
            }
        }

        private void NotepadToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The notes file lies under the current workspace; LoadWorkspace removes the
            // NoteManager service when the workspace changes.
            new FrmNotepad(Path.Combine(_workspaceManagement.CurrentWorkspace, @"Config\Notes.xml")) { Context = Context }.Show();
        }

        #endregion

        #region Workspace menu

        private void ChooseWorkspaceToolStripMenuItemClick(object sender, EventArgs e)
        {
            using (var frm = new FrmWpfHost(new WpfSystemSetupPicker(Context)) { Context = Context })
            {
                // On OK, the chosen setup name goes to LoadWorkspace, which saves the current
                // workspace first.
                if (frm.ShowDialog(this) == DialogResult.OK)
                    LoadWorkspace(((WpfSystemSetupPicker.SystemSetupPickerResult)frm.Result).SetupName);
            }
        }

        private void SaveWorkspaceToolStripMenuItemClick(object sender, EventArgs e)
        {
            _workspaceManagement.SaveSetup(CollectViewSetup());
        }

        private void WorkspaceToolStripMenuItemDropDownOpening(object sender, EventArgs e)
        {
            // Rebuilt every time the menu opens, so the three submenus list the screensets now in
            // the folder and are disabled when there are none.
            var names = Screensets.GetScreensetNames(_workspaceManagement.GetScreensetFolder());
            foreach (var menu in new[] { loadScreensetToolStripMenuItem, renameScreensetToolStripMenuItem, deleteScreensetToolStripMenuItem })
            {
                menu.DropDownItems.Clear();
                foreach (var name in names)
                    menu.DropDownItems.Add(name);
                menu.Enabled = names.Count > 0;
            }
        }

        private void SaveScreensetAsToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Starts empty. Cancel, or OK with an empty name, saves nothing.
            string name = string.Empty;
            if (InputBox.ShowInputBox("Save Screenset", "Enter a name for the screenset.", false, ref name) != DialogResult.OK || name == string.Empty)
                return;
            Screensets.SaveScreenset(_workspaceManagement.GetScreensetFolder(), name, CollectViewSetup());
            // The saved name becomes the current screenset for later change checks.
            _lastScreenset = name;
        }

        private void LoadScreensetToolStripMenuItemDropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var folder = _workspaceManagement.GetScreensetFolder();
            // The user is asked only when a screenset is current and CheckScreensetChanged reports
            // a change; Yes overwrites that screenset before the switch.
            if (_lastScreenset != null && Screensets.CheckScreensetChanged(folder, CollectViewSetup(), _lastScreenset)
                && MessageBox.Show(this, "The screenset '" + _lastScreenset + "' has changed. Do you want to save it?", "Screenset changed",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Screensets.SaveScreenset(folder, _lastScreenset, CollectViewSetup());
            }
            // Other windows close before the new screenset's windows are shown, so the screenset
            // replaces the layout instead of adding to it.
            CloseViewWindows();
            ShowWindows(Screensets.LoadScreenset(Context, folder, e.ClickedItem.Text).Windows);
            _lastScreenset = e.ClickedItem.Text;
        }

        private void RenameScreensetToolStripMenuItemDropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The input box starts with the old name.
            string name = e.ClickedItem.Text;
            if (InputBox.ShowInputBox("Rename Screenset", "Enter a new name for the screenset.", false, ref name) != DialogResult.OK || name == string.Empty)
                return;
            // The current name follows the rename only when RenameScreenset reports success and
            // the renamed screenset was the current one.
            if (Screensets.RenameScreenset(_workspaceManagement.GetScreensetFolder(), e.ClickedItem.Text, name)
                && _lastScreenset == e.ClickedItem.Text)
                _lastScreenset = name;
        }

        private void DeleteScreensetToolStripMenuItemDropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (MessageBox.Show(this, "Do you want to delete the screenset '" + e.ClickedItem.Text + "'?", "Delete Screenset",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            Screensets.DeleteScreenset(_workspaceManagement.GetScreensetFolder(), e.ClickedItem.Text);
            // Deleting the current screenset clears the name, so the next load does not ask about
            // it.
            if (_lastScreenset == e.ClickedItem.Text)
                _lastScreenset = null;
        }

        #endregion

        #region Devices menu

        private void WinchControlToolStripMenuItemClick(object sender, EventArgs e)
        {
            new FrmWinchDialog(Context) { Context = Context }.Show();
        }

        private void WinchConfigurationToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The dialog gets SetWinchMenuEntryState so it can enable or disable the winch menu
            // entry itself.
            using (var frm = new FrmWinchControlConfigDialog(Context) { Context = Context, enableWinchToostripMenuItem = SetWinchMenuEntryState })
            {
                // Every configuration change is saved at once; the handler belongs to this dialog
                // instance, which the using block disposes.
                frm.WinchConfigChangedHandler += FrmWinchControlConfigDialogOnWinchConfigChanged;
                frm.ShowDialog(this);
            }
        }

        private void FrmWinchControlConfigDialogOnWinchConfigChanged(WinchConfigChanged e)
        {
            _winchControl.SaveWinchConfig();
        }

        private void SatelliteModemStatusToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Shows the modem manager's status report as plain text.
            MessageBox.Show(this, Context.GetService<SatelliteModemManager>().GetStatusReport(), "Satellite Modem Status",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
