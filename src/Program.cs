using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using OceanView.Control;
using OceanView.Control.Services;
using OceanView.DebugHelpers;
using OceanView.Ethernet;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.DradaNex_Winch;
using OceanView.Properties;
using static OceanView.Control.NativeMethods;

namespace OceanView
{
    static class Program
    {
        public const string VelvaVioNmeaId = "PS";

        #region Ids for custom serial port drivers
        /// <summary>
        /// Defines Error codes of VelvaVio serial driver.
        /// </summary>
        public enum velvaVioErrors : int
        {
            SEM_CODE_OK = 0, 				/* operation is done without errors */
            SEM_CODE_NODEVICE, 			/* no more devices supported */
            SEM_CODE_TABLEEXISTS, 			/* external table already exists */
            SEM_CODE_DEVNUM, 				/* number of devices is out of range */
            SEM_CODE_NOMEM, 				/* memory cannot be provided */
            SEM_CODE_NOTABLE, 			/* there is no external table */
            SEM_CODE_TABLEFULL, 			/* new element cannot be appended to table */
            SEM_CODE_TYPE, 				/* illegal device type */
            SEM_CODE_NOSPECIALCONF, 		/* this device has no special configure function */
            SEM_CODE_NOINTERFACE, 			/* no more interfaces supported */
            SEM_CODE_OPENIF,				/* error while interface attaching */
            SEM_CODE_CLOSEIF, 				/* error while interface detaching */
            SEM_CODE_WRITEIF, 				/* error in writing to interface */
            SEM_CODE_READIF, 				/* error in reading from interface */
            SEM_CODE_BUSYIF, 				/* interface is busy with accessing from outside */
            SEM_CODE_MSGBUF, 				/* message buffer cannot used */
            SEM_CODE_MSGLEN, 				/* message data length error */
            SEM_CODE_NEWLIST,				/* free queue cannot be initialized */
            SEM_CODE_WRITELIST,			/* error in writing message to queue */
            SEM_CODE_READLIST, 			/* error in reading message from queue */
            SEM_CODE_ACKTIMEOUT, 			/* no answer from device before timeout */
            SEM_CODE_SENDTIMEOUT, 			/* message cannot be send before timeout */
            SEM_CODE_SETINSTALLED, 		/* need for external table management */
            SEM_CODE_INFOBUF, 				/* info buffer is already in use */
            SEM_CODE_LISTBUSY, 			/* no freeable entries in list */
            SEM_CODE_BACKAGAIN, 			/* frame sent again */
            SEM_CODE_WRONGDATA, 			/* frame acknowledged with errors */
            SEM_CODE_MSGNUM, 				/* message number does not match */
            SEM_CODE_NOLINESTART, 			/* there is no line start identifier in message */
            SEM_CODE_NOLINEEND, 			/* there is no line end identifier in message */
            SEM_CODE_NOCHKSUM, 			/* there is no checksum character in message */
            SEM_CODE_WRONGCHKSUM, 			/* received checksum character is wrong */
            SEM_CODE_EXECUTE, 				/* error while executing the command */
            SEM_CODE_ID, 					/* identifier not found in table */
            SEM_CODE_WAIT,					/* not enough entries to execute the command */
            SEM_CODE_WRONGFILE,			/* selected file is not a command file */
            SEM_CODE_READFILE, 			/* error while reading file */
            SEM_CODE_TOKFILE, 				/* no more tokens */
            SEM_CODE_WRITEFILE, 			/* error while writing file */
            SEM_CODE_PATH, 				/* path selection error */
            SEM_CODE_OPENFILE, 			/* error while opening */
            SEM_CODE_DELFILE, 				/* error while deleting */
            SEM_CODE_RENFILE, 				/* error while renaming */
            SEM_CODE_PROC,					/* protocol handling is already active */
            SEM_CODE_PROTOCOL, 			/* protocol handling is not open */
            SEM_CODE_NOCHANNEL,			/* no more channels supported */
            SEM_CODE_CHANNELNUM, 			/* channel number is out of range */
            SEM_CODE_DISPOSE,				/* error in closing channel window */
            SEM_CODE_IMPOSSIBLE, 			/* task cannot be executed */
            SEM_CODE_RANGE, 				/* data are out of range */
            SEM_CODE_NOOPTION, 			/* option not installed */
            SEM_CODE_LISTFULL, 			/* no free entries in list */
            SEM_CODE_TESTSTATE, 			/* illegal device state for testing */
            SEM_CODE_CONNECTSTATE, 		/* device is already connected to PC */
            SEM_CODE_DISCONNECTSTATE, 		/* device is already disconnected from PC */
            SEM_CODE_PASSWORD, 			/* password test fails */
            SEM_CODE_SOUND,				/* error in handling sound card */
            SEM_CODE_NOCARD, 				/* sound card cannot be initialized */
            SEM_CODE_PARAFILE, 			/* error in parameter file */
            SEM_CODE_ISINSTALLED, 			/* module already connected to PC */
            SEM_CODE_BUSY, 				/* module is busy with next measurement */
            SEM_CODE_TIMEOUT, 				/* no answer from module before timeout */
            SEM_CODE_ACQMODE, 				/* acquisition mode is not allowed */
            SEM_CODE_PCI, 					/* general error while setting configured PCI device */
            SEM_CODE_MEASURE, 				/* measurement fails */
            SEM_CODE_TRANSMIT, 			/* error while sending acoustic pulse */
            SEM_CODE_LINKED, 				/* DSP is linked to module */
            SEM_CODE_ACTIVE, 				/* DDSP must be not active */
            SEM_CODE_UNDERFLOW, 			/* out of range in positive direction */
            SEM_CODE_OVERFLOW, 			/* out of range in negative direction */
            SEM_CODE_FORMULA, 				/* error in used formula */
            SEM_CODE_NOCARRIER, 			/* no carrier detected where expected */
            SEM_CODE_STATUSREAD, 			/* module seems not to be ready */
            SEM_CODE_CLOSEFILE, 			/* error while closing file */
            SEM_CODE_DATALEN, 				/* data does not fit into file */
            SEM_CODE_COPYFILE, 			/* error while copying file */
            SEM_CODE_DISKFULL, 			/* target disk is full */
            SEM_CODE_USERBREAK, 			/* process is stopped by user interaction */
            SEM_CODE_DISKLIMIT, 			/* less than 1 MB free disk space available */
            SEM_CODE_COMPRESS, 			/* file seems to be compressed */
            SEM_CODE_OVERWRITE, 			/* file already exists and may be overwritten */
            SEM_CODE_NOMODULE, 			/* module is not connected to PC */
            SEM_CODE_STATUSIF, 			/* error in reading status of interface */
            SEM_CODE_RTGINIT, 				/* module was resettled by receiving error message or a hardware reset */
            SEM_CODE_SERVICE,				/* service mode is activated inside device */
            SEM_CODE_CALIBRATION, 			/* calibration mode is activated inside device */
            SEM_CODE_TRIGGER,				/* auto shot is still triggered */
            SEM_CODE_NOTINSTALLED,			/* module is still connected to PC */
            SEM_CODE_LEAKAGE,				/* leakage detection */
            SEM_CODE_AIRINCELL,			/* AirInCell detection */
            SEM_CODE_HARDWARE, 			/* function '%s' isn't supported by the hardware */
            SEM_CODE_NOFILESFOUND,			/* no files are found corresponding to filter mask */
            SEM_CODE_POWER					/* power supply is off or implausible power detected */
        }
        #endregion


        /// <summary>
        /// Named system-wide mutex used to detect a second running copy; the creating thread asks
        /// for initial ownership, which it gets only when the mutex is new.
        /// </summary>
        static bool _mutexCreatedNew;
        static readonly Mutex Mutex = new Mutex(true, "{8F6F0AC4-B9A1-45fd-A8CF-72F04E6BDE8F}", out _mutexCreatedNew);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Arguments are checked before the single-instance test so that a restarted copy can
            // wait for the old process to exit and release the mutex.
            if (args.Length != 0)
            {
                foreach (string s in args)
                {
                    // Expected form is "/restart" followed directly by a process id, e.g.
                    // "/restart4711".
                    if (s.StartsWith("/restart"))
                    {
                        HandleOvRestart(s);
                    }
                }
            }

            bool isOnlyInstance;
            try
            {
                // A zero timeout makes this a non-blocking test: a second copy gets false at once
                // instead of waiting for the first to exit.
                isOnlyInstance = Mutex.WaitOne(TimeSpan.Zero, true);
            }
            catch (Exception)
            {
                // If the wait throws, for example because the previous owner ended without
                // releasing the mutex, this copy still runs as the only instance.
                isOnlyInstance = true;
            }

            if (isOnlyInstance)
            {
                // Only the wait's second hold is given back, so this copy keeps the mutex. A copy
                // that got it through the wait alone (a restart) keeps that single hold.
                if (_mutexCreatedNew) Mutex.ReleaseMutex();

                // Services are created in dependency order, because several constructors take
                // services built earlier (AlertManagement needs SensorManagement;
                // OutputPinManagement needs SerialPortManager and AlertManagement). Anything that
                // reads services from the context must come after the services it looks up.
                var context = new ApplicationContext();

                var notificationService = new NotificationService();
                context.AddService(notificationService);

                var serialPortManager = new SerialPortManager();
                context.AddService(serialPortManager);

                var sensorManager = new SensorManagement();
                context.AddService(sensorManager);

                var alertManager = new AlertManagement(sensorManager);
                context.AddService(alertManager);

                var inputPinManager = new InputPinManagement();
                context.AddService(inputPinManager);

                var triggeredResponsesManager = new TriggeredResponsesManagement(context);
                context.AddService(triggeredResponsesManager);

                var outputPinManagement = new OutputPinManagement(serialPortManager, alertManager);
                context.AddService(outputPinManagement);

                var loggerWindowManager = new LoggerWindowManager();
                context.AddService(loggerWindowManager);

                var workspaceManagement = new WorkspaceManagement(context);
                context.AddService(workspaceManagement);

                // Data sources are built with the context, so they are created only after the
                // services above are registered.
                var dataAdapter = new DataAdapter(GetDataSources(context));
                context.AddService(dataAdapter);

                var logsWriter = new LogsWriter(sensorManager);
                context.AddService(logsWriter);

                var userLogsWriter = new UserLogsWriter(context);
                context.AddService(userLogsWriter);

                var bgLogcatalog = new BackgroundLogCatalogger(context);
                context.AddService(bgLogcatalog);

                var satModem = new SatelliteModemManager(context);
                context.AddService(satModem);

                var winchController = new WinchControlClass();
                context.AddService(winchController);

                var etherManager = new EthernetClientManagement(context);
                context.AddService(etherManager);

                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                // The handler is attached before the main form runs, so a crash during form
                // start-up also shows the report dialog.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomainOnUnhandledException;
                System.Windows.Forms.Application.Run(new FrmMain() { Context = context });
            }
            else
            {
                // Posting to HWND_BROADCAST reaches every top-level window; the running instance
                // reacts to WmShowme and the rest ignore it.
                const uint HWND_BROADCAST = 0xffff;

                // Send a message to show me to the other instance
                PostMessage((IntPtr)HWND_BROADCAST, WmShowme, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Removes the 8 characters of "/restart" and parses the rest as a process id:
        /// "/restart4711" gives 4711.
        /// </summary>
        private static void HandleOvRestart(string s)
        {
            int id = int.Parse(s.Remove(0, 8));
            try
            {
                Process proc = Process.GetProcessById(id);
                // Waits at most 5 seconds for the old process; after that start-up goes on even if
                // it is still running.
                proc.WaitForExit(5000);
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Shows the exception in a modal dialog from whichever thread raised it.
        /// </summary>
        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            var ex = (Exception)unhandledExceptionEventArgs.ExceptionObject;
            var exView = new ExceptionViewer(
                string.Format("An unhandled exception occured. This should not have happened and we are very sorry about this.\r\nPlease send the information from this dialog to {0} using the '{1}' button.\r\nThank you for your help, we will try to fix this problem as soon as possible.", "support@vendor.example", "Copy to clipboard"), ex);
            exView.ShowDialog();
        }

        /// <summary>
        /// Finds every concrete IDataSource type in this assembly by reflection, so a new source
        /// needs no registration. Each one must have a public constructor that takes the
        /// ApplicationContext, otherwise CreateInstance throws and start-up fails.
        /// </summary>
        private static IEnumerable<IDataSource> GetDataSources(ApplicationContext context)
        {
            Type[] types;
            try
            {
                types = Assembly.GetExecutingAssembly().GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Types that cannot load on this runtime (the WPF ones under Mono) are left out.
                types = ex.Types.Where(t => t != null).ToArray();
            }
            var dataSourceTypes = new List<Type>();
            foreach (var t in types)
            {
                // Interfaces and abstract classes are skipped because they cannot be instantiated.
                // GetInterfaces, unlike IsAssignableFrom, does not load the types of a class's fields,
                // which fails for the WPF ones under Mono.
                if (t.GetInterfaces().Contains(typeof(IDataSource)) && !t.IsInterface && !t.IsAbstract)
                {
                    dataSourceTypes.Add(t);
                }
            }

            var dataSources = new List<IDataSource>();
            foreach (var dataSourceType in dataSourceTypes)
            {
                var o = Activator.CreateInstance(dataSourceType, context);
                dataSources.Add(o as IDataSource);
            }

            return dataSources;
        }
    }

    /// <summary>
    /// Runs an action on a dedicated thread and signals an event when it finishes. Start must be
    /// called before ResultAvailable or WaitOne, because both use fields that Start creates.
    /// </summary>
    internal class Task
    {
        private readonly Action _body;
        private Thread _thread;
        private ManualResetEvent _mre;
        public Task(Action body)
        {
            _body = body;
        }

        public void Start()
        {
            _mre = new ManualResetEvent(false);
            _thread = new Thread(ThreadStart);
            _thread.Start();
        }

        private void ThreadStart()
        {
            _body();
            // If the body throws, this line is never reached and the event stays unset, so WaitOne
            // returns only on timeout.
            _mre.Set();
        }

        public bool ResultAvailable
        {
            get { return (_thread.ThreadState == System.Threading.ThreadState.Stopped); }
        }

        public bool WaitOne(TimeSpan span)
        {
            return _mre.WaitOne(span);
        }
    }

    /// <summary>
    /// Same pattern as Task, but for a function: it passes one parameter in and keeps the return
    /// value.
    /// </summary>
    internal class Task<TPara, TResult>
    {
        private readonly Func<TPara, TResult> _body;
        private TPara _para;
        private TResult _result;
        public TResult Result
        {
            // Holds the default value of TResult until the thread has finished; check WaitOne or
            // ResultAvailable first.
            get { return _result; }
        }

        private Thread _thread;
        private ManualResetEvent _mre;

        public void Start(TPara para)
        {
            _para = para;
            _mre = new ManualResetEvent(false);
            _thread = new Thread(ThreadStart);
            _thread.Start();
        }

        private void ThreadStart()
        {
            _result = _body(_para);
            _mre.Set();
        }

        public Task(Func<TPara, TResult> body)
        {
            _body = body;
        }

        public bool ResultAvailable
        {
            get { return (_thread.ThreadState == System.Threading.ThreadState.Stopped); }
        }

        /// <summary>
        /// Without a timeout this blocks forever if the body throws, because the event is then
        /// never set.
        /// </summary>
        public bool WaitOne()
        {
            return _mre.WaitOne();
        }

        public bool WaitOne(TimeSpan span)
        {
            return _mre.WaitOne(span);
        }
    }
}
