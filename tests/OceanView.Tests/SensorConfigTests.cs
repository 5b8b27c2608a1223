/*
 * Tests sensor configuration. It covers saving a live sensor's custom name, field names, units and
 * configurations to a file and reading them back, the firmware check in the configuration window,
 * and the text that several telegrams produce. In the two live tests a TcpDevice is started on a
 * local port and an Ethernet sensor is registered for it. Each then polls until the sensor has
 * seen the device's data before changing anything. Dispose unregisters every sensor before it
 * disposes the device. The telegram tests compare each telegram's strings with lines built by
 * TcpDevice.Line. Some also check that reading a string changes the telegram's state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Dialog;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.Helpers;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.VelvaVio;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// The per-sensor file as the sensor configuration window writes it (SerSensorV2) and
    /// SensorManagement reads it back, the timer telegram the window sends, and the firmware that
    /// gets configuration files.
    /// </summary>
    public class SensorConfigTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own
        /// SensorManagement.
        /// </summary>
        private readonly SensorManagement _sensors = new SensorManagement();
        /// <summary>
        /// Set only by the tests that start a device, hence the null check in Dispose.
        /// </summary>
        private TcpDevice _device;

        public void Dispose()
        {
            _sensors.UnregisterAllSensors();
            _device?.Dispose();
        }

        [Fact]
        public void SensorFileOfAConnectedSensorRestoresNameFieldsUnitsAndConfigurations()
        {
            // Sends its data set every 200 ms, as a device does, until the sensor disconnects.
            _device = new TcpDevice(5991, 200, true, TcpDevice.Line("$PSDS0,0,1,W,0,7,12.500"));
            _sensors.RegisterSensor(new PortConfig("127.0.0.1", 5991, "SDI-T9", PortConfig.SensorInterfaceCode.Ethernet));
            var sensor = (SmartDi)_sensors.GetSensorById("SDI-T9");
            // Polled by key: enumerating the descriptors while the first data set adds its key throws.
            for (int i = 0; i < 200 && !(sensor.DescriptorCollection.TryGetValue("DS0,0", out var fields) && fields.Count >= 7); i++)
                Thread.Sleep(50);

            // Default names count from one, so index 6 starts as Field 7 and index 5 is Field 6.
            // Index 5 is never renamed, which shows that loading the file leaves other fields
            // alone.
            var value = new ValueIdentifier("SDI-T9", "DS0,0", 6);
            sensor.CustomName = "Buoy";
            sensor.GetFirstDataFieldGroup()[6].Name = "Temperature";
            sensor.GetFirstDataFieldGroup()[6].Unit = "degC";
            sensor.Configurations = new Dictionary<string, string> { { "sea.cfg", "Sea" } };
            string file = Path.Combine(Path.GetTempPath(), "h9sensor" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // The file is written while the custom values are set. They are then reset, so
                // only LoadSensorConfig can bring them back.
                Serializer.Serialize(new SerSensorV2(sensor), file);
                sensor.CustomName = "";
                sensor.GetFirstDataFieldGroup()[6].Name = "Field 7";
                sensor.GetFirstDataFieldGroup()[6].Unit = "";
                sensor.Configurations = null;

                _sensors.LoadSensorConfig(sensor, file);

                Assert.Equal("Buoy", sensor.CustomName);
                Assert.Equal("Temperature", sensor.GetFieldName(value));
                Assert.Equal("degC", sensor.GetFieldUnit(value));
                Assert.Equal("Field 6", sensor.GetFieldName(new ValueIdentifier("SDI-T9", "DS0,0", 5)));
                Assert.Equal("Sea", sensor.Configurations["sea.cfg"]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Firmware6Point2IsOlderThan6Point14AndGetsNoConfigurationFiles()
        {
            // The version line holds 6.2 as its sixth field after the type, and the loop below
            // waits until this reaches SWVersion.
            _device = new TcpDevice(5992, 200, true, TcpDevice.Line("$PSDPV,0,1,W,0,SDI-T8,6.2,1.0"));
            var context = new ApplicationContext();
            context.AddService(_sensors);
            context.AddService(new DataAdapter(new IDataSource[0]));
            _sensors.RegisterSensor(new PortConfig("127.0.0.1", 5992, "SDI-T8", PortConfig.SensorInterfaceCode.Ethernet));
            var sensor = (SmartDi)_sensors.GetSensorById("SDI-T8");
            for (int i = 0; i < 200 && sensor.SWVersion != "6.2"; i++)
                Thread.Sleep(50);
            // Set once the version has arrived, so the window sees a sensor that has a
            // configuration and firmware 6.2.
            sensor.Configurations = new Dictionary<string, string> { { "sea.cfg", "Sea" } };

            using (var form = new FrmSensorConfig { Context = context })
            {
                form.Show();
                var tree = (TreeView)form.Controls.Find("trvSensorBasic", true)[0];
                // OnNodeMouseClick is protected, so it is invoked by reflection to raise
                // NodeMouseClick for the first node as a left click would.
                typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(tree.Nodes[0], MouseButtons.Left, 1, 0, 0) });

                Assert.Equal("6.2", sensor.SWVersion);
                // 6.2 counts as older than 6.14 because 2 is less than 14 as a number, so no
                // configuration is offered even though the sensor has one.
                Assert.Empty(((ComboBox)form.Controls.Find("comboBoxNewConfig", true)[0]).Items);
                form.Close();
            }
        }

        [Fact]
        public void AlarmTimerWriteCarriesEachValueOnce()
        {
            // Receiver 0, sender 0 and four values, and each of the four must appear exactly once
            // after W.
            var telegram = new AlarmTimerIntervalTelegram(true, 0, 0, new List<object> { 10, 500, 1, 3 });

            Assert.Equal(TcpDevice.Line("$PSATI,0,0,W,10,500,1,3"), telegram.WriteString);
        }

        [Fact]
        public void IdRequestBuiltFromItsFieldsHoldsItsHeaderAsAParsedOneDoes()
        {
            // Refresh (and the search) build the ID request from talker, type and fields.
            var built = new NmeaTelegram("PS", "DPV", new List<object> { 0, 0, "R", 0 }, true);
            var parsed = new NmeaTelegram(TcpDevice.Line("$PSDPV,0,0,R,0"));

            // The fields built from objects must equal the ones parsed from the same line.
            Assert.Equal(parsed.DataFields, built.DataFields);
            Assert.Equal("$PSDPV,0,0,R,0\r\n", built.RawData);
            Assert.Equal(TcpDevice.Line("$PSDPV,0,0,R,0"), built.GetSendableData());
            // An empty field list leaves only the talker and type, and a null field gives an empty
            // slot between two commas.
            Assert.Equal(TcpDevice.Line("$PSDPV"), new NmeaTelegram("PS", "DPV", new List<object>(), true).GetSendableData());
            Assert.Equal(TcpDevice.Line("$PSDPV,,0"), new NmeaTelegram("PS", "DPV", new List<object> { null, 0 }, true).GetSendableData());
        }

        [Fact]
        public void BuiltRequestsCarryTheirDirectionAndTheirDefaultParameter()
        {
            // As the service state tab builds it.
            var state = new DeviceServiceStateTelegram(true, 0, 0, new List<object> { 55 });
            var microDi = new MicroDITelegram(true, 0, 0, new List<object>());

            // Direction stays '\0' until a string is read: RequestString leaves R and WriteString
            // leaves W, so the order of these assertions matters.
            Assert.Equal('\0', state.Direction);
            Assert.Equal(TcpDevice.Line("$PSDSS,0,0,R,55"), state.RequestString);
            Assert.Equal('R', state.Direction);
            Assert.Equal(TcpDevice.Line("$PSDSS,0,0,W,55"), state.WriteString);
            Assert.Equal('W', state.Direction);
            // With no parameters given, the request still gets 0 as its parameter.
            Assert.Equal(TcpDevice.Line("$PSUDI,0,0,R,0"), microDi.RequestString);
        }

        [Fact]
        public void DatabaseCommandsCarryTheirMarkerAndValue()
        {
            // The arguments 0 and 2 appear as 2,0 in the header of every line below.
            var logging = new DataBaseTelegram(true, 0, 2);
            var set = new DataBaseSetTelegram(true, 0, 2);

            // OnOff follows the last string read: it is 0 at first, Start writes 1 and leaves 1,
            // and Stop writes 0 and leaves 0.
            Assert.Equal(0, logging.OnOff);
            Assert.Equal(TcpDevice.Line("$PSDBT,2,0,W,1"), logging.Start);
            Assert.Equal(1, logging.OnOff);
            Assert.Equal(TcpDevice.Line("$PSDBT,2,0,W,0"), logging.Stop);
            Assert.Equal(0, logging.OnOff);
            Assert.Equal(TcpDevice.Line("$PSDB1,2,0,R,1"), set.RequestString);
            // The set commands put [T, [C or [A after the type, and ACK and NACK differ only in
            // the value, A or N.
            Assert.Equal(TcpDevice.Line("$PSDB1[T,2,0,W,1"), set.Start);
            Assert.Equal(TcpDevice.Line("$PSDB1[C,2,0,W,1"), set.Clear);
            Assert.Equal(TcpDevice.Line("$PSDB1[A,2,0,W,A"), set.ACK);
            Assert.Equal(TcpDevice.Line("$PSDB1[A,2,0,W,N"), set.NACK);
        }
    }
}
