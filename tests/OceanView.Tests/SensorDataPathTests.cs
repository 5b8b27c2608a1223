/*
 * Follows data from a local TCP device through a registered sensor into the buffers that
 * OceanView.Program's GetDataSources returns, the DataAdapter over them, and a LogsWriter. The
 * constructor gets the sources by reflection with a context that holds only SensorManagement, and
 * it wraps them in one DataAdapter. Connect starts a TcpDevice and registers an Ethernet sensor on
 * the same port. WaitForCount polls the adapter's total until the expected number of data sets has
 * arrived. The later tests parse telegrams directly, with no device. Port 5806 is used by several
 * tests; Dispose unregisters the sensors and disposes the device after each of them, and the tests
 * do not run in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using OceanView.Control;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.VelvaVio;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// Sensors registered in SensorManagement, their data read over TCP from 127.0.0.1, and the
    /// buffer, DataAdapter and LogsWriter joined to them as Program joins them.
    /// </summary>
    public class SensorDataPathTests : IDisposable
    {
        private readonly ApplicationContext _context = new ApplicationContext();
        private readonly SensorManagement _sensors = new SensorManagement();
        /// <summary>
        /// Kept as the list GetDataSources returned, so a test can pick out one source by its type.
        /// </summary>
        private readonly List<IDataSource> _sources;
        private readonly DataAdapter _adapter;
        /// <summary>
        /// Only one device is kept, and each test starts at most one.
        /// </summary>
        private TcpDevice _device;

        public SensorDataPathTests()
        {
            _context.AddService(_sensors);
            var getDataSources = typeof(DataAdapter).Assembly.GetType("OceanView.Program")
                .GetMethod("GetDataSources", BindingFlags.NonPublic | BindingFlags.Static);
            // Called after SensorManagement has been added to the context.
            _sources = ((IEnumerable<IDataSource>)getDataSources.Invoke(null, new object[] { _context })).ToList();
            _adapter = new DataAdapter(_sources);
        }

        /// <summary>
        /// A device on 127.0.0.1:port that sends the given lines once connected.
        /// </summary>
        private NmeaSensor Connect(int port, string id, params string[] lines)
        {
            _device = new TcpDevice(port, 0, false, lines);
            _sensors.RegisterSensor(new PortConfig("127.0.0.1", port, id, PortConfig.SensorInterfaceCode.Ethernet));
            return _sensors.GetSensorById(id);
        }

        private void WaitForCount(int count)
        {
            // At most 100 waits of 50 ms, about 5 s. The equality after the loop also fails if
            // more data sets arrive than expected.
            for (int i = 0; i < 100 && _adapter.GetTotalCount() < count; i++)
                Thread.Sleep(50);
            Assert.Equal(count, _adapter.GetTotalCount());
        }

        public void Dispose()
        {
            _sensors.UnregisterAllSensors();
            _device?.Dispose();
        }

        /// <summary>
        /// The raw log a LogsWriter joined to the sensors writes of a device sending line: read after
        /// the writer's first timed write, or, without waitForWrite, right after Shutdown.
        /// </summary>
        private string RawLog(int port, string id, string line, bool waitForWrite)
        {
            // Not added to the context; the writer is given the sensors directly.
            var logs = new LogsWriter(_sensors);
            // A new folder for each call, so the single file found after Shutdown can only come
            // from this run.
            string folder = Path.Combine(Path.GetTempPath(), "h8logs" + Guid.NewGuid().ToString("N"));
            logs.ChangeFolder(folder);
            logs.WritesLogs = true;
            try
            {
                var sensor = Connect(port, id, line);
                WaitForCount(1);

                var latest = _adapter.GetLatestContainingValue(new ValueIdentifier(id, "DS0,0", 6));
                // The adapter's container keeps the sensor it came from as its Origin.
                Assert.Same(sensor, latest.Origin);
                // The writer takes the data set after the buffer does; it writes every 5 s.
                Thread.Sleep(100);
                // With waitForWrite set, the loop makes up to 80 waits of 100 ms for a non-empty
                // file, which is longer than the writer's 5 s period. Without it the loop does not
                // run, and Shutdown alone has to write the waiting data set.
                for (int i = 0; i < 80 && waitForWrite && !(Directory.Exists(folder) && Directory.GetFiles(folder).Any(f => new FileInfo(f).Length > 0)); i++)
                    Thread.Sleep(100);
                logs.Shutdown();
                // Single fails if the writer made no file or more than one.
                string file = Directory.GetFiles(folder).Single();
                // The file name has to begin with the sensor ID and an underscore.
                Assert.StartsWith(id + "_", Path.GetFileName(file));
                return File.ReadAllText(file);
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DataSetReachesDataAdapterAndTheLogFileWithItsOrigin()
        {
            string line = TcpDevice.Line("$PSDS0,0,1,W,0,7,12.500,35.100");
            // The log line has to end with ']' and then the raw telegram; nothing before the
            // bracket is checked.
            Assert.EndsWith("]" + line, RawLog(5801, "SDI-T1", line, true));
            // With DS0 counted as index 0, index 6 here is 12.500 and index 5 is the 7 before it.
            Assert.Equal(12.5, _adapter.GetLatestContainingValue(new ValueIdentifier("SDI-T1", "DS0,0", 6)).GetValue(new ValueIdentifier("SDI-T1", "DS0,0", 6)));
        }

        [Fact]
        public void DataSetStillWaitingAtShutdownIsWritten()
        {
            string line = TcpDevice.Line("$PSDS0,0,1,W,0,9,3.250");
            Assert.EndsWith("]" + line, RawLog(5805, "SDI-T5", line, false));
        }

        [Fact]
        public void DataSetsReceivedWhileLoggingIsOffAreNotKept()
        {
            var logs = new LogsWriter(_sensors);
            // The writer's private waiting list is read by reflection. WritesLogs is never set on
            // this writer.
            var waiting = (System.Collections.ICollection)typeof(LogsWriter).GetField("_outBuffer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(logs);
            try
            {
                Connect(5806, "SDI-T6", TcpDevice.Line("$PSDS0,0,1,W,0,9,3.250"));
                WaitForCount(1);
                // The writer takes the data set after the buffer does, and its timed pass (every 5 s) drops it.
                for (int i = 0; i < 40 && waiting.Count == 0; i++)
                    Thread.Sleep(100);
                // Gives the timed pass up to 15 s to empty the list.
                for (int i = 0; i < 150 && waiting.Count > 0; i++)
                    Thread.Sleep(100);
                Assert.Equal(0, waiting.Count);
            }
            finally
            {
                logs.Shutdown();
            }
        }

        [Fact]
        public void SimTelegramOfAMicroDiDoesNotBreakTheBuffer()
        {
            // The SIM line comes first. Both lines count in the adapter, but the data set queue
            // must hold only the DS0 telegram.
            Connect(5802, "UDI-T2", TcpDevice.Line("$PSSIM,0,1,W,0,Orientation stored"), TcpDevice.Line("$PSDS0,0,1,W,0,8,1.250"));
            WaitForCount(2);

            var latest = _adapter.GetLatestContainingValue(new ValueIdentifier("UDI-T2", "DS0,0", 6));
            Assert.Equal(1.25, latest.GetValue(new ValueIdentifier("UDI-T2", "DS0,0", 6)));
            var queue = _sources.OfType<DatasetTelegramQueue>().Single();
            Assert.Equal("DS0", queue.GetTelegrams().Single().MessageType);
        }

        [Fact]
        public void DataSetsThatShrinkAndGrowAgainKeepOneDescriptorPerField()
        {
            // The sensor describes data sets only once StartListening has returned, so the device
            // waits before its first line.
            _device = new TcpDevice(5806, 200, false, string.Empty, TcpDevice.Line("$PSDS0,0,1,W,0,1,2.000,3.000"),
                TcpDevice.Line("$PSDS0,0,1,W,0,2"), TcpDevice.Line("$PSDS0,0,1,W,0,3,2.000,3.000"));
            _sensors.RegisterSensor(new PortConfig("127.0.0.1", 5806, "SDI-T6", PortConfig.SensorInterfaceCode.Ethernet));
            var sensor = _sensors.GetSensorById("SDI-T6");
            WaitForCount(3);

            // The longest lines have 8 fields with DS0 as index 0, and the 6-field line lies
            // between them. The descriptors must still be exactly indices 0 to 7, with no second
            // entry for 6 or 7.
            Assert.Equal(Enumerable.Range(0, 8), sensor.DescriptorCollection["DS0,0"].Select(d => d.ValueIndex));
        }

        [Fact]
        public void ShortIdTelegramDoesNotStopTheDataSetsAfterIt()
        {
            // The ID line has only two fields after its type. The data set behind it must still
            // arrive, and it is the only line counted.
            Connect(5807, "SDI-T7", TcpDevice.Line("$PSDPV,0,1"), TcpDevice.Line("$PSDS0,0,1,W,0,4,1.500"));
            WaitForCount(1);
        }

        [Fact]
        public void TelegramWithABadChecksumIsRefused()
        {
            // The checksum of this line is not zero, so the *00 below does not match it.
            Assert.NotEqual(0, NmeaTelegram.calcChecksum("$PSDS0,0,1,W,0,1,99.000"));
            Connect(5803, "SDI-T3", "$PSDS0,0,1,W,0,1,99.000*00\r\n", TcpDevice.Line("$PSDS0,0,1,W,0,2,2.000"));
            WaitForCount(1);
            // An extra wait, so a late arrival of the refused line would raise the count checked
            // below.
            Thread.Sleep(200);

            var identifier = new ValueIdentifier("SDI-T3", "DS0,0", 6);
            Assert.Equal(1, _adapter.GetTotalCount());
            Assert.Equal(2.0, _adapter.GetLatestContainingValue(identifier).GetValue(identifier));
        }

        [Fact]
        public void DataAdapterReturnsTheBufferedRangeSortedAndThinned()
        {
            DateTime start = DateTime.Now;
            // Ten data sets, each carrying its number from 1 to 10 at index 5.
            Connect(5804, "SDI-T4", Enumerable.Range(1, 10).Select(i => TcpDevice.Line("$PSDS0,0,1,W,0," + i)).ToArray());
            WaitForCount(10);

            // The sources' containers are collected in a HashSet, so only the sort restores their order.
            var range = _adapter.GetDataSorted(start, 4);
            // From the ten values sorted by time, four are kept: 1, 3, 6 and 9.
            Assert.Equal(new[] { 1, 3, 6, 9 }, range.Select(c => (int)c.GetValues()[5]));
        }

        [Fact]
        public void GpsFixKeepsTheLeadingZerosOfItsTimeAndDateAndGgaTakesTodaysDate()
        {
            // GenericNmeaSensor turns an RMC line into a fix telegram; the class reads GGA too.
            var rmc = new GPSfixDataTelegram(TcpDevice.Line("$GPRMC,083559.50,A,4717.11437,N,00833.91522,E,0.004,77.52,091202,,,A"));
            var gga = new GPSfixDataTelegram(TcpDevice.Line("$GPGGA,083559.00,4717.11437,N,00833.91522,E,1,08,1.01,499.6,M,48.0,M,,"));

            // The six-digit time keeps its leading zero and drops its fraction, and the
            // day-month-year date field comes out as year-month-day with dashes.
            Assert.Equal("08:35:59", rmc.Time);
            Assert.Equal("02-12-09", rmc.Date);
            Assert.Equal(new DateTime(2002, 12, 9, 8, 35, 59), rmc.UTCDateTime);
            // Field 9 of GGA is the altitude, not a date.
            Assert.Null(gga.Date);
            // With no date in the GGA line, the time of day is put on the current local date.
            Assert.Equal(DateTime.Now.Date.Add(new TimeSpan(8, 35, 59)), gga.UTCDateTime);
        }

        [Fact]
        public void ReceivedDatabaseSetAndCellDataTelegramsReadTheirFields()
        {
            // The factory a TCP sensor's link decodes its lines with; the BPC layout is kept for the BCD.
            var factory = NmeaTelegramFactory.createTelegramFactory();
            // The first two fields are the receiver and sender, and everything after the date and
            // time, commas included, becomes Payload.
            var set = (DataBaseSetTelegram)factory.Create(TcpDevice.Line("$PSDB1,0,1,W,2024-03-05,10:00:00,$PSDS0,0,1,W,0,7,12.500"));
            factory.Create(TcpDevice.Line("$PSBPC,0,1,W,0,0,0,0,0,0,0,0,4,4,0,2"));
            var cells = (BatteryCellDataTelegram)factory.Create(TcpDevice.Line(
                "$PSBCD,0,1,W,3,1,n/a,11:00:00,10,3.300,3.310,3.320,3.330,13.26,1.5,80,20.5,21.5,22.5,0012,0000,0000,0000,1,0,1,0,1.5,2.5,3.5,4.5"));

            Assert.Equal(0, set.Receiver);
            Assert.Equal(1, set.Sender);
            Assert.Equal("$PSDS0,0,1,W,0,7,12.500", set.Payload);
            // The four cell voltages are read in order, and each 1 or 0 signal field turns into
            // true or false.
            Assert.Equal(new[] { 3.3, 3.31, 3.32, 3.33 }, cells.CellVoltages);
            Assert.Equal(new[] { true, false, true, false }, new[] { cells.Signal1, cells.Signal2, cells.Signal3, cells.Signal4 });
            Assert.Equal(new[] { 1.5, 2.5, 3.5, 4.5 }, new[] { cells.Data1, cells.Data2, cells.Data3, cells.Data4 });
            Assert.Equal("0012", cells.Warnings);
            // A date that does not parse falls back to 1970-01-01.
            Assert.Equal(new DateTime(1970, 1, 1, 11, 0, 0), cells.Date);
        }

        [Fact]
        public void LinkOfATcpSensorCountsAsListeningAndClosesAndUnsubscribesWithoutAPort()
        {
            var sensor = Connect(5806, "SDI-T6", TcpDevice.Line("$PSDS0,0,1,W,0,1,1.000"));
            WaitForCount(1);
            // The link is a private field of NmeaSensor, read by reflection.
            var layer = (NMEAProtocolLayer)typeof(NmeaSensor).GetField("_comLayer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sensor);

            // For a TCP link that has delivered data, IsListening must be true, and Unsubscribe
            // and Close must complete without a serial port.
            Assert.True(layer.IsListening);
            layer.Unsubscribe();
            layer.Close();
        }
    }
}
