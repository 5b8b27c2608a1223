/*
 * Writes the raw data of incoming telegrams to text log files, one file per origin ID. The
 * telegram event only appends to _outBuffer under _key. A five-second timer takes _writeKey,
 * empties the buffer and writes it, opening a writer for each origin on first use. ChangeFolder
 * closes all writers, so the next pass opens new timestamped files in the new folder. Shutdown
 * stops the timer, unhooks the event, writes what is left and closes the files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.Helpers;
using Timer = System.Timers.Timer;

namespace OceanView.Control
{
    class LogsWriter
    {
        /// <summary>
        /// Holds one append-mode writer per origin ID, opened on the first telegram of that ID.
        /// ChangeFolder clears the entries; Shutdown closes the writers but keeps the entries.
        /// </summary>
        private readonly Dictionary<string, StreamWriter> _files = new Dictionary<string, StreamWriter>();
        private readonly SensorManagement _sensorManagement;
        private string FolderPath { get; set; }
        /// <summary>
        /// Fires every 5000 ms on a thread-pool thread until stopped, and each tick runs one write
        /// pass.
        /// </summary>
        private readonly Timer _writeTimeout = new Timer(5000) { AutoReset = true, };
        private readonly List<IDataContainer> _outBuffer = new List<IDataContainer>();
        private readonly object _key = new object();
        /// <summary>
        /// Held while the writers are used, so a timed pass, ChangeFolder and Shutdown never overlap.
        /// </summary>
        private readonly object _writeKey = new object();

        /// <summary>
        /// Leaves FolderPath null and WritesLogs false, so each tick drops the buffered telegrams
        /// until WritesLogs is set and ChangeFolder supplies a folder.
        /// </summary>
        public LogsWriter(SensorManagement sensorManagement)
        {
            this._sensorManagement = sensorManagement;
            this.InitializeComponent();
        }

        public LogsWriter(string folderPath, SensorManagement sensorManagement, bool writesLogs)
        {
            this.FolderPath = folderPath;
            this._sensorManagement = sensorManagement;
            this.WritesLogs = writesLogs;
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this._writeTimeout.Start();
            this._writeTimeout.Elapsed += this.WriteTimeoutOnElapsed;
            _sensorManagement.SensorDatasetTelegramReceived += this.SensorManagementOnSensorDatasetTelegramReceived;
        }

        public bool WritesLogs { get; set; }

        private void SensorManagementOnSensorDatasetTelegramReceived(object sender, IDataContainer dsTele)
        {
            lock (_key)
            {
                _outBuffer.Add(dsTele);
            }
        }

        private void WriteTimeoutOnElapsed(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
        {
            // A tick while the last pass still writes, or shows its message box, is skipped.
            if (!Monitor.TryEnter(this._writeKey))
                return;
            try
            {
                this.WriteLogs();
            }
            finally
            {
                Monitor.Exit(this._writeKey);
            }
        }

        private void WriteLogs()
        {
            // While logging is off, the waiting telegrams are dropped, so _outBuffer does not grow.
            if (this.WritesLogs)
            {
                // Thrown before the buffer is copied, so the waiting telegrams stay in _outBuffer
                // for a later pass.
                if( this.FolderPath == null)
                {
                    throw new DirectoryNotFoundException("Logswriter - Target directory not set");
                }

                List<IDataContainer> buffer = new List<IDataContainer>();

                // Copying and clearing under _key holds up the event handler only for the copy,
                // not for the file writes.
                lock (this._key)
                {
                    foreach (IDataContainer dataContainer in this._outBuffer)
                        buffer.Add(dataContainer);

                    this._outBuffer.Clear();
                }

                foreach (IDataContainer dsTele in buffer)
                {
                    string fileName = dsTele.Origin.ID;
                    if (fileName != null && ! fileName.Equals("ID not set"))
                    {
                        if (!_files.ContainsKey(fileName))
                        {
                            if (!Directory.Exists(this.FolderPath))
                            {
                                Directory.CreateDirectory(this.FolderPath);
                            }
                            // For origin "A1" at 09:15:02, the name is A1_, then the date parts,
                            // then -09-15-02.txt. Because the time is part of the name, each
                            // ChangeFolder starts new files.
                            string path = Path.Combine(this.FolderPath, String.Format("{0}_{1:yyyy-MM-dd-HH-mm-ss}.txt", fileName, DateTime.Now));

                            if (FileAccessSecurityCheck.DirectoryAccessPermitted(path))
                            {
                                _files.Add(fileName, new StreamWriter(path, true) { AutoFlush = true });
                            }
                            else
                            {
                                // A message box opens from the timer thread. No writer is added,
                                // so this telegram is not written.
                                System.Windows.Forms.MessageBox.Show("Unable to wite into folder " + path + "\nplease make sure, the current user has got write access to this folder.", "write to Folder failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);        
                            }
                        }

                        // If the access check failed, no writer exists and this telegram is lost;
                        // the next telegram of that ID runs the check again.
                        if (dsTele.RawData != null && _files.ContainsKey(fileName))
                        {
                            string log = AssembleLogEntry(dsTele);
                            _files[fileName].Write(log);
                        }
                    }
                }
            }
            else
            {
                lock (this._key)
                    this._outBuffer.Clear();
            }
        }

        private static string AssembleLogEntry(IDataContainer dsTele)
        {
            // The argument order puts the milliseconds ({2}) before the raw data ({1}). A stamp of
            // 09:15:02.007 gives the date parts and -09-15-02-007 in brackets, followed directly
            // by RawData, with no separator added.
            return String.Format("[{0:yyyy-MM-dd-HH-mm-ss}-{2:D3}]{1}", 
                dsTele.SystemTimestamp, dsTele.RawData, dsTele.SystemTimestamp.Millisecond);
        }

        public void Shutdown()
        {
            this._writeTimeout.Stop();
            this._sensorManagement.SensorDatasetTelegramReceived -= this.SensorManagementOnSensorDatasetTelegramReceived;
            // Waits for a running pass to end, since Stop does not cancel a tick that is already
            // inside WriteLogs.
            lock (this._writeKey)
            {
                // Telegrams still waiting in _outBuffer are written before the files close.
                this.WriteLogs();
                foreach (StreamWriter f in this._files.Values)
                {
                    f.Flush();
                    f.Close();
                }
            }
            this._writeTimeout.Elapsed -= this.WriteTimeoutOnElapsed;
        }

        public void ChangeFolder(string logsFolder)
        {
            // The timer is stopped while the writers close and restarted afterwards. Telegrams
            // that arrive meanwhile stay in _outBuffer and are written to files in the new folder.
            this._writeTimeout.Stop();
            lock (this._writeKey)
            {
                this.FlushAndCloseAll();
                this.FolderPath = logsFolder;
            }
            this._writeTimeout.Start();
        }

        private void FlushAndCloseAll()
        {
            foreach (StreamWriter f in this._files.Values)
            {
                f.Flush();
                f.Close();
            }
            this._files.Clear();
        }
    }
}
