using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Dialog;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// Sensors > Search Sensors, LAN part, with a device on 127.0.0.1 that sends its ID answer.
    /// </summary>
    public class SensorSearchTests : IDisposable
    {
        private readonly ApplicationContext _context = ProgramServices.Build(new ApplicationContext());
        /// <summary>
        /// Sends one ID answer with no gap and no repeat, so at most one sensor can be found on
        /// 5821.
        /// </summary>
        private readonly TcpDevice _device = new TcpDevice(5821, 0, false, TcpDevice.Line("$PSDPV,0,1,W,0,SDI-S1,1.0,1.0"));

        public void Dispose()
        {
            _context.GetService<LogsWriter>().Shutdown();
            // Stopping the listener frees port 5821 for the next test's device.
            _device.Dispose();
        }

        /// <summary>
        /// Searches the LAN part only, on 127.0.0.1 with the given Ports text, and returns the
        /// results group once it lists a find.
        /// </summary>
        private static System.Windows.Forms.Control Search(FrmSearchSensors search, string ports)
        {
            // The form is shown so its button is visible, since PerformClick raises Click only on
            // a selectable button.
            search.Show();
            // Unchecks every serial port box so only the LAN part of the search runs.
            search.Controls.Find("grpPorts", true)[0].Controls.OfType<PortBox>().ToList().ForEach(box => box.Checked = false);
            ((CheckBox)search.Controls.Find("checkBoxLANsearch", true)[0]).Checked = true;
            ((ListView)search.Controls.Find("listViewLANdevices", true)[0]).Items.Add(
                new ListViewItem(new[] { string.Empty, "127.0.0.1", string.Empty, string.Empty }) { Checked = true });
            search.Controls.Find("textBoxIPports", true)[0].Text = ports;

            ((Button)search.Controls.Find("btnSearch", true)[0]).PerformClick();
            // Waits at most 100 × 50 ms, about 5 s, pumping messages so results handed to the UI
            // thread can be added. It returns the group even if nothing was found, and the
            // caller's assertions then fail.
            var results = search.Controls.Find("grpResults", true)[0];
            for (int i = 0; i < 100 && !results.Controls.OfType<CheckBox>().Any(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return results;
        }

        [Fact]
        public void LanAnswerAfterTheReceiveTimeoutIsNotAddedOnceTheSearchCompleted()
        {
            // The empty first line writes no bytes, so the ID answer is sent only about 2500 ms
            // after the connection is made.
            using (new TcpDevice(5823, 2500, false, string.Empty, TcpDevice.Line("$PSDPV,0,1,W,0,SDI-S2,1.0,1.0")))
            {
                var search = new LANsensorSearch(new List<IPAddress> { IPAddress.Loopback }, new[] { 5823 });
                search.Start();
                // Count must be zero both right after Start and 2 s later.
                Assert.Equal(0, search.Count);
                Thread.Sleep(2000);
                Assert.Equal(0, search.Count);
            }
        }

        [Fact]
        public void EthernetSearchProbesItsHostAndCompletes()
        {
            // The listener accepts nothing, so a connection attempt from the search stays queued,
            // and Pending reports it.
            var host = new TcpListener(IPAddress.Loopback, 5822);
            host.Start();
            try
            {
                using (var search = new SensorSearch(new[] { 5822 }, new byte[] { 127, 0, 0, 1 }, new byte[] { 127, 0, 0, 1 }))
                using (var completed = new ManualResetEvent(false))
                {
                    search.SearchComplete += s => completed.Set();
                    search.PerformSearch();

                    // WaitOne returns false if the event is not set within 10 s.
                    Assert.True(completed.WaitOne(10000));
                    Assert.True(host.Pending());
                }
            }
            finally
            {
                // Stopping in finally frees port 5822 even when an assertion fails.
                host.Stop();
            }
        }

        [Fact]
        public void SerialSearchAnsweredByAnIdRequestReplyWithoutIdCompletes()
        {
            using (var device = new PtyPeer())
            using (var completed = new ManualResetEvent(false))
            {
                var port = new SerialPort(device.Name);
                var search = new SensorSearch(port, new[] { 9600 });
                search.SearchComplete += s => completed.Set();
                search.PerformSearch();
                Assert.StartsWith("$PSDPV,0,0,R,0", device.ReadLine('\n'));
                // Answers with a write telegram that has no ID field after its fourth field,
                // unlike the SDI-S1 answer.
                device.Answer(port, "$PSDPV,0,1,W,0\r\n");

                // Completed before the 2.5 s timeout of the only baud rate could end the search.
                Assert.True(completed.WaitOne(2000));
                Assert.Equal("No Sensor-ID received", search.Result.SensorId);
                search.Dispose();
            }
        }

        [Fact]
        public void PortsEntriesThatAreNoPortNumberAreLeftOut()
        {
            using (var search = new FrmSearchSensors(new List<int> { 9600 }) { Context = _context })
            {
                // "abc" is no number, and 99999 lies above the largest TCP port, 65535, so only
                // 5821 should be searched.
                var results = Search(search, "abc, 99999, 5821");
                // Assert.Single fails on zero or on several result checkboxes.
                Assert.Equal("127.0.0.1:5821 - SDI-S1", Assert.Single(results.Controls.OfType<CheckBox>()).Text);
            }
        }

        [Fact]
        public void TwoSearchesFinishingTogetherListTheResultsOnce()
        {
            using (var search = new FrmSearchSensors(new List<int> { 9600 }) { Context = _context })
            {
                var results = Search(search, "5821");
                // A second search that passed the completion check at the same moment also comes
                // back on the UI thread.
                typeof(FrmSearchSensors).GetMethod("SearchOnSearchComplete", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(search, new object[] { search });
                Assert.Equal("127.0.0.1:5821 - SDI-S1", Assert.Single(results.Controls.OfType<CheckBox>()).Text);
            }
        }
    }
}
