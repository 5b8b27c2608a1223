using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using OceanView.Control;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.VelvaVio;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// UserLogsWriter joined to SensorManagement and the DataAdapter as Program joins them, with a
    /// device on 127.0.0.1 for SDI-U1 and no device for SDI-U9; files go to a temp folder.
    /// </summary>
    public class UserLogsTests : IDisposable
    {
        private readonly ApplicationContext _context = new ApplicationContext();
        private readonly SensorManagement _sensors = new SensorManagement();
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "h11userlogs" + Guid.NewGuid().ToString("N"));
        private readonly ValueIdentifier _first = new ValueIdentifier("SDI-U1", "DS0,0", 6);
        private readonly ValueIdentifier _missing = new ValueIdentifier("SDI-U9", "DS0,0", 6);
        private readonly ValueIdentifier _second = new ValueIdentifier("SDI-U1", "DS0,0", 7);
        private UserLogsWriter _writer;
        private TcpDevice _device;

        public UserLogsTests()
        {
            _context.AddService(_sensors);
            _context.AddService(new DataAdapter(new IDataSource[] { new DatasetTelegramQueue(_context) }));
        }

        public void Dispose()
        {
            _writer?.Stop();
            _sensors.UnregisterAllSensors();
            _device?.Dispose();
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Connects SDI-U1, which sends its data set, and waits until its fields are described.
        /// </summary>
        private void ConnectSensor(int port)
        {
            // Sends its data set every 200 ms, as a device does, until the sensor disconnects.
            _device = new TcpDevice(port, 200, true, TcpDevice.Line("$PSDS0,0,1,W,0,7,12.500,35.100"));
            _sensors.RegisterSensor(new PortConfig("127.0.0.1", port, "SDI-U1", PortConfig.SensorInterfaceCode.Ethernet));
            for (int i = 0; i < 200 && _sensors.GetSensorById("SDI-U1").GetFieldName(_second) == null; i++)
                Thread.Sleep(50);
        }

        /// <summary>
        /// Starts the writer as FrmMain hands it settings and waits until the files hold the lines.
        /// </summary>
        private void Run(UserLogWriterSettings settings, Func<List<string>, bool> done)
        {
            settings.FolderPath = _folder;
            settings.IsRunning = true;
            settings.SelectedValues = new List<ValueIdentifier> { _first, _missing, _second };
            _writer = new UserLogsWriter(_context);
            _writer.Settings = settings;
            for (int i = 0; i < 60 && !done(Lines()); i++)
                Thread.Sleep(50);
            _writer.Stop();
        }

        private List<string> Lines(string prefix = "")
        {
            return Directory.GetFiles(_folder, prefix + "20*.txt").OrderBy(f => f).SelectMany(File.ReadAllLines).ToList();
        }

        [Fact]
        public void WritesHeaderAndRowsWithNaInTheColumnOfTheMissingSensor()
        {
            ConnectSensor(5111);
            Run(new UserLogWriterSettings { WriteIntervall = 100 }, lines => lines.Count >= 3);

            var lines = Lines();
            Assert.Equal("Timestamp,Field 7,SDI-U9,Field 8", lines[0]);
            Assert.EndsWith(",12.5,N/A,35.1", lines[1]);
            Assert.All(lines.Skip(1), line => Assert.Equal(4, line.Split(',').Length));
        }

        [Fact]
        public void StartsANewFileAtTheFileIntervalWithoutLosingTheRowsWritten()
        {
            ConnectSensor(5112);
            // Within one minute the next file has the same name, so its header follows the rows.
            Run(new UserLogWriterSettings { WriteIntervall = 100, FileCreationIntervall = 1000 },
                lines => lines.Count(l => l.StartsWith("Timestamp")) >= 2);

            var lines = Lines();
            int next = lines.FindIndex(1, l => l.StartsWith("Timestamp"));
            Assert.True(next > 1, string.Join("\n", lines));
            Assert.All(lines.Take(next).Skip(1), line => Assert.EndsWith(",12.5,N/A,35.1", line));
        }

        [Fact]
        public void SeparatedFilesGiveEachSensorItsOwnFile()
        {
            ConnectSensor(5113);
            Run(new UserLogWriterSettings { WriteIntervall = 100, separatedFiles = true },
                lines => Directory.GetFiles(_folder).Length == 2 && Lines("SDI-U9_").Count >= 2);

            Assert.Equal("Timestamp,Field 7,Field 8", Lines("SDI-U1_")[0]);
            Assert.EndsWith(",12.5,35.1", Lines("SDI-U1_")[1]);
            Assert.Equal("Timestamp,SDI-U9", Lines("SDI-U9_")[0]);
            Assert.EndsWith(",N/A", Lines("SDI-U9_")[1]);
        }
    }
}
