using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using OceanView.Control;
using OceanView.Model;
using OceanView.Model.Helpers;
using OceanView.Model.Helpers.SerializableClasses;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// Virtual sensors computing a formula over values of sensors read over TCP from 127.0.0.1,
    /// their files in the Sensors folder and their return with a workspace, and the formula parser.
    /// </summary>
    public class VirtualSensorTests : IDisposable
    {
        private readonly List<TcpDevice> _devices = new List<TcpDevice>();
        private readonly List<ApplicationContext> _contexts = new List<ApplicationContext>();
        private readonly List<string> _leftovers = new List<string>();

        private ApplicationContext Build()
        {
            var context = ProgramServices.Build(new ApplicationContext());
            _contexts.Add(context);
            return context;
        }

        /// <summary>
        /// A device on 127.0.0.1:port that sends one data set once connected.
        /// </summary>
        private void Connect(SensorManagement sensors, int port, string id, string body)
        {
            // Sends one data set with no repeat, so each connected sensor delivers exactly one
            // telegram.
            _devices.Add(new TcpDevice(port, 0, false, TcpDevice.Line(body)));
            sensors.RegisterSensor(new PortConfig("127.0.0.1", port, id, PortConfig.SensorInterfaceCode.Ethernet));
        }

        public void Dispose()
        {
            _contexts.ForEach(c => c.GetService<SensorManagement>().UnregisterAllSensors());
            _contexts.ForEach(c => c.GetService<LogsWriter>().Shutdown());
            _devices.ForEach(d => d.Dispose());
            // A leftover path may be a folder or a file, and each is deleted the matching way.
            _leftovers.ForEach(f => { if (Directory.Exists(f)) Directory.Delete(f, true); else File.Delete(f); });
        }

        [Fact]
        public void VirtualSensorFedTwoTelegramsEmitsTheFormulasResult()
        {
            var context = Build();
            var sensors = context.GetService<SensorManagement>();
            var sensor = new VirtualSensor(context);
            sensors.RegisterSensor(sensor);
            // Field 6 of each data set is its first value: H1 gives 12.5 and H2 gives 2.0, so 12.5
            // × (2 + 1) − 0.25 = 37.25.
            sensor.infixFormula = "val(SDI-H1.6)*(val(SDI-H2.6)+1)-0.25";
            sensor.Unit = "K";
            NmeaTelegram result = null;
            // Keeps only telegrams sent by this virtual sensor, not those of the sensors it reads.
            sensors.SensorTelegramReceived += (s, t) => { if (s == sensor) result = t; };

            Connect(sensors, 5411, "SDI-H1", "$PSDS0,0,1,W,0,1,12.500");
            Connect(sensors, 5412, "SDI-H2", "$PSDS0,0,1,W,0,2,2.000");
            for (int i = 0; i < 80 && result == null; i++)
                Thread.Sleep(50);

            Assert.NotNull(result);
            // The result field is found by its name, "result", among the "$PMIR" descriptors.
            var descriptor = sensor.DescriptorCollection["$PMIR"].Single(d => d.Name == "result");
            Assert.True(result.HasValue(descriptor));
            Assert.Equal(37.25, result.DataFields[descriptor.ValueIndex]);
            Assert.Equal("K", descriptor.Unit);
        }

        [Fact]
        public void PlaceholderWithoutFieldIndexLeavesTheDataSetsFlowing()
        {
            var context = Build();
            var sensors = context.GetService<SensorManagement>();
            // The placeholder names the sensor but no field index.
            var sensor = new VirtualSensor(context) { infixFormula = "val(SDI-H4)*2" };
            sensors.RegisterSensor(sensor);
            int datasets = 0;
            sensors.SensorDatasetTelegramReceived += (s, t) => datasets++;

            Connect(sensors, 5413, "SDI-H4", "$PSDS0,0,1,W,0,1,12.500");
            for (int i = 0; i < 80 && datasets == 0; i++)
                Thread.Sleep(50);

            // The device sends once, so the count must be exactly 1.
            Assert.Equal(1, datasets);
        }

        [Fact]
        public void TwoVirtualSensorsStartedTogetherBothGoOnComputing()
        {
            var context = Build();
            var sensors = context.GetService<SensorManagement>();
            var first = new VirtualSensor(context) { infixFormula = "val(SDI-H5.6)*1.8+32" };
            // Each data set carries 12.5 in field 6 and 2.0 in field 7. The first formula gives
            // 12.5 × 1.8 + 32 = 54.5 and the second gives 14.5.
            var second = new VirtualSensor(context) { infixFormula = "val(SDI-H5.6)+val(SDI-H5.7)" };
            int firstResults = 0, secondResults = 0;
            sensors.SensorTelegramReceived += (s, t) =>
            {
                // Results may arrive on different threads, hence Interlocked.
                if (s == first) Interlocked.Increment(ref firstResults);
                if (s == second) Interlocked.Increment(ref secondResults);
            };

            // Repeats the data set every 20 ms, so both sensors keep receiving inputs.
            _devices.Add(new TcpDevice(5414, 20, true, TcpDevice.Line("$PSDS0,0,1,W,0,1,12.500,2.000")));
            sensors.RegisterSensor(new PortConfig("127.0.0.1", 5414, "SDI-H5", PortConfig.SensorInterfaceCode.Ethernet));
            // As at a workspace load, both timers start together.
            sensors.RegisterSensor(first);
            sensors.RegisterSensor(second);
            for (int i = 0; i < 200 && (firstResults < 4 || secondResults < 4); i++)
                Thread.Sleep(50);

            // Each sensor needs at least 4 results within the 200 × 50 ms wait.
            Assert.True(firstResults >= 4 && secondResults >= 4, string.Format("results {0} and {1}", firstResults, secondResults));
        }

        [Fact]
        public void SavedVirtualSensorComesBackWithTheWorkspaceAndANewOneTakesAnotherId()
        {
            var saved = new VirtualSensor(Build()) { infixFormula = "val(SDI-H3.6)*2", Unit = "K", CustomName = "double" };
            // The file is named by the sensor's ID, which is also how a fresh sensor's file is
            // looked up below.
            string file = Path.Combine(SensorManagement.SensorConfigPath, saved.ID + ".xml");
            _leftovers.Add(file);
            Serializer.Serialize(new VirtualSensorSaver(saved), file);
            using (var workspace = new TestWorkspace())
            {
                // A new run counts virtual sensors from 0 again.
                typeof(VirtualSensor).GetField("_instanceCounter", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
                // Built after the counter reset, so sensors created from here on count from 0.
                var context = Build();
                var workspaces = new WorkspaceManagement(context);
                workspaces.CreateWorkspace(workspace.Name);
                // LoadWorkspace must return a value, and the saved sensor must then be registered
                // under its saved ID.
                Assert.NotNull(workspaces.LoadWorkspace(workspace.Name));

                var restored = (VirtualSensor)context.GetService<SensorManagement>().GetSensorById(saved.ID);
                Assert.Equal("val(SDI-H3.6)*2", restored.infixFormula);
                Assert.Equal("double", restored.CustomName);
                var fresh = new VirtualSensor(context);
                // No file may exist for the fresh sensor's ID, so it must not take the saved
                // sensor's ID.
                Assert.False(File.Exists(Path.Combine(SensorManagement.SensorConfigPath, fresh.ID + ".xml")));
            }
        }

        [Fact]
        public void DataSetOfASensorNamedInAFormulaReachesTheLaterListeners()
        {
            var sensors = Build().GetService<SensorManagement>();
            var formulas = new FormulaManagement(sensors);
            formulas.RegisterFormula("2*SDI-H4.6");
            int dataSets = 0;
            // The listener is added after the formula is registered, so it runs after the
            // formula's own handling.
            sensors.SensorDatasetTelegramReceived += (s, t) => Interlocked.Increment(ref dataSets);

            Connect(sensors, 5413, "SDI-H4", "$PSDS0,0,1,W,0,1,12.500");
            for (int i = 0; i < 80 && dataSets == 0; i++)
                Thread.Sleep(50);

            Assert.Equal(1, dataSets);
            formulas.Dispose();
        }

        [Fact]
        public void MathParserComputesWithPrecedenceAndParenthesesAndRefusesAMalformedFormula()
        {
            var parser = new MathParser();
            // Traced: 3 × 3 / 2 = 4.5, times −3 = −13.5, and 2 − 13.5 − 2 = −13.5.
            Assert.Equal(-13.5, parser.Parse("2+3*(4-1)/2*-(5-2)-2", false));
            Assert.True(parser.checkinfixformula("(val(SDI-1.6)+val(SDI-1.7))*2", true));
            // The adjacent "+*" and the unclosed parenthesis must make the check fail.
            Assert.False(parser.checkinfixformula("(val(SDI-1.6)+*val(SDI-1.7)", true));
            // The same style of formula is refused when the second argument is false.
            Assert.False(parser.checkinfixformula("val(SDI-1.6)*2", false));
        }
    }
}
