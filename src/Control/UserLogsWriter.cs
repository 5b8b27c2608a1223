using System;
using System.Globalization;
using System.IO;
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
    /// <summary>
    /// Writes the selected readings as CSV lines to timestamped files on a timer, rolling over to a
    /// new file by interval or at midnight.
    /// </summary>
    class UserLogsWriter : IDisposable
    {
        #region Fields
        private SensorManagement _sensorManagement;
        private readonly Timer _writeTimer = new Timer();
        private readonly object _key = new object();
        private DataAdapter _dataAdapter;
        private Logfile _logfile;
        private readonly IApplicationContext _context;
        private UserLogWriterSettings _settings;
        /// <summary>
        /// Makes only the first file after Start end at midnight; later files use
        /// FileCreationIntervall.
        /// </summary>
        private bool FirstMidnightElapsed = false;
        #endregion

        #region Serializing
        public static UserLogWriterSettings LoadSettings(string filename)
        {
            if (File.Exists(filename))
            {
                var setup = Serializer.Deserialize<UserLogWriterSettings>(filename);
                return setup;
            }
            return null;
        }

        public static void SaveSettings(string filename, UserLogWriterSettings settings)
        {
            Serializer.Serialize(settings, filename);
        }

        #endregion Serializing

        public UserLogWriterSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                EmploySettings();
            }
        }

        /// <summary>
        /// Every settings change restarts the timer and starts a new file, so the column header
        /// always matches SelectedValues.
        /// </summary>
        private void EmploySettings()
        {
            _writeTimer.Stop();
            if (_settings.IsRunning)
            {
                _writeTimer.Interval = _settings.WriteIntervall;
                _writeTimer.Start();
                StartNewLogfile(); // StartNewFile on Settings changed
            }
        }       

        public UserLogsWriter(IApplicationContext context)
        {
            _context = context;
            InitializeComponent();
        }

        public UserLogsWriter(IApplicationContext context, UserLogWriterSettings settings)
        {
            _context = context;
            _settings = settings;
            // Sets Interval before Start, because EmploySettings only sets it while running.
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

        public void Start()
        {
            // Resets so that the first file after a restart is again cut at midnight.
            FirstMidnightElapsed = false;
            Settings.IsRunning = true;
            EmploySettings();
        }

        public void Stop()
        {
            Settings.IsRunning = false;
            EmploySettings();
        }

        /// <summary>
        /// Only unhooks the handler; the timer itself is not stopped here.
        /// </summary>
        public void Dispose()
        {
            _writeTimer.Elapsed -= WriteTimerOnElapsed;
        }

        #region TimerEvents and FileManagement

        /// <summary>
        /// Runs on a thread-pool thread; the lock keeps rollover and line writes from interleaving.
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
            // Keeps the current file until its end time has passed.
            if (DateTime.Compare(DateTime.Now, _logfile.ElapsedTime) <= 0) return;
            StartNewLogfile();
        }

        private void StartNewLogfile()
        {
            DateTime newFileTime = DateTime.Now.AddMilliseconds(_settings.FileCreationIntervall);
            if (_settings.split && (!FirstMidnightElapsed))
            {
                FirstMidnightElapsed = true;
                // Time until next midnight; at 22:30 delta is 1:30, so the file ends at 00:00.
                DateTime z = DateTime.Today.AddDays(1);
                TimeSpan delta = z.Subtract(DateTime.Now);
                newFileTime = DateTime.Now.Add(delta);
            }
            _logfile = new Logfile(newFileTime);
            // Minute resolution: two rollovers within the same minute write to the same file,
            // overwriting its header.
            string date = string.Format("{0:yyyy-MM-dd_HH-mm}.txt", DateTime.Now);
            _logfile.FilePath = Path.Combine(_settings.FolderPath, date);
            CreateLogfile(_logfile.FilePath);
        }

        private void CreateLogfile(string filename)
        {
            var sb = new StringBuilder();
            NmeaSensor sensor = null;
            sb.Append("Timestamp");
            if (_settings.SelectedValues != null)
            {
                foreach (var selectedValue in _settings.SelectedValues)
                {
                    // Looks a sensor up again only when the sensor ID changes, so consecutive
                    // values from one sensor share one lookup.
                    if (sensor == null || sensor.ID != selectedValue.SensorID)
                    {
                        sensor = _sensorManagement.GetSensorById(selectedValue.SensorID);
                    }
                    // Values whose sensor is unknown get no header column, but a value column is
                    // still written per line.
                    if (sensor != null)
                    {
                        string fieldName = sensor.GetFieldName(selectedValue);
                        sb.AppendFormat(",{0}", fieldName);
                    }
                }
            }
            CheckFolder(_settings.FolderPath);
            if (FileAccessSecurityCheck.DirectoryAccessPermitted(_settings.FolderPath))
            {
                using (var sw = new StreamWriter(filename, false))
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
        void ValueReceiver(IAsyncResult ar)
        {
            lock (_key)
            {
                // Invariant culture makes decimal points '.', so commas only ever separate
                // columns.
                var culture = new CultureInfo("");
                var del = ar.AsyncState as DataAdapter.MultipleLatestRequestDelegate;
                if (del == null)
                    return;
                // Drops results that arrive after Stop.
                if (!_settings.IsRunning)
                    return;
                var dataItems = del.EndInvoke(ar);
                if (dataItems == null)
                    return;
                var sb = new StringBuilder();
                sb.AppendFormat("{0:yyyy-MM-dd_HH:mm:ss}", DateTime.Now);
                foreach(var selectedValue in _settings.SelectedValues)
                {
                    var dataItem = dataItems.Find(x => x.SmartDiValueIdentifier.Equals(selectedValue));
                    if (dataItem == null)
                    {
                        // Keeps column alignment when a value is missing.
                        sb.AppendFormat(",{0}", "N/A");
                    }
                    else
                    {
                        var x = dataItem.Value;
                        sb.AppendFormat(culture, ",{0}", x);
                    }
                }
                try
                {
                    if (FileAccessSecurityCheck.DirectoryAccessPermitted(_logfile.FilePath))
                    {
                        var sw = new StreamWriter(_logfile.FilePath, true);
                        sw.WriteLine(sb.ToString());
                        sw.Flush();
                        sw.Close();
                    }
                    else
                    {
                        MessageBox.Show(
                            @"Unable to wite into folder " + _logfile.FilePath +
                            "\nplease make sure, the current user has got write access to this folder.",
                            @"write to Folder failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception e)
                {
                    // Only IOException, such as a locked file, is swallowed; that reading line is
                    // lost.
                    if (e.GetType() != typeof (IOException))
                        throw;
                }                
            }
        }
        #endregion
    }
}
