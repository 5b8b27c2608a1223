/*
 * Rebuilds the program's start-up services for tests and gives each test a workspace it can throw
 * away. Build registers the services into the given context in a fixed sequence. Some of them get
 * earlier services through their constructors, and others get the context itself. TestWorkspace
 * reads LastLoaded.xml when it is constructed. Its Dispose deletes the workspace folder named by
 * Name and then writes the file back, or deletes it if there was none before.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using OceanView.Control;
using OceanView.Control.Services;
using OceanView.Ethernet;
using OceanView.Interfaces;
using OceanView.Model.DradaNex_Winch;

namespace OceanView.Tests
{
    /// <summary>
    /// The services of the start, built as Program.Main builds them.
    /// </summary>
    internal static class ProgramServices
    {
        /// <summary>
        /// Registers the services in the order Program.Main registers them; returns the context.
        /// </summary>
        public static ApplicationContext Build(ApplicationContext context)
        {
            // Kept in locals because later constructors take them directly: AlertManagement and
            // LogsWriter take the sensor manager, and OutputPinManagement takes the serial port
            // manager and the alert manager.
            var serialPortManager = new SerialPortManager();
            var sensorManager = new SensorManagement();
            var alertManager = new AlertManagement(sensorManager);
            context.AddService(new NotificationService());
            context.AddService(serialPortManager);
            context.AddService(sensorManager);
            context.AddService(alertManager);
            context.AddService(new InputPinManagement());
            // Takes the context itself, so the order of these lines decides which services are
            // already registered when its constructor runs.
            context.AddService(new TriggeredResponsesManagement(context));
            context.AddService(new OutputPinManagement(serialPortManager, alertManager));
            context.AddService(new LoggerWindowManager());
            context.AddService(new WorkspaceManagement(context));
            // GetDataSources is a private static method of OceanView.Program and is reached by
            // reflection, so the tests use the program's own data sources. It is called with the
            // context once WorkspaceManagement is registered.
            var getDataSources = typeof(DataAdapter).Assembly.GetType("OceanView.Program")
                .GetMethod("GetDataSources", BindingFlags.NonPublic | BindingFlags.Static);
            // The object Invoke returns is cast to the sequence of sources that the DataAdapter
            // reads from.
            context.AddService(new DataAdapter((IEnumerable<IDataSource>)getDataSources.Invoke(null, new object[] { context })));
            context.AddService(new LogsWriter(sensorManager));
            context.AddService(new UserLogsWriter(context));
            context.AddService(new BackgroundLogCatalogger(context));
            context.AddService(new SatelliteModemManager(context));
            context.AddService(new WinchControlClass());
            context.AddService(new EthernetClientManagement(context));
            return context;
        }
    }

    /// <summary>
    /// A workspace name of its own; Dispose deletes that workspace and puts the program's
    /// LastLoaded.xml back as it was.
    /// </summary>
    internal sealed class TestWorkspace : IDisposable
    {
        /// <summary>
        /// The program's record of the last loaded workspace, kept in the workspaces folder that
        /// all tests share.
        /// </summary>
        private readonly string _lastLoaded = Path.Combine(WorkspaceManagement.GetWorkspacesFolder(), "LastLoaded.xml");
        /// <summary>
        /// Null when the file did not exist at construction; Dispose then deletes any file the test
        /// left.
        /// </summary>
        private readonly string _lastLoadedBefore;
        /// <summary>
        /// A GUID in N format is 32 hex digits with no dashes, so each instance gets a workspace
        /// name of its own.
        /// </summary>
        public readonly string Name = "test" + Guid.NewGuid().ToString("N");

        public TestWorkspace()
        {
            WorkspaceManagement.CheckBasicFolderStructure();
            _lastLoadedBefore = File.Exists(_lastLoaded) ? File.ReadAllText(_lastLoaded) : null;
        }

        public void Dispose()
        {
            string workspace = Path.Combine(WorkspaceManagement.GetWorkspacesFolder(), Name);
            // Skipped when the test never created the workspace; when it did, the recursive delete
            // removes everything saved in it.
            if (Directory.Exists(workspace))
                Directory.Delete(workspace, true);
            if (_lastLoadedBefore != null)
                File.WriteAllText(_lastLoaded, _lastLoadedBefore);
            else
                File.Delete(_lastLoaded);
        }
    }
}
