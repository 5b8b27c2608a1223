/*
 * Keeps workspace folders under the common application data "VelvaVio\Workspaces" folder and loads
 * or saves one of them as the current workspace. LoadWorkspace first tears down every sensor, the
 * watchdog, the modem, the ports, data, alerts and triggered responses, then rebuilds them from
 * the XML files in the workspace's Config folder: main window, connections, virtual sensors,
 * alerts, watchdog, triggered responses, logs folder, modem settings and screensets. SaveSetup
 * writes connections, main window, alerts, modem settings and screensets back, then shuts the
 * watchdog down. LoadLastSetup chooses the workspace named in LastLoaded.xml, else the first
 * existing one, else a newly created "Default". The download path is a static field shared by
 * every instance, read from and written to Main.xml.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using OceanView.Control.Services;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.Helpers;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.DradaNex_Winch;
using OceanView.Model.SatelliteModem;
using OceanView.Properties;
using IWatchdogTimer = OceanView.Interfaces.IWatchdogTimer;

// ReSharper disable once CheckNamespace
namespace OceanView.Control
{
    internal class WorkspaceManagement
    {
        private readonly IApplicationContext _context;
        private readonly SensorManagement _sensorManagement;
        private readonly SerialPortManager _portManager;
        private readonly TriggeredResponsesManagement _responsesManagement;
        private readonly AlertManagement _alertManagement;

        /// <summary>
        /// Full path of the loaded workspace folder; null until LoadWorkspace runs, which most
        /// getters below combine with.
        /// </summary>
        private string _currentWorkspace;

        private static readonly string CommonAppFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        private static readonly string VelvaVioFolder = Path.Combine(CommonAppFolder, "VelvaVio");
        /// <summary>
        /// Static, so every instance shares it; LoadWorkspace fills it with a default folder when
        /// Main.xml gives none.
        /// </summary>
        private static string _DownloadPath = "";
        private LogsWriter _logsWriter;
        private DataAdapter _dataAdapter;

        public WorkspaceManagement(IApplicationContext context)
        {
            _context = context;
            _alertManagement = context.GetService<AlertManagement>();
            _sensorManagement = context.GetService<SensorManagement>();
            _portManager = context.GetService<SerialPortManager>();
            _responsesManagement = context.GetService<TriggeredResponsesManagement>();
            _dataAdapter = context.GetService<DataAdapter>();
        }

        #region *** static methods

        /// <summary>
        /// Creates the Workspaces and Sensors folders if missing; existing folders are left alone.
        /// </summary>
        public static void CheckBasicFolderStructure()
        {
            string path = Path.Combine(VelvaVioFolder, "Workspaces");
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            path = Path.Combine(VelvaVioFolder, "Sensors");
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Records the loaded workspace name in LastLoaded.xml, overwriting it, for LoadLastSetup
        /// to pick up on the next start.
        /// </summary>
        private static void WriteLastLoadedFile(string name, string workspaceFolder)
        {
            try
            {
                string filename = Path.Combine(workspaceFolder, "LastLoaded.xml");
                var serializer = new XmlSerializer(typeof(LastSetup));
                if (FileAccessSecurityCheck.DirectoryAccessPermitted(filename))
                {
                    using (var stream = new StreamWriter(filename, false))
                        serializer.Serialize(stream, new LastSetup { NameOfLastSetup = name });
                }
                else
                {
                    MessageBox.Show("Unable to wite into folder " + filename +
                                    "\nplease make sure, the current user has got write access to this folder.", "write to Folder failure",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region *** private methods

        /// <summary>
        /// Returns null if the file is missing; LoadWorkspace only calls it when Main.xml exists.
        /// </summary>
        private MainWindowSetup LoadMainWindowSetup(string path)
        {
            MainWindowSetup setup = null;
            if (File.Exists(path))
            {
                setup = new MainWindowSetup();
                SerMainWindow ser = Serializer.Deserialize<SerMainWindow>(path);

                setup.WindowState = ser.WindowState;
                // A maximized window keeps the default bounds, since saved bounds are only copied
                // for the other states.
                if (setup.WindowState != FormWindowState.Maximized)
                {
                    setup.Bounds = ser.Bounds;
                }
                setup.FrameIsVisible = ser.Frame;
                setup.OverrideSensorCheckIsEnabled = ser.OverrideCheck;
                setup.ConnectionsPanelIsVisible = ser.ShowConnectionPanel;
                setup.DownloadPath = ser.DownloadPath;
                // Also sets the shared download path; an empty saved value makes LoadWorkspace
                // fall back to its default folder.
                _DownloadPath = ser.DownloadPath;
            }
            return setup;
        }

        private void SaveMainForm(string path, MainWindowSetup setup)
        {
            // DownloadPath comes from the shared static field, not from the setup passed in.
            var ser = new SerMainWindow
                      {
                          Bounds = setup.Bounds,
                          WindowState = setup.WindowState,
                          Frame = setup.FrameIsVisible,
                          OverrideCheck = setup.OverrideSensorCheckIsEnabled,
                          ShowConnectionPanel = setup.ConnectionsPanelIsVisible,
                          DownloadPath = _DownloadPath
                      };
            Serializer.Serialize(ser, path);
        }

        /// <summary>
        /// Registers every saved connection: the serial ports present on this machine, and Ethernet
        /// connections that accept a TCP connection. A serial port not present and not Ethernet is
        /// skipped. With overrideIdCheck the saved config is registered as is; otherwise each
        /// sensor is probed for its ID in a task.
        /// </summary>
        private void LoadConnections(string path, TimeSpan timeout, bool overrideIdCheck)
        {
            if (File.Exists(path))
            {
                SerConnections ser = Serializer.Deserialize<SerConnections>(path);

                // do parallel, because of IDs need to be fetched, could take some time
                List<Task<NmeaSensor, string>> tasks = new List<Task<NmeaSensor, string>>();
                List<Task<PortConfig, bool>> EthernetConnectTasks = new List<Task<PortConfig, bool>>();

                foreach (var port in ser.Ports)
                {
                    // The winch is no sensor: WinchControlClass restores it from winch.xml.
                    if (port.SensorId == "Winch") continue;
                    // Only the port names the machine reports now count as present; a saved name
                    // like COM7 that is gone falls to the Ethernet check.
                    if (SerialPort.GetPortNames().Contains(port.PortName))
                    {
                        if (overrideIdCheck)
                        {
                            port.ComPort = _portManager.GetPortByName(port.PortName);
                            port.ComPort.BaudRate = port.Baudrate;
                            _sensorManagement.RegisterSensor(port);
                            // The saved sensor configuration is loaded only when registration
                            // produced a sensor under the saved ID.
                            if (_sensorManagement.GetSensorById(port.SensorId) != null)
                            {
                                _sensorManagement.LoadSensorConfig(port.SensorId);
                            }
                        }
                        else
                        {
                            SerialPort cport = _portManager.GetPortByName(port.PortName);
                            if (cport != null)
                            {
                                cport.BaudRate = port.Baudrate;
                                port.ComPort = cport;

                                // A sensor is built and listening before the task starts, so it
                                // can receive the ID reply.
                                NmeaSensor sensor = SensorFactory.Produce(port);
                                sensor.StartListening();

                                Task<NmeaSensor, string> t = new Task<NmeaSensor, string>(s =>
                                {
                                    // Only a SmartDi sensor can answer the ID request; any other
                                    // type, or a reply of "ID not set", ends in Dispose without
                                    // registering.
                                    SmartDi smartDi = s as SmartDi;
                                    if (smartDi != null && smartDi.RequestID(timeout))
                                    {
                                        if (s.ID != "ID not set")
                                        {
                                            // The probe that got the answer becomes the registered sensor.
                                            _sensorManagement.RegisterSensor(s);
                                            return s.ID;
                                        }
                                    }
                                    s.Dispose();
                                    return null;
                                });
                                t.Start(sensor);
                                tasks.Add(t);
                            }
                        }
                    }
                    else if (port.Interface == PortConfig.SensorInterfaceCode.Ethernet)
                    { // starting EthernetConnect Task
                        var etask = new Task<PortConfig, bool>(cfg =>
                            {
                                try
                                {
                                    // Only a reachability check: the client is closed straight
                                    // away and the sensor registers from the saved config.
                                    var client = new TcpClient(cfg.Hostname, cfg.Portnum);
                                    client.Close();
                                    _sensorManagement.RegisterSensor(cfg);
                                }
                                catch (Exception)
                                {
                                    // An unreachable host leaves that connection unregistered.
                                    return false;
                                }
                                return true;
                            });
                        etask.Start(port);
                        EthernetConnectTasks.Add(etask);
                    }
                }

                // wait to connect until everything is done
                Task ethernetConnect = new Task(() =>
                    {
                        foreach (var connectTask in EthernetConnectTasks)
                        {
                            connectTask.WaitOne();
                        }
                    });
                ethernetConnect.Start();
                // Each of the two waits below is given the full timeout, one after the other, so
                // with the 3 s from LoadWorkspace the method can take about 6 s.
                ethernetConnect.WaitOne(timeout);

                if (!overrideIdCheck)
                {
                    Task t = new Task(() =>
                    {
                        foreach (var task in tasks)
                        {
                            task.WaitOne();
                        }
                    });
                    t.Start();
                    t.WaitOne(timeout);
                }
            }
        }

        /// <summary>
        /// Builds the watchdog from Watchdog.xml on a locked port and registers it as a service
        /// before it starts its handshake.
        /// </summary>
        private void LoadWatchdog(string path)
        {
            if (File.Exists(path))
            {
                SerWatchdogConfig ser = Serializer.Deserialize<SerWatchdogConfig>(path);
                // A file without a port configuration sets up no watchdog.
                if (ser?.PortConfig == null) return;

                _portManager.LockPort(ser.PortConfig.PortName);
                WatchdogWdt03 watchdog = new WatchdogWdt03(_context);
                _context.AddService<WatchdogWdt03>(watchdog);
                watchdog.InitializeAndSetTimeout(ser.PortConfig, ser.Timeout);
            }
        }

        private void LoadTriggeredResponses(string path)
        {
            File.Exists(path);
            if (File.Exists(path))
            {
                SerTriggeredResponses ser = Serializer.Deserialize<SerTriggeredResponses>(path);
                // Responses are added to those already registered; LoadWorkspace has unregistered
                // all of them beforehand.
                foreach (var response in ser.TriggeredResponses)
                {
                    _responsesManagement.RegisterTriggeredResponse(response);
                }
            }
        }

        private void LoadAlerts(string path)
        {
            if (File.Exists(path))
            {
                // The file goes through CompatibilityFeatures.RunFileChecker before it is
                // deserialized.
                CompatibilityFeatures.RunFileChecker(path);
                List<AlertCondition> ser = Serializer.Deserialize<List<AlertCondition>>(path);
                // Replaces the whole list of conditions rather than merging.
                _alertManagement.Conditions = ser;
            }
        }

        /// <summary>
        /// Skips silently when the file does not deserialize into the export type, and when no
        /// modem manager service exists.
        /// </summary>
        private void LoadModemSettings(string path)
        {
            if (!Serializer.CanDeserializeInto<SerialModemSettingsExport>(path))
            {
                return;
            }
            SerialModemSettingsExport settings = Serializer.Deserialize<SerialModemSettingsExport>(path);

            var satManager = _context.GetService<SatelliteModemManager>();
            satManager?.InitiateFromSerialModemSettingsExport(settings);
        }

        private void SaveAlertConditions()
        {
            List<AlertCondition> conditions = _alertManagement.Conditions;
            // Writes into the current workspace's Config folder, since no path is passed in.
            Serializer.Serialize(conditions, Path.Combine(_currentWorkspace, @"Config\Alerts.xml"));
        }

        /// <summary>
        /// Writes every sensor's port config plus the winch's into the file given, or deletes that
        /// file when there is none, so a stale list is not loaded again.
        /// </summary>
        private void SaveConnections(string path)
        {
            var ser = new SerConnections();
            foreach (var sensor in _sensorManagement.Sensors)
            {
                // Virtual sensors have no port; their own files in the Sensors folder keep them.
                PortConfig config = sensor.GetPortConfig();
                if (config != null)
                    ser.Ports.Add(config);
            }

            // The winch connection is listed alongside sensors; LoadConnections leaves it to winch.xml.
            PortConfig portconfig = _context.GetService<WinchControlClass>().GetPortConfig();
            if (portconfig != null)
            {
                ser.Ports.Add(portconfig);
            }

            if (ser.Ports.Count > 0)
            {
                Serializer.Serialize(ser, path);
            }
            else
            {
                if (File.Exists(path)) File.Delete(path);
            }
        }

        public void SaveModemSettings()
        {
            // Skips writing when there is no modem manager or no settings, leaving any earlier
            // file as it was.
            string path = Path.Combine(Path.Combine(_currentWorkspace, "Config"), "SerialModemConfig.xml");

            SatelliteModemManager satManager = _context.GetService<SatelliteModemManager>();
            if (satManager == null)
            {
                return;
            }
            SerialModemSettingsExport settings = satManager.GetSettingsExport();
            if (settings == null)
            {
                return;
            }
            Serializer.Serialize(settings, path);
        }

        public void SaveTriggeredResponses(string path)
        {
            SerTriggeredResponses ser = new SerTriggeredResponses(_responsesManagement.GetAll());
            Serializer.Serialize(ser, path);
        }

        private void CreateSubfolders(string targetFolder)
        {
            string configFolder = Path.Combine(targetFolder, "Config");
            string logFolder = Path.Combine(targetFolder, "Logs");

            EasyDirectoryCreate(configFolder);
            EasyDirectoryCreate(logFolder);
        }

        private void EasyDirectoryCreate(string folder)
        {
            if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
        }

        private void InitScreensetService()
        {
        }

        #endregion

        #region *** public methods

        public string CurrentWorkspace { get { return _currentWorkspace; } }

        /// <summary>
        /// Null before any workspace is loaded.
        /// </summary>
        public string GetScreensetFolder()
        {
            if (_currentWorkspace == null)
            {
                return null;
            }
            return Path.Combine(_currentWorkspace, @"Config\Screensets");
        }

        /// <summary>
        /// An existing workspace folder is left untouched, including its subfolders.
        /// </summary>
        public void CreateWorkspace(string name)
        {
            string path = Path.Combine(GetWorkspacesFolder(), name);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
                CreateSubfolders(path);
            }
        }

        public void DeleteWorkspace(string name)
        {
            string path = Path.Combine(GetWorkspacesFolder(), name);
            // Compares full paths, so only the loaded workspace is refused; any other folder is
            // deleted recursively with all its files.
            if (_currentWorkspace == path)
            {
                MessageBox.Show("You are trying to delete the active Workspace. This is not possible, please select another workspace first.",
                                "Non-allowed action requested", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// The steps run in order; an exception in any of them shows the write warning and skips
        /// the rest, the watchdog shutdown included.
        /// </summary>
        public void SaveSetup(ViewSetup setupParams)
        {
            string configFolder = Path.Combine(_currentWorkspace, "Config");
            try
            {
                string filename = Path.Combine(configFolder, "Connections.xml");
                SaveConnections(filename);
                filename = Path.Combine(configFolder, "Main.xml");
                SaveMainForm(filename, setupParams.MainWindowSetup);
                SaveAlertConditions();
                SaveModemSettings();

                Screensets.SaveOnExitScreenset(GetScreensetFolder(), setupParams);
                var watchdog = _context.GetService<IWatchdogTimer>();
                if (watchdog != null)
                {
                    watchdog.Shutdown();
                    // Removed under its runtime type, which is how LoadWatchdog registered it.
                    _context.RemoveService(watchdog.GetType());
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Could not write to " + configFolder + "\nPlease make sure current user can write data files to this directory",
                    "Write access failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Any exception while loading is swallowed and the method returns null.
        /// </summary>
        public ViewSetup LoadLastSetup()
        {
            InitScreensetService();

            string file = Path.Combine(VelvaVioFolder, @"Workspaces\LastLoaded.xml");
            try
            {
                if (File.Exists(file))
                {
                    var serializer = new XmlSerializer(typeof(LastSetup));
                    LastSetup lastSetup;
                    using (var stream = new StreamReader(file))
                        lastSetup = (LastSetup)serializer.Deserialize(stream);
                    var setupParams = LoadWorkspace(lastSetup.NameOfLastSetup);
                    var screensetSetup = Screensets.LoadOnExitSaveScreenset(_context, GetScreensetFolder());
                    if (screensetSetup != null)
                    {
                        setupParams.Windows = screensetSetup.Windows;
                    }
                    return setupParams;
                }
                // ElseDo

                var workspaces = GetWorkspaceNames();
                if (workspaces.Any())
                {
                    // Takes the first name Directory.GetDirectories returns.
                    var setupParams = LoadWorkspace(workspaces.FirstOrDefault());
                    var screensetSetup = Screensets.LoadOnExitSaveScreenset(_context, GetScreensetFolder());
                    if (screensetSetup?.Windows != null)
                    {
                        setupParams.Windows = screensetSetup.Windows;
                    } 
                    return setupParams;
                }

                // else:
                CreateWorkspace("Default");
                var defaultParams = LoadWorkspace("Default");
                var defaultScreenset = Screensets.LoadOnExitSaveScreenset(_context, GetScreensetFolder());
                if (defaultScreenset != null)
                {
                    defaultParams.Windows = defaultScreenset.Windows;
                }
                return defaultParams;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Resets all sensors, ports, data, alerts and triggered responses before checking the folder,
        /// so a failed load returns null with everything already cleared.
        /// </summary>
        public ViewSetup LoadWorkspace(string name)
        {
            string workspacesFolder = Path.Combine(VelvaVioFolder, "Workspaces");
            // Set before any check, so after a failed load it still names the requested workspace.
            _currentWorkspace = Path.Combine(workspacesFolder, name);
            string configFolder = Path.Combine(_currentWorkspace, "Config");
            string logsFolder = Path.Combine(_currentWorkspace, "Logs");
            InitScreensetService();

            // empty existing sensors:
            _sensorManagement.UnregisterAllSensors();
            // The previous workspace's watchdog and modem let go of their ports first.
            _context.GetService<IWatchdogTimer>()?.Shutdown();
            _context.RemoveService(typeof(IWatchdogTimer));
            var satManager = _context.GetService<SatelliteModemManager>();
            // The modem is stopped, disconnected and dropped before the ports are closed below.
            if (satManager?.Modem != null)
            {
                satManager.Stop();
                satManager.Modem.Disconnect();
                satManager.Modem = null;
            }
            // Runs after the watchdog and the modem are stopped, so neither is left on a closed
            // port.
            _portManager.CloseAndRemoveAllPorts();
            _portManager.InitializePorts();

            if (_dataAdapter == null) _dataAdapter = _context.GetService<DataAdapter>();
            _dataAdapter.ResetAll();
            _alertManagement.UnregisterAll();
            // ToList copies the responses so unregistering does not change the collection being
            // enumerated.
            foreach (var response in _responsesManagement.GetAll().ToList())
            {
                _responsesManagement.UnregisterTrigger(response);
            }

            ViewSetup setup = new ViewSetup();

            bool permissionCheck = FileAccessSecurityCheck.DirectoryAccessPermitted(_currentWorkspace);
            // A missing folder returns null silently; a permission failure also shows a warning.
            if (!Directory.Exists(_currentWorkspace) || !permissionCheck)
            {
                if (!permissionCheck)
                {
                    MessageBox.Show("Unable to wite into folder " + _currentWorkspace +
                                    "\nplease make sure, the current user has got write access to this folder.", "write to Folder failure",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return null;
            }

            // Written only once the folder has passed both checks, so a failed workspace is not
            // offered again on the next start.
            WriteLastLoadedFile(name, workspacesFolder);

            // Set setupParams:
            string file = Path.Combine(configFolder, "Main.xml");
            if (!File.Exists(file))
            {
                setup.MainWindowSetup = new MainWindowSetup();
            }
            else
            {
                setup.MainWindowSetup = LoadMainWindowSetup(file);
            }

            // For example, with no DownloadPath in Main.xml the path becomes the CommonDocuments
            // folder plus "OceanView_Downloads", created if absent.
            if (string.IsNullOrEmpty(_DownloadPath))
            {
                _DownloadPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                _DownloadPath = Path.Combine(_DownloadPath, @"OceanView_Downloads");
                Directory.CreateDirectory(_DownloadPath);
            }
            
            file = Path.Combine(configFolder, "Connections.xml");
            if (File.Exists(file))
            {
                // Three seconds per wait, with the sensor ID check skipped when the main window
                // setup says so.
                LoadConnections(file, new TimeSpan(0, 0, 3), setup.MainWindowSetup.OverrideSensorCheckIsEnabled);
            }
            // Virtual sensors have no connection: each comes back from its own file in the Sensors folder.
            foreach (string sensorFile in Directory.GetFiles(SensorManagement.SensorConfigPath, "*.xml"))
            {
                // Only files that deserialize as VirtualSensorSaver count; the file name is the
                // ID, so "Depth.xml" registers sensor "Depth".
                if (Serializer.CanDeserializeInto<VirtualSensorSaver>(sensorFile))
                    _sensorManagement.RegisterSensor(new VirtualSensor(_context) { ID = Path.GetFileNameWithoutExtension(sensorFile) });
            }

            file = Path.Combine(configFolder, "Alerts.xml");
            if (File.Exists(file))
            {
                LoadAlerts(file);
            }

            string watchdogFilename = Path.Combine(configFolder, "Watchdog.xml");
            // LoadWatchdog checks for the file itself, unlike the calls around it.
            LoadWatchdog(watchdogFilename);

            string triggeredResponsesFilename = Path.Combine(configFolder, "TriggeredResponses.xml");
            LoadTriggeredResponses(triggeredResponsesFilename);

            _logsWriter = _context.GetService<LogsWriter>();
            if (_logsWriter != null)
            {
                // Logging moves to the new workspace's Logs folder and is switched on.
                _logsWriter.ChangeFolder(logsFolder);
                _logsWriter.WritesLogs = true;
            }

            string modemSettingsConfig = Path.Combine(configFolder, "SerialModemConfig.xml");
            if (File.Exists(modemSettingsConfig))
            {
                LoadModemSettings(modemSettingsConfig);
            }

            var screensetSetup = Screensets.LoadOnExitSaveScreenset(_context, GetScreensetFolder());
            if (screensetSetup != null)
            {
                setup.Windows = screensetSetup.Windows;
            }

            return setup;
        }

        public List<string> GetWorkspaceNames()
        {
            // Returns only the folder names, not full paths.
            return Directory.GetDirectories(Path.Combine(VelvaVioFolder, "Workspaces")).Select(Path.GetFileName).ToList();
        }

        public static string GetVelvaVioFolder()
        {
            return VelvaVioFolder;
        }

        // ReSharper disable once InconsistentNaming
        public static string GetWorkspacesFolder()
        {
            return Path.Combine(GetVelvaVioFolder(), "Workspaces");
        }

        public string GetLogsFolder()
        {
            // Rebuilt from the folder name of the loaded workspace, giving the same Logs folder
            // inside it.
            return GetLogsFolder(Path.GetFileName(_currentWorkspace));
        }

        public string GetLogsFolder(string nameOfWorkspace)
        {
            return Path.Combine(Path.Combine(GetWorkspacesFolder(), nameOfWorkspace), "Logs");
        }

        public string GetUserLogsConfigFile()
        {
            return Path.Combine(CurrentWorkspace, @"Config\UserLogsConfig.xml");
        }

        public string GetTriggeredResponsesFilename()
        {
            return Path.Combine(Path.Combine(_currentWorkspace, "Config"), "TriggeredResponses.xml");
        }

        public string GetDownloadFolder()
        {
            return _DownloadPath;
        }

        public void SetDownloadFolder(string path)
        {
            // Takes effect for every instance and is saved into Main.xml by the next SaveSetup.
            _DownloadPath = path;
        }
        #endregion
    }
}
