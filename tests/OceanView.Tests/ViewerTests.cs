/*
 * Tests DataAdapter queries and two viewer controls against telegram buffers filled over loopback
 * TCP. Each device-backed test starts a TcpDevice on its own port, registers an Ethernet sensor
 * for it in a fresh SensorManagement, and reads what the sensor's DatasetTelegramQueue or
 * FrmComView received. Asynchronous queries are finished through the delegate carried in the
 * result's AsyncState, and the test thread waits on a ManualResetEvent for at most 2 s. Dispose
 * unregisters every sensor and stops every listener that a test started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Dialog;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.VelvaVio;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// The viewers' queries through DataAdapter, over buffers filled as in the program: a device on
    /// 127.0.0.1 sends data sets to a sensor registered in SensorManagement, whose
    /// DatasetTelegramQueue keeps them.
    /// </summary>
    public class ViewerTests : IDisposable
    {
        /// <summary>
        /// Both lists collect what each test starts, so Dispose can release them whichever test
        /// ran.
        /// </summary>
        private readonly List<TcpDevice> _devices = new List<TcpDevice>();
        private readonly List<SensorManagement> _sensorManagements = new List<SensorManagement>();

        public void Dispose()
        {
            _sensorManagements.ForEach(s => s.UnregisterAllSensors());
            _devices.ForEach(d => d.Dispose());
        }

        /// <summary>
        /// A buffer whose sensor reads a device that sends the data set lines gapMs apart.
        /// </summary>
        private DatasetTelegramQueue Source(int port, string id, int gapMs, params string[] lines)
        {
            // The listener is started before the sensor registers, so it is already accepting when
            // the sensor connects.
            Device(port, gapMs, lines);
            var context = new ApplicationContext();
            var sensors = new SensorManagement();
            context.AddService(sensors);
            _sensorManagements.Add(sensors);
            var queue = new DatasetTelegramQueue(context);
            sensors.RegisterSensor(new PortConfig("127.0.0.1", port, id, PortConfig.SensorInterfaceCode.Ethernet));
            // Waits up to 100 × 50 ms = 5 s for one telegram per sent line; the assert below fails
            // the test if fewer arrived.
            for (int i = 0; i < 100 && queue.GetTotalCount() < lines.Length; i++)
                Thread.Sleep(50);
            Assert.Equal(lines.Length, queue.GetTotalCount());
            return queue;
        }

        /// <summary>
        /// A device that sends the data set lines gapMs apart once connected.
        /// </summary>
        private void Device(int port, int gapMs, string[] lines)
        {
            // Each value list becomes a full line: "0,1,1.5" is sent as
            // "$PSDS0,0,1,W,0,1,1.5\r\n", with no "*XX" part as TcpDevice.Line would add.
            _devices.Add(new TcpDevice(port, gapMs, false, lines.Select(line => "$PSDS0,0,1,W," + line + "\r\n").ToArray()));
        }

        /// <summary>
        /// Every callback's result, gathered until a while after the first one.
        /// </summary>
        private static List<IList<IDataContainer>> GetData(DataAdapter adapter, DateTime start, DateTime end)
        {
            // The callback runs on another thread, so additions to results are locked.
            var results = new List<IList<IDataContainer>>();
            var called = new ManualResetEvent(false);
            adapter.GetDataThreaded(start, end, ar =>
            {
                lock (results)
                    results.Add(((DataAdapter.DataRequestDelegate)ar.AsyncState).EndInvoke(ar));
                called.Set();
            });
            // Waits up to 2 s for the first callback, then 200 ms more, so a second callback would
            // also be gathered and caught by the callers' Assert.Single.
            Assert.True(called.WaitOne(2000));
            Thread.Sleep(200);
            return results;
        }

        [Fact]
        public void RangeKeepsToItsEndAndBeforeTheOldestEntryIsEmpty()
        {
            var queue = Source(6313, "SDI-13C", 30, "0,1,1.5", "0,2,2.5", "0,3,3.5");
            var adapter = new DataAdapter(new IDataSource[] { queue });
            var buffered = queue.GetTelegrams();
            DateTime oldest = buffered[0].SystemTimestamp;

            // The range runs from 1 s before the oldest telegram to the second one's timestamp and
            // must return exactly the first two, so the end is included and the third, sent 30 ms
            // later, is not.
            Assert.Equal(buffered.Take(2), Assert.Single(GetData(adapter, oldest.AddSeconds(-1), buffered[1].SystemTimestamp)));
            // A span lying wholly before the oldest entry still gives one callback, with an empty
            // list.
            Assert.Empty(Assert.Single(GetData(adapter, oldest.AddSeconds(-2), oldest.AddSeconds(-1))));
        }

        [Fact]
        public void CommunicationViewerShowsEachTelegramOnItsOwnHeadedLine()
        {
            var context = new ApplicationContext();
            var sensors = new SensorManagement();
            context.AddService(sensors);
            _sensorManagements.Add(sensors);
            // Mono starts the view's update timer only on a thread that already has a message
            // queue, as the program's UI thread does; a test thread gets one here.
            Application.DoEvents();
            using (var view = new FrmComView { Context = context })
            {
                view.Show();
                Device(6317, 100, new[] { "0,1,1.5", "0,2,2.5" });
                sensors.RegisterSensor(new PortConfig("127.0.0.1", 6317, "SDI-13F", PortConfig.SensorInterfaceCode.Ethernet));
                var text = view.Controls.Find("rtbComView", true)[0];
                // Up to 60 × 50 ms = 3 s, pumping messages so the view's timer can append text,
                // until the second telegram's value appears.
                for (int i = 0; i < 60 && !text.Text.Contains("2.5"); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                // Each received telegram must appear on its own line, headed by the device's
                // address and port and "<-"; Trim removes the line ends.
                Assert.Equal(new[] { "127.0.0.1:6317 <- $PSDS0,0,1,W,0,1,1.5", "127.0.0.1:6317 <- $PSDS0,0,1,W,0,2,2.5" },
                    text.Text.Split('\n').Where(line => line.Contains("$PSDS0")).Select(line => line.Trim()));
            }
        }

        [Fact]
        public void ContainingQueryKeepsToItsGroupAndSpan()
        {
            // Subformat 1 is another data group of the same sensor; the first data set is older
            // than the span.
            var queue = Source(6316, "SDI-13E", 600, "0,1,1.5", "1,2,2.5", "0,3,3.5");
            var descriptor = new ValueDescriptor { Origin = queue.GetTelegrams()[0].Origin, DataIdentifier = "DS0,0", ValueIndex = 6 };
            IEnumerable<IDataContainer> found = null;
            var called = new ManualResetEvent(false);

            // The lines are sent 600 ms apart, so a 900 ms span leaves the first data set outside
            // it.
            new DataAdapter(new IDataSource[] { queue }).AsyncGetDataContaining(descriptor, TimeSpan.FromMilliseconds(900), ar =>
            {
                found = ((DataAdapter.DataContainingDelegate)ar.AsyncState).EndInvoke(ar);
                called.Set();
            });
            Assert.True(called.WaitOne(2000));
            // Only the third data set matches both the group and the span.
            Assert.Equal(3, Assert.Single(found).GetValues()[5]);
        }

        [Fact]
        public void DataListViewShowsTheTableItsDataMemberNames()
        {
            // Two tables, so the check shows that the bound DataMember, not the first table, picks
            // what is shown.
            var data = new System.Data.DataSet();
            data.Tables.Add("Sensors").Columns.Add("ID");
            data.Tables[0].Rows.Add("SDI-1");
            var values = data.Tables.Add("Values");
            values.Columns.Add("Name");
            values.Columns.Add("Value");
            values.Rows.Add("Temperature", "12.5");
            values.Rows.Add("Salinity", "35.1");
            using (var form = new Form())
            {
                var list = new DataListView();
                form.Controls.Add(list);

                // Binding to "Values" must make its columns the headers and its Name column the
                // item texts.
                list.SetDataBinding(data, "Values");

                Assert.Equal(new[] { "Name", "Value" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.Equal(new[] { "Temperature", "Salinity" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }
    }
}
