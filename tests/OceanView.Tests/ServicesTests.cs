/*
 * Builds the full service set in the constructor, as Program does, and tests two paths: a
 * triggered response on a serial port that is not present, which must become exactly one
 * notification, and the log catalogue built from the workspace's logs folder. Dispose unregisters
 * sensors, shuts LogsWriter down, stops the device if one was made and removes the test workspace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using OceanView.Control;
using OceanView.Control.Services;
using OceanView.Interfaces;
using OceanView.Model;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// Notifications and the log catalogue, with the services joined as Program joins them.
    /// </summary>
    public class ServicesTests : IDisposable
    {
        private readonly TestWorkspace _workspace = new TestWorkspace();
        private readonly ApplicationContext _context = new ApplicationContext();
        /// <summary>
        /// Only the catalogue test creates a device, so Dispose uses a null check.
        /// </summary>
        private TcpDevice _device;

        public ServicesTests()
        {
            ProgramServices.Build(_context);
        }

        public void Dispose()
        {
            _context.GetService<SensorManagement>().UnregisterAllSensors();
            _context.GetService<LogsWriter>().Shutdown();
            _device?.Dispose();
            _workspace.Dispose();
        }

        [Fact]
        public void TriggerOnAMissingPortIsReportedAsANotification()
        {
            var service = _context.GetService<NotificationService>();
            var received = new List<IOceanViewNotification>();
            service.NotificationReceived += (sender, n) => received.Add(n);

            // Relies on COM99 not being present, so registering the trigger raises a notification
            // at once.
            _context.GetService<TriggeredResponsesManagement>().RegisterTriggeredResponse(new TriggeredResponse<InPortPin, SendTelegramResponse>(
                new InPortPin { PortName = "COM99", Pin = InPortPin.InPinName.Cts, TargetState = true },
                new SendTelegramResponse("SDI-1", new NmeaTelegram("$PSDPV,0,0,R,0*23\r\n"))));

            var notification = Assert.Single(received);
            // The notification passed to the event must be the same object as the single one the
            // service keeps.
            Assert.Same(notification, Assert.Single(service.Notifications));
            Assert.Contains("COM99", notification.Message);
        }

        [Fact]
        public void LogCatalogueListsTheFilesLogsWriterWroteAndSkipsOthers()
        {
            var workspaces = _context.GetService<WorkspaceManagement>();
            workspaces.CreateWorkspace(_workspace.Name);
            workspaces.LoadWorkspace(_workspace.Name);
            string logs = workspaces.GetLogsFolder();
            // The folder may not exist yet, and CreateDirectory does nothing if it does.
            Directory.CreateDirectory(logs);
            // A file that LogsWriter did not write, which the catalogue must skip.
            File.WriteAllText(Path.Combine(logs, "notes.txt"), "not a log");

            _device = new TcpDevice(5501, 0, false, TcpDevice.Line("$PSDS0,0,1,W,0,3,1.500"));
            _context.GetService<SensorManagement>().RegisterSensor(new PortConfig("127.0.0.1", 5501, "SDI-CAT_1", PortConfig.SensorInterfaceCode.Ethernet));
            // LogsWriter writes every 5 s.
            for (int i = 0; i < 80 && Directory.GetFiles(logs, "SDI-CAT_1_*").Length == 0; i++)
                Thread.Sleep(100);

            var catalog = new LogAccessManager(_context).BuildCatalog();

            // The only key is the sensor ID; notes.txt adds no entry.
            Assert.Equal(new[] { "SDI-CAT_1" }, catalog.Keys);
            // The catalogue's single file for the sensor must be the very file LogsWriter wrote.
            Assert.Equal(Directory.GetFiles(logs, "SDI-CAT_1_*").Single(), catalog["SDI-CAT_1"].Values.Single());
        }
    }
}
