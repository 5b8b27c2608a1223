/*
 * Tests alert conditions, alert output pins and triggered responses against the real services,
 * joined in one ApplicationContext by the constructor. Connect plays the measuring device on a
 * loopback TCP port: it sends one $PSDS0 data set per given value, then collects everything the
 * program writes back into _received, which the tests read under a lock. Alerts come either from
 * these data sets through the registered sensor SDI-T10 or from direct calls to
 * OnAlertMessageRaised with chosen timestamps. xUnit builds a fresh instance for each test, and
 * Dispose unregisters its sensors and stops its listener.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using OceanView.Control;
using OceanView.Control.Services;
using OceanView.Dialog;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.DradaNex_Winch;
using OceanView.Model.VelvaVio;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// Alert conditions, output pins and triggered responses, with the services joined as Program
    /// joins them and a measuring device on 127.0.0.1 that sends data sets and keeps what it gets.
    /// </summary>
    public class AlertTests : IDisposable
    {
        private readonly ApplicationContext _context = new ApplicationContext();
        private readonly SerialPortManager _ports = new SerialPortManager();
        private readonly SensorManagement _sensors = new SensorManagement();
        private readonly AlertManagement _alerts;
        private readonly TriggeredResponsesManagement _triggers;
        /// <summary>
        /// The value every condition here watches: data set DS0,0 of sensor SDI-T10, the one the
        /// fake device sends.
        /// </summary>
        private readonly ValueIdentifier _value = new ValueIdentifier("SDI-T10", "DS0,0", 5);
        private readonly StringBuilder _received = new StringBuilder();
        /// <summary>
        /// Counts data sets passed on by the sensor; it is raised off the test thread, hence
        /// Interlocked.
        /// </summary>
        private int _dataSets;
        private TcpListener _device;

        public AlertTests()
        {
            // AlertManagement is built on _sensors, and OutputPinManagement on _ports and _alerts,
            // so those services are created and added before the ones that take them.
            _context.AddService(new NotificationService());
            _context.AddService(_ports);
            _context.AddService(_sensors);
            _alerts = new AlertManagement(_sensors);
            _context.AddService(_alerts);
            _context.AddService(new InputPinManagement());
            _triggers = new TriggeredResponsesManagement(_context);
            _context.AddService(_triggers);
            _context.AddService(new OutputPinManagement(_ports, _alerts));
        }

        public void Dispose()
        {
            _sensors.UnregisterAllSensors();
            _device?.Stop();
        }

        /// <summary>
        /// Polls up to 100 times, 50 ms apart (about 5 s), then asserts once more so a timeout
        /// fails the test instead of going on.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(50);
            Assert.True(done());
        }

        /// <summary>
        /// Connects sensor SDI-T10 to a device on 127.0.0.1:port that sends one data set per value
        /// and waits until the sensor has passed them all on.
        /// </summary>
        private void Connect(int port, params double[] values)
        {
            // Each test that connects uses its own port number.
            _device = new TcpListener(IPAddress.Loopback, port);
            _device.Start();
            new Thread(() =>
            {
                var stream = _device.AcceptTcpClient().GetStream();
                // Each value is written with three decimals in the invariant culture, so 12
                // becomes "$PSDS0,0,1,W,0,12.000"; all lines go out in one write.
                var bytes = Encoding.ASCII.GetBytes(string.Concat(values.Select(v =>
                    TcpDevice.Line(string.Format(CultureInfo.InvariantCulture, "$PSDS0,0,1,W,0,{0:0.000}", v)))));
                stream.Write(bytes, 0, bytes.Length);
                var buffer = new byte[256];
                int n;
                // Read returns 0 only when the program closes the connection, so this loop keeps
                // collecting what it sends until then.
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                    lock (_received) _received.Append(Encoding.ASCII.GetString(buffer, 0, n));
            }) { IsBackground = true }.Start();
            // Subscribed before the sensor is registered so that no data set is missed by the
            // count WaitFor compares with values.Length.
            _sensors.SensorDatasetTelegramReceived += (s, t) => Interlocked.Increment(ref _dataSets);
            _sensors.RegisterSensor(new PortConfig("127.0.0.1", port, "SDI-T10", PortConfig.SensorInterfaceCode.Ethernet));
            WaitFor(() => _dataSets == values.Length);
        }

        /// <summary>
        /// The trigger fires when the Ri pin of the named port reaches state true, and answers by
        /// sending the telegram, with CR LF added, to sensor SDI-T10.
        /// </summary>
        private static TriggeredResponse<InPortPin, SendTelegramResponse> RingTrigger(string portName, string telegram)
        {
            return new TriggeredResponse<InPortPin, SendTelegramResponse>(
                new InPortPin { PortName = portName, Pin = InPortPin.InPinName.Ri, TargetState = true },
                new SendTelegramResponse("SDI-T10", new NmeaTelegram(telegram + "\r\n")));
        }

        [Fact]
        public void EachCompareMethodFiresOnItsSideOnlyAndRepeatsAreSuppressed()
        {
            var raised = new List<AlertMessage>();
            _alerts.AlertMessageRaised += (s, m) => raised.Add(m);
            var greater = new AlertCondition(_value, CompareMethod.GreaterThan, 10.0);
            var less = new AlertCondition(_value, CompareMethod.LessThan, 10.0);
            var equal = new AlertCondition(_value, CompareMethod.Equal, 10.0);
            var notEqual = new AlertCondition(_value, CompareMethod.NotEqual, 10.0);
            var notBetween = new AlertCondition(_value, CompareMethod.NotBetween, 9.0) { TargetValue2 = 11.0 };
            foreach (var condition in new[] { greater, less, equal, notEqual, notBetween })
                _alerts.RegisterAlert(condition);

            // Traced against 10: greater gives OK at 10, too high at 12, nothing for the repeated
            // 12, OK at 8; less gives OK at 10, stays OK at 12, too low at 8; equal gives equal at
            // 10, then OK at 12; notBetween 9..11 gives OK, too high at 12, too low at 8.
            Connect(6010, 10, 12, 12, 8);

            Func<AlertCondition, Type[]> kinds = c => raised.Where(m => ReferenceEquals(m.Condition, c)).Select(m => m.GetType()).ToArray();
            Assert.Equal(new[] { typeof(IsOkAlertMessage), typeof(TooHighAlertMessage), typeof(IsOkAlertMessage) }, kinds(greater));
            Assert.Equal(new[] { typeof(IsOkAlertMessage), typeof(TooLowAlertMessage) }, kinds(less));
            Assert.Equal(new[] { typeof(IsEqualToAlertMessage), typeof(IsOkAlertMessage) }, kinds(equal));
            // 8 after 12 is still not equal, within 300 s of the first.
            Assert.Equal(new[] { typeof(IsOkAlertMessage), typeof(IsNotEqualToAlertMessage) }, kinds(notEqual));
            Assert.Equal(new[] { typeof(IsOkAlertMessage), typeof(TooHighAlertMessage), typeof(TooLowAlertMessage) }, kinds(notBetween));
            // The log holds exactly the raised messages, in the order raised.
            Assert.Equal(raised, _alerts.GetAlertLog());
            // One current alert for each of the five conditions: the latest message of each.
            Assert.Equal(5, _alerts.GetCurrentAlerts().Count);
        }

        [Fact]
        public void SameAlertIsRaisedAgainOnlyAfter300Seconds()
        {
            var condition = new AlertCondition(_value, CompareMethod.GreaterThan, 10.0);
            _alerts.RegisterAlert(condition);
            DateTime start = DateTime.Now;

            _alerts.OnAlertMessageRaised(this, new TooHighAlertMessage(null, condition, start, 12));
            // 299 s after the first, the same alert type for the same condition is dropped.
            _alerts.OnAlertMessageRaised(this, new TooHighAlertMessage(null, condition, start.AddSeconds(299), 12));
            Assert.Single(_alerts.GetAlertLog());
            // At exactly 300 s it is raised again, so the limit is inclusive.
            _alerts.OnAlertMessageRaised(this, new TooHighAlertMessage(null, condition, start.AddSeconds(300), 12));
            Assert.Equal(2, _alerts.GetAlertLog().Count);
        }

        [Fact]
        public void ChangedAlertOfAConditionKeptWhenTheConditionsAreReplacedTakesItsPlace()
        {
            var first = new AlertCondition(_value, CompareMethod.GreaterThan, 10.0);
            var second = new AlertCondition(_value, CompareMethod.LessThan, 10.0);
            _alerts.RegisterAlert(first);
            _alerts.RegisterAlert(second);
            _alerts.OnAlertMessageRaised(this, new TooHighAlertMessage(null, first, DateTime.Now, 12));
            _alerts.OnAlertMessageRaised(this, new TooLowAlertMessage(null, second, DateTime.Now, 8));

            // A workspace load replaces the conditions while the alerts are on.
            _alerts.Conditions = new List<AlertCondition> { second };
            // second's TooLow alert is on; the OK message for it must replace that alert rather
            // than be added beside it.
            var ok = new IsOkAlertMessage(null, second, DateTime.Now, 12);
            _alerts.OnAlertMessageRaised(this, ok);

            // first's TooHigh alert is no longer current once its condition is gone from
            // Conditions, so only the OK message is left.
            Assert.Equal(new AlertMessage[] { ok }, _alerts.GetCurrentAlerts());
            Assert.Equal(ok, _alerts.GetAlertLog().Last());
        }

        [Fact]
        public void AlertPinIsSetOnAnAlertAndReleasedWhenOk()
        {
            using (var peer = new PtyPeer())
            {
                var port = new SerialPort(peer.Name);
                // The output pin finds its port by name in this dictionary; the test does not open
                // the port itself.
                _ports.GetAllPorts()[peer.Name] = port;
                var condition = new AlertCondition(_value, CompareMethod.GreaterThan, 10.0, new OutPortPin(peer.Name, OutPinName.Dtr) { AlertState = true });
                _alerts.RegisterAlert(condition);

                _alerts.OnAlertMessageRaised(this, new TooHighAlertMessage(null, condition, DateTime.Now, 12));
                // The alert must have opened the port and set DTR to the pin's AlertState, true.
                Assert.True(port.IsOpen && port.DtrEnable);
                _alerts.OnAlertMessageRaised(this, new IsOkAlertMessage(null, condition, DateTime.Now, 8));
                // The OK message puts DTR back to the opposite of AlertState.
                Assert.False(port.DtrEnable);
                port.Close();
            }
        }

        [Fact]
        public void EditedTriggerSendsItsTelegramToTheSensorOnceOnItsPinState()
        {
            // This port is never opened; only its pin event is raised below, by reflection.
            var port = new SerialPort("/dev/ttyT10");
            _ports.GetAllPorts()[port.PortName] = port;
            // The sensor connection is what carries the trigger's telegram to the device, where it
            // lands in _received.
            Connect(6011, 1);
            var old = RingTrigger(port.PortName, "$PSRTC,0,0,R,0");
            _triggers.RegisterTriggeredResponse(old);
            // The dialog edits a trigger by taking the old one out and putting the new one in.
            _triggers.UnregisterTrigger(old);
            // Typed with its checksum, which the sent telegram keeps.
            _triggers.RegisterTriggeredResponse(RingTrigger(port.PortName, TcpDevice.Line("$PSDFC,0,0,R,55").TrimEnd()));

            // Mono never raises PinChanged itself; its raiser is the internal OnDataReceived overload.
            typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialPinChangedEventArgs) }, null)
                .Invoke(port, new[] { Activator.CreateInstance(typeof(SerialPinChangedEventArgs), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { SerialPinChange.Ring }, null) });

            Func<string> sent = () => { lock (_received) return _received.ToString(); };
            WaitFor(() => sent().Contains("$PSDFC"));
            // Gives a second, unwanted send time to arrive before the count is checked.
            Thread.Sleep(200);
            // Exactly one line equals the edited telegram: the response fired once.
            Assert.Single(sent().Split('\n'), line => line + "\n" == TcpDevice.Line("$PSDFC,0,0,R,55"));
            // The taken-out trigger must not fire as well.
            Assert.DoesNotContain("$PSRTC", sent());
        }

        [Fact]
        public void OverviewRemovesTheSelectedSensorsConditionAfterAnEarlierSensorWasRemoved()
        {
            using (var first = new TcpDevice(6012, 0, false))
            using (var second = new TcpDevice(6013, 0, false))
            using (var overview = new FrmAlertConfigOverview { Context = _context })
            {
                // Both sensors are registered before the overview reads them through the context.
                _sensors.RegisterSensor(new PortConfig("127.0.0.1", 6012, "SDI-T12", PortConfig.SensorInterfaceCode.Ethernet));
                _sensors.RegisterSensor(new PortConfig("127.0.0.1", 6013, "SDI-T13", PortConfig.SensorInterfaceCode.Ethernet));
                var kept = new AlertCondition(new ValueIdentifier("SDI-T12", "DS0,0", 5), CompareMethod.GreaterThan, 10.0);
                _alerts.RegisterAlert(kept);
                _alerts.RegisterAlert(new AlertCondition(new ValueIdentifier("SDI-T13", "DS0,0", 5), CompareMethod.GreaterThan, 20.0));
                overview.Show();
                var tree = (System.Windows.Forms.TreeView)overview.Controls.Find("trvSensors", true)[0];
                // Clicks the second sensor node of the tree, the one whose condition is to be
                // removed.
                typeof(System.Windows.Forms.TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tree, new object[] { new System.Windows.Forms.TreeNodeMouseClickEventArgs(tree.Nodes[1], System.Windows.Forms.MouseButtons.Left, 1, 0, 0) });

                // Removing the earlier sensor changes what comes before the selected one; the
                // remove button must still take the SDI-T13 condition and leave kept, whose sensor
                // is now gone.
                _sensors.UnregisterSensor(_sensors.GetSensorById("SDI-T12"));
                ((System.Windows.Forms.ListView)overview.Controls.Find("lstAlertConditions", true)[0]).Items[0].Selected = true;
                ((System.Windows.Forms.ToolStrip)overview.Controls.Find("tsAlerts", true)[0]).Items["tsbRemoveCondition"].PerformClick();
                overview.Close();

                Assert.Equal(new[] { kept }, _alerts.Conditions);
            }
        }

        [Fact]
        public void LastRemovedConditionAndTriggerStayRemovedAfterAReload()
        {
            using (var workspace = new TestWorkspace())
            {
                // WorkspaceManagement is built from the context, so these services are added to it
                // first.
                _context.AddService(new DataAdapter(new IDataSource[0]));
                _context.AddService(new WinchControlClass());
                var workspaces = new WorkspaceManagement(_context);
                string name = workspace.Name;
                workspaces.CreateWorkspace(name);
                workspaces.LoadWorkspace(name);
                var condition = new AlertCondition(_value, CompareMethod.GreaterThan, 10.0);
                var trigger = RingTrigger("COM99", "$PSRTC,0,0,R,0");
                _alerts.RegisterAlert(condition);
                _triggers.RegisterTriggeredResponse(trigger);
                // First save holds one condition and one trigger.
                workspaces.SaveTriggeredResponses(workspaces.GetTriggeredResponsesFilename());
                workspaces.SaveSetup(new ViewSetup { MainWindowSetup = new MainWindowSetup() });

                _alerts.UnregisterAlert(condition);
                _triggers.UnregisterTrigger(trigger);
                // Saved again after both are removed; the reload must read this empty state, not
                // the earlier one.
                workspaces.SaveTriggeredResponses(workspaces.GetTriggeredResponsesFilename());
                workspaces.SaveSetup(new ViewSetup { MainWindowSetup = new MainWindowSetup() });
                workspaces.LoadWorkspace(name);

                Assert.Empty(_alerts.Conditions);
                Assert.Empty(_triggers.GetAll());
            }
        }
    }
}
