using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System;
using OceanView.Model;
using OceanView.Dialog;

namespace OceanView.Control
{
    /// <summary>
    /// Combines NMEA-Functionality (NmeaTelegramFactory) with a socket communication system.
    /// </summary>
    public class LANsensorSearch
    {
        #region private fields
        /// <summary>
        /// NmeaTelegram factory
        /// </summary>
        private readonly NmeaTelegramFactory _TelegramFactory = NmeaTelegramFactory.createTelegramFactory();

        /// <summary>
        /// List on IPAddress.
        /// </summary>
        private List<IPAddress> _IPlist;

        /// <summary>
        /// List on Ports.
        /// </summary>
        private int[] _Ports;

        /// <summary>
        /// Constructor of Suchprozess from String to NMEA-Telegram
        /// </summary>
        private String2NmeaTelegramDelegate getNmeaTelegramDelegate;

        /// <summary>
        /// Result of Sensor search.
        /// </summary>
        private List<FrmSearchSensors.LANSensor> LANsearchResults = new List<FrmSearchSensors.LANSensor>();

        /// <summary>
        /// Collection of Task<FrmFrmSearchSensors.LANSensor>.
        /// <para>describes a search task.</para>
        /// </summary>
        private List<Task<searchParameter, List<FrmSearchSensors.LANSensor>>> SearchTasks;
        #endregion

        #region public helper class

        /// <summary>
        /// State object structure.
        /// </summary>
        public class StateObject
        {
            /// <summary>
            /// Buffer size.
            /// </summary>
            public const int BUFFER_SIZE = 1500;

            /// <summary>
            /// Buffer for received data.
            /// </summary>
            public byte[] buffer = new byte[BUFFER_SIZE];

            /// <summary>
            /// Data string.
            /// </summary>
            public StringBuilder sb = new StringBuilder();

            /// <summary>
            /// Socket.
            /// </summary>
            public Socket workSocket = null;

            /// <summary>
            /// Set once the receive callback recognised the sensor.
            /// </summary>
            public System.Threading.ManualResetEvent answered = new System.Threading.ManualResetEvent(false);
        }

        /// <summary>
        /// Function object of LANSearch.
        /// </summary>
        public class searchParameter
        {
            /// <summary>
            /// Current IP address.
            /// </summary>
            public IPAddress IPaddr { get; private set; }

            /// <summary>
            /// List of ports.
            /// </summary>
            public int[] Ports { get; private set; }

            /// <summary>
            /// Initializes a new instance of the searchParameter class.
            /// </summary>
            /// <param name="IPaddr">current IP address.</param>
            /// <param name="Ports">List of ports.</param>
            public searchParameter(IPAddress IPaddr, int[] Ports)
            {
                this.IPaddr = IPaddr;
                this.Ports = Ports;
            }
        }
        #endregion

        #region public Events

        /// <summary>
        /// Delegate for the search complete event.
        /// </summary>
        /// <param name="sender">module that initiated the event.</param>
        public delegate void SearchCompleteEventDelegate(object sender);

        /// <summary>
        /// Event for signalling that the search process is complete
        /// </summary>
        public event SearchCompleteEventDelegate SearchComplete;

        #endregion

        #region public

        /// <summary>
        /// Converts one raw received string into an NMEA telegram.
        /// </summary>
        public delegate NmeaTelegram String2NmeaTelegramDelegate(String rawdata);

        /// <summary>
        /// This leaves _IPlist, _Ports and SearchTasks null, so Start can only run on an instance
        /// built with the list-taking constructor.
        /// </summary>
        public LANsensorSearch() { }

        /// <summary>
        /// Constructor for the LAN sensor search.
        /// </summary>
        /// <param name="IPlist">List of IP's the search should use.</param>
        /// <param name="Ports">List of Ports the search should connect under.</param>
        public LANsensorSearch(List<IPAddress> IPlist, Int32[] Ports)
        {
            // initializes the search thread collection.
            SearchTasks = new List<Task<searchParameter, List<FrmSearchSensors.LANSensor>>>();
            // The caller's list and array are stored by reference, not copied.
            _IPlist = IPlist;
            _Ports = Ports;
        }

        /// <summary>
        /// Start the sensor search by using the given IP / Port syntax.
        /// </summary>
        public void Start()
        {
            // Collects the per-address task results. It is separate from LANsearchResults, which
            // the receive callback fills.
            List<FrmSearchSensors.LANSensor> allSensors;
            
            // creates the search threads
            foreach (IPAddress adr in _IPlist)
            {
                // define the delegate to be called on the task thread
                Task<searchParameter, List<FrmSearchSensors.LANSensor>> Suchtask = new Task<searchParameter, List<FrmSearchSensors.LANSensor>>(LANSearchSensor); ;

                //Start the  progress thread
                Suchtask.Start(new searchParameter(adr, _Ports));

                // add the task to the task list.
                SearchTasks.Add(Suchtask);                
            }

            // wait for all search tasks to be finished.
            foreach (Task<searchParameter, List<FrmSearchSensors.LANSensor>> task in SearchTasks)
            {
                // Blocks the caller until every task ends. The addresses are searched in parallel,
                // so the wait is about as long as the slowest address.
                task.WaitOne();
            }

            // get all the sensors we found.
            allSensors = new List<FrmSearchSensors.LANSensor>();
            // A null Result means no port on that address accepted a connection.
            foreach (Task<searchParameter, List<FrmSearchSensors.LANSensor>> task in SearchTasks)
            {
                if (task.Result != null)
                {
                    for (int i = 0; i < task.Result.Count; i++)
                    {
                        allSensors.Add(task.Result[i]);
                    }
                }
            }

            // trigger that search is finished
            IsCompleted = true;
            if (SearchComplete != null)
            {
                // Raised on the thread that called Start once all tasks have ended, when every
                // sensor that answered in time is in the results.
                SearchComplete(this);
            }
        }

        /// <summary>
        /// Number of sensors found.
        /// </summary>
        public int Count
        {
            // Counts only sensors the receive callback recognised, not every port that accepted a
            // connection.
            get { return LANsearchResults.Count; }
            private set { }
        }

        /// <summary>
        /// Sensors found.
        /// </summary>
        public List<FrmSearchSensors.LANSensor> result
        {
            get { return LANsearchResults; }
            private set { }
        }

        /// <summary>
        /// Indicates whether the search is completed.
        /// </summary>
        public bool IsCompleted { get; private set; }
        #endregion

        #region privat
        /// <summary>
        /// Pull-Method from LAN Sensor search list.
        /// Sequentiel query of all the instantiated search tasks.
        /// </summary>
        /// <param name="parameter">Search parameters (same IP address, and all Ports to be searched).</param>
        /// <returns>List&lt;LANSensor&gt;.</returns>
        private List<FrmSearchSensors.LANSensor> LANSearchSensor(searchParameter parameter)
        {
            // Stays null if no port on this address connects, so the task result is null rather
            // than an empty list.
            List<FrmSearchSensors.LANSensor> result = null;

            // Choose anything, create a NMEA telegram
            String Data = new NmeaTelegram("PS", "DPV", new List<object>() { "0", "0", "R", "0" }, true).GetSendableData();
            // The probe telegram is sent as ASCII bytes.
            byte[] buffer = Encoding.ASCII.GetBytes(Data);

            // The ports of one address are tried one after another, and each Connect blocks until
            // it succeeds or fails.
            for (int k = 0; k < parameter.Ports.Length; k++)
            {
                IPEndPoint adress = new IPEndPoint(parameter.IPaddr, parameter.Ports[k]);

                // Any failure on a port (refused, unreachable, send error) is swallowed and the
                // next port is tried.
                try
                {
                    // Create a TCP/IP  socket.     
                    Socket sender = new Socket(AddressFamily.InterNetwork,
                        SocketType.Stream, ProtocolType.Tcp);

                    // client waits up to 2000 ms for received data
                    sender.ReceiveTimeout = 2000;

                    // Start the connect process.
                    sender.Connect(adress);

                    // Send test data to endpoint.
                    sender.Send(buffer);

                    // start asynchrone Receive process. So the server can answer!!
                    StateObject state = new StateObject();
                    state.workSocket = sender;
                    // The reply is handled in LANSensorReceiveCallback; this waits up to the receive
                    // timeout for it to recognise the sensor, then closes a socket that has not
                    // answered, so no late answer is added after the search completed.
                    sender.BeginReceive(state.buffer, 0, StateObject.BUFFER_SIZE, SocketFlags.None, LANSensorReceiveCallback, state);
                    if (!state.answered.WaitOne(sender.ReceiveTimeout))
                        sender.Close();

                    // The type is left empty here; only the receive callback works out a type.
                    string sensorTyp = string.Empty;
                    if (result == null)
                    {
                        result = new List<FrmSearchSensors.LANSensor>();
                    }

                    // Add the sensor to the sucessfull search result.
                    FrmSearchSensors.LANSensor newResult = new FrmSearchSensors.LANSensor(parameter.IPaddr, parameter.Ports[k], sensorTyp);

                    // An entry is added for every port that accepted the connection and the send,
                    // whether or not it answers with NMEA.
                    result.Add(newResult);
                }
                catch (Exception)
                {
                }

            }

            return result;
        }

        /// <summary>
        /// Function to check, if data packages contain a NMEA data packages.
        /// </summary>
        /// <param name="rawdata">Data packages received.</param>
        /// <returns>NmeaTelegram on successfully parsing.</returns>
        private NmeaTelegram OnGetNmeaTelegram(String rawdata)
        {
            // up to now none found.
            return null;
        }

        /// <summary>
        /// Async. receive callback function for sensor searching.
        /// </summary>
        /// <param name="ar">Async. result.</param>
        private void LANSensorReceiveCallback(IAsyncResult ar)
        {
            // we retrieve the state/parameter from the async result. Virtuell get parameter back.

            StateObject so = (StateObject)ar.AsyncState;
            // The same socket is reused when a further receive is posted below.
            Socket sender = so.workSocket;

            // Every exception, including a parse error or too few data fields, is swallowed. When
            // that happens no further receive is posted for this socket.
            try
            {
                // Read data from the remote device.

                int bytesRead = sender.EndReceive(ar);


                // Zero bytes means the remote side closed. Then nothing is recorded and no further
                // receive is posted.
                if (bytesRead > 0)
                {
                    // There might be more data, so store the data received so far.

                    so.sb.Append(Encoding.ASCII.GetString(so.buffer, 0, bytesRead));
                    // The whole accumulated text is split again on each chunk, so earlier lines
                    // are parsed again. A line cut across two chunks is only complete on a later
                    // pass.
                    string[] strings = so.sb.ToString().Split( new char[] { '\r', '\n'}, StringSplitOptions.RemoveEmptyEntries );

                    // Try to instantiate a NMEA telegram
                    FrmSearchSensors.LANSensor _result = null;
                    bool found_PSRF = false;

                    // search the strings for NMEA telegrams
                    foreach (var c in strings)
                    {
                        // Split removed the line terminators, so they are appended again before
                        // the line is handed to the factory.
                        var s = c + "\r\n";

                        // create a new NMEA-Telegram, using the NMEA-Telegram-Factory.
                        NmeaTelegram _NMEA_Telegram = _TelegramFactory.Create(s);

                        // A GPS telegram is checked first and ends the scan at once.
                        if (_NMEA_Telegram.IsValid && _NMEA_Telegram is GPSDataTelegram)
                        {
                            // we found a GPS-Sensor!! But we dont want to go further, because OceanView cannot handle it anyway!! No do configration later!
                            _result = new FrmSearchSensors.LANSensor(so.workSocket.RemoteEndPoint, "GPS-Sensor");
                            break;
                        }
                        else if (_NMEA_Telegram.IsValid)
                        {
                            // Problem: satelLine TAW3 knows the talker ID "PS",but not the message type "DPV"
                            if (_NMEA_Telegram.TalkerID == "PS")
                            {
                                // Any "PS" talker keeps the connection reading, even when the
                                // message type is not "DPV".
                                found_PSRF = true;
                                // we found a OceanView-Sensor with proper talker ID!!!
                                if (_NMEA_Telegram.MessageType == "DPV")
                                {
                                    // set result to ok and do a check later
                                    _result = new FrmSearchSensors.LANSensor(so.workSocket.RemoteEndPoint, _NMEA_Telegram.DataFields[5].ToString());
                                }
                            }
                            else
                            {
                                // A valid telegram from any other talker ends the scan as a
                                // generic sensor.
                                _result = new FrmSearchSensors.LANSensor(so.workSocket.RemoteEndPoint, "Generic NMEA sensor");
                                break;
                            }
                        }
                    }

                    // everything is fine, we have a OceanView and NMEA sensor. They can communicate. Add result!
                    if (_result != null)
                    {
                        // Only recognised sensors reach LANsearchResults, and the socket is closed
                        // here; LANSearchSensor closes one that did not answer in time. Sockets on
                        // several addresses answer on pool threads at the same time.
                        lock (LANsearchResults)
                            LANsearchResults.Add(_result);
                        so.answered.Set();

                        // close connection, close thread, OK!
                        sender.Close();
                    }
                    else if (found_PSRF == true)
                    {
                        // the sensor understands self-defined NMEA telegrams, but is not an OceanView!!
                        // continue to collect data, because sensor might be an OceanView.
					    sender.BeginReceive(so.buffer, 0, StateObject.BUFFER_SIZE, SocketFlags.None,
						    LANSensorReceiveCallback, so);
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
