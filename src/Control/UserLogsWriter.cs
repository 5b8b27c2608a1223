/*
 * Writes selected sensor values as comma-separated text lines on a timer into one file or several.
 * Assigning Settings, or calling Start or Stop, runs EmploySettings, which restarts the timer and,
 * while running, opens a new file set with a header line. Each tick ensures the folder exists,
 * rolls over to new files once the current file's end time has passed, and asks the data adapter
 * for the latest values. ValueReceiver then appends one timestamped line to each file group. One
 * lock object serializes ticks, callbacks and file switches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.Helpers;
using OceanView.Model.VelvaVio;
using Timer = System.Timers.Timer;

namespace OceanView.Control
{
    class UserLogsWriter : IDisposable
    {
        #region Fields
        private SensorManagement _sensorManagement;
        /// <summary>
        /// Elapsed fires on a thread-pool thread, so ticks can run at the same time as settings
        /// changes; that is why file state sits behind _key.
        /// </summary>
        private readonly Timer _writeTimer = new Timer();
        private readonly object _key = new object();
        private DataAdapter _dataAdapter;
        /// <summary>
        /// Set by StartNewLogfile; its FilePath is the base name for every file group, and its
        /// ElapsedTime is the moment the next rollover is due.
        /// </summary>
        private Logfile _logfile;
        private readonly IApplicationContext _context;
        private UserLogWriterSettings _settings;
        /// <summary>
        /// Makes only the first file after Start or new Settings end at midnight; later files use
        /// FileCreationIntervall.
        /// </summary>
        private bool FirstMidnightElapsed = false;
        #endregion

        #region Serializing
        /// <summary>
        /// Returns null when the file does not exist.
        /// </summary>
        public static UserLogWriterSettings LoadSettings(string filename)
        {
            if (File.Exists(filename))
            {
                return Serializer.Deserialize<UserLogWriterSettings>(filename);
            }
            return null;
        }

        public static void SaveSettings(string filename, UserLogWriterSettings settings)
        {
            Serializer.Serialize(settings, filename);
        }

        #endregion Serializing

        /// <summary>
        /// Each assignment resets the midnight rule and applies the settings at once, so a running
        /// writer starts a new file set every time.
        /// </summary>
        public UserLogWriterSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                FirstMidnightElapsed = false;
                EmploySettings();
            }
        }

        /// <summary>
        /// The timer is stopped first. When the settings say not running, it stays stopped and no
        /// file is touched; when running, the interval is refreshed and a new file set begins.
        /// </summary>
        private void EmploySettings()
        {
            _writeTimer.Stop();
            if (_settings.IsRunning)
            {
                _writeTimer.Interval = _settings.WriteIntervall;
                _writeTimer.Start();
                // Under the lock, so a tick or value callback never sees the file half replaced.
                lock (_key)
                    StartNewLogfile(); // StartNewFile on Settings changed
            }
        }       

        /// <summary>
        /// Leaves the writer idle, with no settings, until Settings is assigned.
        /// </summary>
        public UserLogsWriter(IApplicationContext context)
        {
            _context = context;
            InitializeComponent();
        }

        /// <summary>
        /// Starts writing at once only if the passed settings are already marked as running.
        /// </summary>
        public UserLogsWriter(IApplicationContext context, UserLogWriterSettings settings)
        {
            _context = context;
            _settings = settings;
            _writeTimer.Interval = settings.WriteIntervall;
            InitializeComponent();
            if (settings.IsRunning)
            {
                Start();
            }
        }

        private void InitializeComponent()
        {
            _sensorManagement = _context.GetService<SensorManagement>();
            _dataAdapter = _context.GetService<DataAdapter>();
            _writeTimer.Elapsed += WriteTimerOnElapsed;
        }

        /// <summary>
        /// Sets IsRunning on the settings object itself, so whoever holds that object sees the
        /// change, and resets the midnight rule so a split log again ends its first file at
        /// midnight.
        /// </summary>
        public void Start()
        {
            FirstMidnightElapsed = false;
            Settings.IsRunning = true;
            EmploySettings();
        }

        /// <summary>
        /// With IsRunning false, later ticks and any callback still in flight return without
        /// writing.
        /// </summary>
        public void Stop()
        {
            Settings.IsRunning = false;
            EmploySettings();
        }

        /// <summary>
        /// Detaching the handler means later ticks do nothing, even if the timer keeps firing.
        /// </summary>
        public void Dispose()
        {
            _writeTimer.Elapsed -= WriteTimerOnElapsed;
        }

        #region TimerEvents and FileManagement

        /// <summary>
        /// Order inside the lock: make sure the folder exists, roll over if the end time has
        /// passed, then request values, which come back through ValueReceiver.
        /// </summary>
        private void WriteTimerOnElapsed(Object sender, ElapsedEventArgs elapsedEventArgs)
        {
            if (!_settings.IsRunning)
                return;
            lock (_key)
            {
                CheckFolder(_settings.FolderPath);
                CheckFileStatus();
                _dataAdapter.GetMultipleLatestValues(_settings.SelectedValues, ValueReceiver);
            }
        }

        private void CheckFolder(string folderPath)
        {
            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);
        }

        private void CheckFileStatus()
        {
            // Rolls over only once the current time is past the end time. For example, with
            // FileCreationIntervall at 3600000 ms and a file started at 10:15, the first tick
            // after 11:15 opens new files.
            if (DateTime.Compare(DateTime.Now, _logfile.ElapsedTime) <= 0) return;
            StartNewLogfile();
        }

        private void StartNewLogfile()
        {
            // With split on and the first file not yet closed, the end time becomes the next
            // midnight instead. For example, starting at 22:30 gives a file that ends at 00:00,
            // and later files end one interval after they are opened.
            DateTime newFileTime = DateTime.Now.AddMilliseconds(_settings.FileCreationIntervall);
            if (_settings.split && (!FirstMidnightElapsed))
            {
                FirstMidnightElapsed = true;
                DateTime nextMidnight = DateTime.Today.AddDays(1);
                TimeSpan delta = nextMidnight.Subtract(DateTime.Now);
                newFileTime = DateTime.Now.Add(delta);
            }
            _logfile = new Logfile(newFileTime);
            // Minute resolution: two rollovers within the same minute share one file; the new
            // header is appended below the lines already written.
            string date = string.Format("{0:yyyy-MM-dd_HH-mm}.txt", DateTime.Now);
            _logfile.FilePath = Path.Combine(_settings.FolderPath, date);
            // Writes a header into each group's file, so every file starts with its own column
            // names.
            foreach (var values in FileGroups())
                CreateLogfile(FilePathOf(values.Key), values);
        }

        /// <summary>
        /// All values share one file; with separatedFiles each sensor gets its own, named with its
        /// ID in front.
        /// </summary>
        private IEnumerable<IGrouping<string, ValueIdentifier>> FileGroups()
        {
            return _settings.SelectedValues.GroupBy(v => _settings.separatedFiles ? v.SensorID + "_" : "");
        }

        private string FilePathOf(string prefix)
        {
            // The group prefix goes in front of the shared timestamp name; with prefix "", all
            // values go to that base name unchanged.
            return Path.Combine(_settings.FolderPath, prefix + Path.GetFileName(_logfile.FilePath));
        }

        /// <summary>
        /// The header is "Timestamp" followed by one column per value, in the same order that
        /// ValueReceiver writes. The file is opened for appending, so existing lines stay. When
        /// access is denied, a warning is shown and no header is written.
        /// </summary>
        private void CreateLogfile(string filename, IEnumerable<ValueIdentifier> values)
        {
            var sb = new StringBuilder();
            NmeaSensor sensor = null;
            sb.Append("Timestamp");
            foreach (var selectedValue in values)
            {
                // The lookup is repeated only when the sensor ID changes, so neighbouring values
                // of one sensor reuse it.
                if (sensor == null || sensor.ID != selectedValue.SensorID)
                {
                    sensor = _sensorManagement.GetSensorById(selectedValue.SensorID);
                }
                // A value whose sensor is unknown is headed by the sensor ID; its lines write "N/A".
                sb.AppendFormat(",{0}", sensor != null ? sensor.GetFieldName(selectedValue) : selectedValue.SensorID);
            }
            CheckFolder(_settings.FolderPath);
            if (FileAccessSecurityCheck.DirectoryAccessPermitted(_settings.FolderPath))
            {
                using (var sw = new StreamWriter(filename, true))
                {
                    sw.WriteLine(sb);
                    sw.Flush();
                    sw.Close();
                }
            }
            else
            {
                MessageBox.Show(
                @"Unable to wite into folder " + filename + "\nplease make sure, the current user has got write access to this folder.",
                @"write to Folder failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        #endregion

        #region Values
        /// <summary>
        /// Callback of the asynchronous request; its AsyncState must be the request delegate, or
        /// the call returns without reading results. The culture built from "" is the invariant
        /// culture, so decimals use '.' and cannot collide with the comma column separator.
        /// </summary>
        void ValueReceiver(IAsyncResult ar)
        {
            lock (_key)
            {
                var culture = new CultureInfo("");
                var del = ar.AsyncState as DataAdapter.MultipleLatestRequestDelegate;
                if (del == null)
                    return;
                if (!_settings.IsRunning)
                    return;
                var dataItems = del.EndInvoke(ar);
                if (dataItems == null)
                    return;
                foreach (var values in FileGroups())
                {
                    var sb = new StringBuilder();
                    // No culture is passed here, so the ':' in the time part follows the current
                    // culture's time separator.
                    sb.AppendFormat("{0:yyyy-MM-dd_HH:mm:ss}", DateTime.Now);
                    foreach (var selectedValue in values)
                    {
                        // A value with no matching item writes "N/A", so the columns stay aligned
                        // with the header.
                        var dataItem = dataItems.Find(x => x.SmartDiValueIdentifier.Equals(selectedValue));
                        if (dataItem == null)
                        {
                            sb.AppendFormat(",{0}", "N/A");
                        }
                        else
                        {
                            sb.AppendFormat(culture, ",{0}", dataItem.Value);
                        }
                    }
                    string filePath = FilePathOf(values.Key);
                    try
                    {
                        if (FileAccessSecurityCheck.DirectoryAccessPermitted(filePath))
                        {
                            using (var sw = new StreamWriter(filePath, true))
                            {
                                sw.WriteLine(sb.ToString());
                                sw.Flush();
                                sw.Close();
                            }
                        }
                        else
                        {
                            MessageBox.Show(
                                @"Unable to wite into folder " + filePath +
                                "\nplease make sure, the current user has got write access to this folder.",
                                @"write to Folder failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    catch (Exception e)
                    {
                        // Only an exact IOException is swallowed, and that group's line is lost
                        // while the other groups are still written; subclasses such as
                        // FileNotFoundException are thrown again.
                        if (e.GetType() != typeof (IOException))
                            throw;
                    }
                }
            }
        }
        #endregion
    }
}
