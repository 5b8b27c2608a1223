using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.Helpers;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.VelvaVio;

namespace OceanView.Control
{
    /// <summary>
    /// Startup migration from the older folder layout and file formats to the current ones. Each
    /// step renames or moves files in place, so a run that fails partway leaves a mixed layout that
    /// the next startup picks up from.
    /// </summary>
    internal static class CompatibilityFeatures
    {
        /// <summary>
        /// Order matters: the folder layout is rebuilt under "Systems" first, then renamed to
        /// "Workspaces", and only after that are the XML files inside converted.
        /// </summary>
        public static void RunCompatibilityMeasures()
        {
            // Change folder structure
            CheckFolderStructure();

            // Change the Systems -> Workspaces
            CheckForChangeFromSystemsToWorkspaces();

            // Add the CommonSensors and CommonConnections folder if they don't exist
            WorkspaceManagement.CheckBasicFolderStructure();

            // Change the Sensor XML files
            MigrateSensorFiles();

            // Change the Logger XML files
            MigrateLoggerFiles();
        }

        /// <summary>
        /// Only the first match is used, and only its direct subfolders are searched; files lying
        /// directly in Workspaces are not converted.
        /// </summary>
        private static void MigrateLoggerFiles()
        {
            // Check if there is a Workspaces folder
            string[] workspaces = Directory.GetDirectories(WorkspaceManagement.GetVelvaVioFolder(), "Workspaces");

            // If the Workspaces folder does not exist, there is no need to migrate anything.
            // This can for example happen if OceanView misses the proper access rights to read the contents of directories
            if (workspaces.Length == 0)
                return;

            // _Session_*
            string[] sessions = Directory.GetDirectories(workspaces[0], "*", SearchOption.TopDirectoryOnly);

            // The search below is recursive, so files in nested folders of a session are converted
            // as well.
            foreach (var session in sessions)
            {
                // Check if there are some XML files in the session folder
                string[] xmlFiles = Directory.GetFiles(session, "*.xml", SearchOption.AllDirectories);

                // If the XML file does not exist, there is no need to migrate anything in this session.
                // This can for example happen if OceanView misses the proper access rights to read the contents of directories
                if (xmlFiles.Length == 0)
                    continue;

                // Any file that still deserializes as the old logger list is converted. The
                // original is kept beside it with a ".bkp" extension, so the backup is never
                // picked up again.
                foreach (var xmlFile in xmlFiles)
                {
                    // If someone saves a LoggerWindow as workspace, then it gets stored at "Workspaces\_Session_" + DateTime.Now.
                    // This could result in a scenario where we loose some files (due to the VERSION check, thus we need to perform an exception check)
                    if (Serializer.CanDeserializeInto<List<SerLoggerWindow>>(xmlFile)           // If the file is compatible
                        && Path.GetExtension(xmlFile) != ".bkp")                                // and we didn't exclude this file from migration by the custom extension ".bkp"
                    {
                        // The result is null when no Connections.xml exists; the file then stays
                        // as it is.
                        List<SerLoggerWindowV2> loggerV2 = ConvertToV2Logger(Serializer.Deserialize<List<SerLoggerWindow>>(xmlFile));
                        if (loggerV2 == null)
                            continue;

                        string newXmlFile = Path.ChangeExtension(xmlFile, ".bkp");

                        // The original is renamed before the new file is written. If Serialize
                        // throws, only the .bkp remains, and File.Move throws when a .bkp of that
                        // name already exists.
                        File.Move(xmlFile, newXmlFile);
                        Serializer.Serialize(loggerV2, xmlFile);
                    }
                }
            }
        }

        /// <summary>
        /// Curve lists are matched to connection ports by position: the curve collection at index i
        /// takes the SensorId of Ports[i]. Collections beyond the port count are dropped.
        /// </summary>
        private static List<SerLoggerWindowV2> ConvertToV2Logger(IEnumerable<SerLoggerWindow> loggersOld)
        {
            // Recursive search over the whole folder; if several Connections.xml files exist,
            // whichever GetFiles returns first is used.
            string[] connectionsFile = Directory.GetFiles(WorkspaceManagement.GetVelvaVioFolder(), "Connections.xml", SearchOption.AllDirectories);

            string oldConnectionsXml = null;

            if (connectionsFile.Length != 0)
            {
                oldConnectionsXml = connectionsFile[0];
            }

            if (oldConnectionsXml != null)
            {
                SerConnections oldConnectionsObject = Serializer.Deserialize<SerConnections>(oldConnectionsXml);
                List<SerLoggerWindowV2> ret = new List<SerLoggerWindowV2>();

                foreach (var loggerOld in loggersOld)
                {
                    SerLoggerWindowV2 loggerNew = new SerLoggerWindowV2();

                    loggerNew.AreAlertThreshholdsVisible = loggerOld.AreAlertThreshholdsVisible;
                    loggerNew.Bounds = loggerOld.Bounds;
                    loggerNew.MemoryTime = loggerOld.MemoryTime;
                    loggerNew.Synchronized = loggerOld.Synchronized;
                    loggerNew.Threshholds = loggerOld.Threshholds;
                    loggerNew.Title = loggerOld.Title;
                    loggerNew.VisibleTime = loggerOld.VisibleTime;
                    loggerNew.WindowState = loggerOld.WindowState;

                    foreach (CurveConfigurationDataSetCollection curve in loggerOld.CurveConfigs)
                    {
                        // IndexOf returns the first equal element, so duplicate collections in
                        // CurveConfigs all map to the first one's port.
                        if (oldConnectionsObject.Ports.Count > loggerOld.CurveConfigs.IndexOf(curve))
                        {
                            string sensorId = oldConnectionsObject.Ports[loggerOld.CurveConfigs.IndexOf(curve)].SensorId;

                            foreach (int dataSetKey in curve.Keys)
                            {
                                foreach (int dataFieldKey in curve[dataSetKey].Keys)
                                {
                                    // Builds the new string key from the old integer pair, e.g.
                                    // data set 2, field 5 gives "DS2,5". The sensor conversion
                                    // uses the same format, so both must change together.
                                    string id = "DS" + dataSetKey + "," + dataFieldKey;

                                    foreach (CurveConfiguration curveConfig in curve[dataSetKey][dataFieldKey])
                                    {
                                        // Position of this configuration within its data field.
                                        // Duplicates resolve to the first occurrence.
                                        int index = curve[dataSetKey][dataFieldKey].IndexOf(curveConfig);
                                        CurveConfiguration curveConfigNew = new CurveConfiguration();

                                        curveConfigNew.Color = curveConfig.Color;
                                        curveConfigNew.Draw = curveConfig.Draw;
                                        curveConfigNew.IsAntiAlias = curveConfig.IsAntiAlias;
                                        // Only colour, draw flag and anti-aliasing carry over.
                                        // Other CurveConfiguration properties keep their defaults.
                                        curveConfigNew.SmartDiValue = new ValueIdentifier(sensorId, id, index);

                                        loggerNew.CurveConfigs.Add(curveConfigNew);
                                    }
                                }
                            }
                        }
                    }
                    ret.Add(loggerNew);
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Converts old sensor files to the V2 format, with the same backup-then-rewrite steps as
        /// the logger migration.
        /// </summary>
        private static void MigrateSensorFiles()
        {
            // Set the Sensor workspace files
            string sensorFolder = Path.Combine(WorkspaceManagement.GetVelvaVioFolder(), "Sensors");

            if (Directory.Exists(sensorFolder))
            {
                // Check if there are some XML files in the Sensor folder (not in children directories like standalone Windows)
                string[] xmlFiles = Directory.GetFiles(sensorFolder);

                // If the XML file does not exist, there is no need to migrate anything.
                // This can for example happen if OceanView misses the proper access rights to read the contents of directories
                if (xmlFiles.Length == 0)
                    return;

                // There can only be XML files in the root, not in a child directory
                foreach (var xmlFile in xmlFiles)
                {
                    // Every file in the folder is tried regardless of extension. The ".bkp" check
                    // keeps backups from being converted a second time.
                    if (Serializer.CanDeserializeInto<SerSensor>(xmlFile)                       // If the file is compatible
                       && Path.GetExtension(xmlFile) != ".bkp")                                 // and we didn't exclude this file from migration by the custom extension ".bkp"
                    {
                        SerSensorV2 sensorV2 = ConvertToV2Sensor(Serializer.Deserialize<SerSensor>(xmlFile));

                        string newXmlFile = Path.ChangeExtension(xmlFile, ".bkp");

                        // The same rename-then-write order as for loggers: a failure during
                        // Serialize leaves only the backup.
                        File.Move(xmlFile, newXmlFile);
                        Serializer.Serialize(sensorV2, xmlFile);
                    }
                }
            }
        }

        /// <summary>
        /// Flattens the nested int/int dictionaries into "DS&lt;set&gt;,&lt;field&gt;" keys; values
        /// under an already present key are appended.
        /// </summary>
        private static SerSensorV2 ConvertToV2Sensor(SerSensor sensorOld)
        {
            SerSensorV2 sensorNew = new SerSensorV2 { CustomName = sensorOld.CustomName, ID = sensorOld.ID };

            foreach (int dataSet in sensorOld.DatafieldIdentifiers.Keys)
            {
                foreach (int dataField in sensorOld.DatafieldIdentifiers[dataSet].Keys)
                {
                    string id = "DS" + dataSet + "," + dataField;

                    if (!sensorNew.DatafieldIdentifiers.ContainsKey(id))
                        sensorNew.DatafieldIdentifiers.Add(id, new List<string>());

                    foreach (string s in sensorOld.DatafieldIdentifiers[dataSet][dataField])
                    {
                        sensorNew.DatafieldIdentifiers[id].Add(s);
                    }
                }
            }

            foreach (int dataSet in sensorOld.DatafieldUnits.Keys)
            {
                foreach (int dataField in sensorOld.DatafieldUnits[dataSet].Keys)
                {
                    string id = "DS" + dataSet + "," + dataField;

                    if (!sensorNew.DatafieldUnits.ContainsKey(id))
                        sensorNew.DatafieldUnits.Add(id, new List<string>());

                    foreach (string s in sensorOld.DatafieldUnits[dataSet][dataField])
                    {
                        sensorNew.DatafieldUnits[id].Add(s);
                    }
                }
            }
            return sensorNew;
        }

        /// <summary>
        /// Renames Systems to Workspaces. When Workspaces already exists, the folders in Systems are
        /// moved beside its workspaces instead; one whose name is taken gets a number, e.g. "(2)".
        /// </summary>
        private static void CheckForChangeFromSystemsToWorkspaces()
        {
            string velvaVio = WorkspaceManagement.GetVelvaVioFolder();
            string systemFolder = Path.Combine(velvaVio, "Systems");

            if (Directory.Exists(systemFolder))
            {
                string workspaceFolder = Path.Combine(velvaVio, "Workspaces");

                if (Directory.Exists(workspaceFolder))
                {
                    foreach (string folder in Directory.GetDirectories(systemFolder))
                    {
                        string name = Path.Combine(workspaceFolder, Path.GetFileName(folder));
                        string target = name;
                        for (int i = 2; Directory.Exists(target); i++)
                            target = name + " (" + i + ")";
                        Directory.Move(folder, target);
                    }

                    RemoveEmptyFolder(systemFolder);
                }
                else
                {
                    Directory.Move(systemFolder, workspaceFolder);
                }
            }
        }

        /// <summary>
        /// Transforms the old folder structure into the new one.
        /// </summary>
        public static void CheckFolderStructure()
        {
            string velvaVioFolder = WorkspaceManagement.GetVelvaVioFolder();
            string systemFolder = Path.Combine(velvaVioFolder, "Systems");
            string compatibilityFolder = Path.Combine(systemFolder, @"Pre V4.0.1.4 Compatibility");
            string oldDataFolder = Path.Combine(velvaVioFolder, "Data");

            // Only when the old Data folder exists is the Systems folder created and its saved
            // screen sets moved.
            if (Directory.Exists(oldDataFolder))
            {
                // Create folder structure
                if (!Directory.Exists(systemFolder))
                    Directory.CreateDirectory(systemFolder);

                CreateCompatibilityFolders(compatibilityFolder);

                string saveAtShutdownFolder = Path.Combine(oldDataFolder, "Screensets");

                if (Directory.Exists(saveAtShutdownFolder))
                {
                    string newSaveAtShutdownFolder = Path.Combine(compatibilityFolder, @"Config\Screensets");

                    // Directory.Delete without the recursive flag throws if the target folder is
                    // not empty.
                    if (Directory.Exists(newSaveAtShutdownFolder))
                        Directory.Delete(newSaveAtShutdownFolder);

                    // Directory.Move requires that the destination is missing, hence the delete
                    // above.
                    Directory.Move(saveAtShutdownFolder, newSaveAtShutdownFolder);
                }
            }

            // Move Notes.xml from Data to Systems\Pre V4.0.1.4 Compatibility\Config
            string notesFile = Path.Combine(oldDataFolder, "Notes.xml");
            // Runs even without the Data block above. CreateCompatibilityFolders ensures that
            // Config exists before the move.
            if (File.Exists(notesFile))
            {
                CreateCompatibilityFolders(compatibilityFolder);

                string newNotesFile = Path.Combine(compatibilityFolder, @"Config\Notes.xml");
                // File.Move throws if a Notes.xml is already in Config.
                File.Move(notesFile, newNotesFile);
            }

            // Remove old empty folders
            RemoveEmptyFolder(oldDataFolder);

            // Each transfer creates the compatibility folders only when it has something to move,
            // so an already migrated install leaves the tree untouched.
            TransferConnections(compatibilityFolder, velvaVioFolder);
            TransferAlertConfig(compatibilityFolder, velvaVioFolder);
            TransferSpecifics(compatibilityFolder, velvaVioFolder);
            TransferLogs(compatibilityFolder, velvaVioFolder);
            TransferMainWindowConfig(compatibilityFolder, velvaVioFolder);
            TransferSaveOnExitToScreenset(compatibilityFolder, velvaVioFolder);

        }

        /// <summary>
        /// Loggers.xml and AlertDisplay.xml are collected into Screensets\LastShutdown. Forms is
        /// only removed once it is empty, which depends on TransferMainWindowConfig having run
        /// first.
        /// </summary>
        private static void TransferSaveOnExitToScreenset(string compatibilityFolder, string velvaVioFolder)
        {
            // Transfer Logger stuff to Screenset -> LastShutdown
            string loggersFolder = Path.Combine(velvaVioFolder, "Loggers");
            string loggerConfigFile = Path.Combine(loggersFolder, "Loggers.xml");

            // First move the logger files...
            if (File.Exists(loggerConfigFile))
            {
                CreateCompatibilityFolders(compatibilityFolder);

                string lastShutdownFolder = Path.Combine(compatibilityFolder, @"Config\Screensets\LastShutdown");

                // Create folder if it does not exist
                if (!Directory.Exists(lastShutdownFolder))
                    Directory.CreateDirectory(lastShutdownFolder);

                // Throws if a Loggers.xml already exists at the destination.
                File.Move(loggerConfigFile, Path.Combine(compatibilityFolder, @"Config\Screensets\LastShutdown\Loggers.xml"));
            }

            RemoveEmptyFolder(loggersFolder);

            // ...then move the alert file
            string formsFolder = Path.Combine(velvaVioFolder, "Forms");

            string alertConfigFile = Path.Combine(formsFolder, "AlertDisplay.xml");
            if (File.Exists(alertConfigFile))
            {
                CreateCompatibilityFolders(compatibilityFolder);

                string lastShutdownFolder = Path.Combine(compatibilityFolder, @"Config\Screensets\LastShutdown");

                // Create folder if it does not exist
                if (!Directory.Exists(lastShutdownFolder))
                    Directory.CreateDirectory(lastShutdownFolder);

                File.Move(alertConfigFile, Path.Combine(compatibilityFolder, @"Config\Screensets\LastShutdown\AlertDisplay.xml"));
            }

            RemoveEmptyFolder(formsFolder);
        }

        /// <summary>
        /// Moves Main.xml out of Forms. It has to run before TransferSaveOnExitToScreenset so that
        /// Forms can be emptied and removed there.
        /// </summary>
        private static void TransferMainWindowConfig(string compatibilityFolder, string velvaVioFolder)
        {
            string formsFolder = Path.Combine(velvaVioFolder, "Forms");

            string mainWindowConfigFile = Path.Combine(formsFolder, "Main.xml");

            if (File.Exists(mainWindowConfigFile))
            {
                CreateCompatibilityFolders(compatibilityFolder);

                File.Move(mainWindowConfigFile, Path.Combine(compatibilityFolder, @"Config\Main.xml"));
            }

            RemoveEmptyFolder(formsFolder);
        }

        /// <summary>
        /// The Connections.xml moved here is the file ConvertToV2Logger later finds by its
        /// recursive search.
        /// </summary>
        private static void TransferConnections(string compatibilityFolder, string velvaVioFolder)
        {
            string connectionsFolder = Path.Combine(velvaVioFolder, "Connections");

            string connectionsFile = Path.Combine(connectionsFolder, "Connections.xml");
            if (File.Exists(connectionsFile))
            {
                CreateCompatibilityFolders(compatibilityFolder);

                File.Move(connectionsFile, Path.Combine(compatibilityFolder, @"Config\Connections.xml"));
            }

            RemoveEmptyFolder(connectionsFolder);
        }

        private static void TransferAlertConfig(string compatibilityFolder, string velvaVioFolder)
        {
            string alertsFolder = Path.Combine(velvaVioFolder, "Alerts");

            string alertsFile = Path.Combine(alertsFolder, "Alerts.xml");
            if (File.Exists(alertsFile))
            {
                CreateCompatibilityFolders(compatibilityFolder);

                File.Move(alertsFile, Path.Combine(compatibilityFolder, @"Config\Alerts.xml"));
            }

            RemoveEmptyFolder(alertsFolder);
        }

        private static void TransferSpecifics(string compatibilityFolder, string velvaVioFolder)
        {
            string specificsFolder = Path.Combine(velvaVioFolder, "SystemSpecifics");

            string wdgFile = Path.Combine(specificsFolder, "Watchdog.xml");
            string trgFile = Path.Combine(specificsFolder, "TriggeredResponses.xml");

            if (File.Exists(wdgFile))
            {
                CreateCompatibilityFolders(compatibilityFolder);

                File.Move(wdgFile, Path.Combine(compatibilityFolder, @"Config\Watchdog.xml"));
            }

            if (File.Exists(trgFile))
            {
                CreateCompatibilityFolders(compatibilityFolder);

                File.Move(trgFile, Path.Combine(compatibilityFolder, @"Config\TriggeredResponses.xml"));
            }

            RemoveEmptyFolder(specificsFolder);
        }

        /// <summary>
        /// When the new Logs folder exists the files are moved one by one; otherwise the whole
        /// folder is moved.
        /// </summary>
        private static void TransferLogs(string compatibilityFolder, string velvaVioFolder)
        {
            string oldLogsFolder = Path.Combine(velvaVioFolder, "Logs");

            if (Directory.Exists(oldLogsFolder))
            {
                string newLogsFolder = Path.Combine(compatibilityFolder, "Logs");
                if (Directory.Exists(newLogsFolder))
                {
                    // Files and subfolders are moved one by one, so the emptied old folder is
                    // removed afterwards.
                    foreach (string logFile in Directory.GetFiles(oldLogsFolder))
                    {
                        string filename = Path.GetFileName(logFile);

                        if (filename != null)
                            File.Move(logFile, Path.Combine(newLogsFolder, filename));
                    }

                    foreach (string logFolder in Directory.GetDirectories(oldLogsFolder))
                        Directory.Move(logFolder, Path.Combine(newLogsFolder, Path.GetFileName(logFolder)));

                    RemoveEmptyFolder(oldLogsFolder);
                }
                else
                {
                    // Config is created with its parents, then the whole folder becomes the Logs
                    // subfolder.
                    Directory.CreateDirectory(Path.Combine(compatibilityFolder, "Config"));
                    Directory.Move(oldLogsFolder, newLogsFolder);
                }
            }
        }


        /// <summary>
        /// Removes the folder only when it holds nothing, neither files nor subfolders; otherwise
        /// it is left in place.
        /// </summary>
        private static void RemoveEmptyFolder(string folder)
        {
            if (!Directory.Exists(folder))
                return;

            if (Directory.GetFileSystemEntries(folder).Length == 0)
            {
                Directory.Delete(folder);
            }


        }

        /// <summary>
        /// Checks whether all folders are existent or is creating them otherwise.
        /// </summary>
        /// <param name="compatibilityFolder">root of compatibility folders</param>
        private static void CreateCompatibilityFolders(string compatibilityFolder)
        {
            // CreateDirectory creates any missing parent folders, including Systems.
            if (!Directory.Exists(compatibilityFolder))
                Directory.CreateDirectory(compatibilityFolder);

            string logFolder = Path.Combine(compatibilityFolder, "Logs");
            if (!Directory.Exists(logFolder))
                Directory.CreateDirectory(logFolder);

            string configFolder = Path.Combine(compatibilityFolder, "Config");
            if (!Directory.Exists(configFolder))
                Directory.CreateDirectory(configFolder);
        }

        /// <summary>
        /// Rewrites the file in place, changing every "SensorId" to "SensorID", including matches
        /// inside longer words or values.
        /// </summary>
        public static void RunFileChecker(string filename)
        {
            // The file is read and written only when this check passes; otherwise the user gets a
            // warning and the file stays unchanged.
            if (FileAccessSecurityCheck.DirectoryAccessPermitted(filename))
            {
                var sr = new StreamReader(filename);
                string s = sr.ReadToEnd();
                sr.Close();
                s = s.Replace("SensorId", "SensorID");
                var sw = new StreamWriter(filename);
                sw.Write(s);
                sw.Flush();
                sw.Close();
            }
            else
            {
                MessageBox.Show(
                    "Unable to wite into folder " + filename +
                    "\nplease make sure, the current user has got write access to this folder.",
                    "write to Folder failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
