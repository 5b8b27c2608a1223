using System;
using System.Collections.Generic;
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
        /// The services in the order Program.Main registers them; returns them in that order.
        /// </summary>
        public static List<object> Build(ApplicationContext context)
        {
            var services = new List<object>();
            Action<object> add = s => services.Add(s);
            var notifications = new NotificationService(); context.AddService(notifications); add(notifications);
            var serialPortManager = new SerialPortManager(); context.AddService(serialPortManager); add(serialPortManager);
            var sensorManager = new SensorManagement(); context.AddService(sensorManager); add(sensorManager);
            var alertManager = new AlertManagement(sensorManager); context.AddService(alertManager); add(alertManager);
            var inputPins = new InputPinManagement(); context.AddService(inputPins); add(inputPins);
            var responses = new TriggeredResponsesManagement(context); context.AddService(responses); add(responses);
            var outputPins = new OutputPinManagement(serialPortManager, alertManager); context.AddService(outputPins); add(outputPins);
            var loggerWindows = new LoggerWindowManager(); context.AddService(loggerWindows); add(loggerWindows);
            var workspaces = new WorkspaceManagement(context); context.AddService(workspaces); add(workspaces);
            var getDataSources = typeof(DataAdapter).Assembly.GetType("OceanView.Program")
                .GetMethod("GetDataSources", BindingFlags.NonPublic | BindingFlags.Static);
            var dataAdapter = new DataAdapter((IEnumerable<IDataSource>)getDataSources.Invoke(null, new object[] { context }));
            context.AddService(dataAdapter); add(dataAdapter);
            var logsWriter = new LogsWriter(sensorManager); context.AddService(logsWriter); add(logsWriter);
            var userLogs = new UserLogsWriter(context); context.AddService(userLogs); add(userLogs);
            var catalogger = new BackgroundLogCatalogger(context); context.AddService(catalogger); add(catalogger);
            var modem = new SatelliteModemManager(context); context.AddService(modem); add(modem);
            var winch = new WinchControlClass(); context.AddService(winch); add(winch);
            var ether = new EthernetClientManagement(context); context.AddService(ether); add(ether);
            return services;
        }
    }
}
