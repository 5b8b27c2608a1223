using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Timers;
using OceanView.Ethernet;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.VelvaVio;
using OceanView.SerialPortExtensions;

namespace OceanView
{
    /// <summary>
    /// A very basic sensor device handling NMEA output
    /// </summary>
    public class NmeaSensor : ISensorDevice, IAbstractionLayer, IDisposable
    {
        /// <summary>
        /// Default id used when none is specified
        /// </summary>
        public const string DefaultID = "ID not set";
        /// <summary>
        /// Descriptors of the data groups provided by this sensor
        /// </summary>
        public DataGroupCollection DescriptorCollection { get; set; }
        /// <summary>
        /// Delegate fpr sensor composition changed events
        /// </summary>
        /// <param name="sender">The originating sensor.</param>
        public delegate void StructureChangedDelegate(object sender);


        /// <summary>
        /// Delegate for the telegram received event.
        /// </summary>
        /// <param name="sender">The telegram originated from this sensor.</param>
        /// <param name="telegram">The received telegram.</param>
        public delegate void TelegramReceivedDelegate(object sender, NmeaTelegram telegram);
        /// <summary>
        /// Wraps the device operations
        /// </summary>
        private NMEAProtocolLayer _comLayer;
        /// <summary>
        /// Custom name
        /// </summary>
        private string _customName;
        #region SensorInterfaces
        /// <summary>
        /// Exactly one of _comPort and _tcpClient is set by the PortConfig constructor; members
        /// below branch on which one is non-null.
        /// </summary>
        private readonly SerialPort _comPort;
        /// <summary>
        /// System time of previous telegram receptions
        /// </summary>
        private readonly List<DateTime> _lastTimestamps = new List<DateTime>();
        /// <summary>
        /// This object monitors if the sensor can be contacted.
        /// </summary>
        private readonly System.Timers.Timer _internalWatchdog = new System.Timers.Timer();
        private readonly TelnetCom _tcpClient;
        public PortConfig.SensorInterfaceCode Interface;
        #endregion
        /// <summary>
        /// Buffer length for the running average; N timestamps give N-1 intervals, so it must stay
        /// above 1 or GetAverageTicks divides by zero.
        /// </summary>
        private const int RunningAverageCount = 10;

        /// <summary>
        /// Constructs a NmeaSensor object using the informations stored in the specified portConfig value.
        /// </summary>
        /// <param name="config">The port information to use when opening the sensor interface.</param>
        public NmeaSensor(PortConfig config)
        {
            DescriptorCollection = new DataGroupCollection();
            // A fake configuration gets no port, no protocol layer and no watchdog, so ID stays
            // null and StartListening does nothing.
            if (config is FakeConfig)
            {
                Interface = PortConfig.SensorInterfaceCode.None;
                return;
            }

            if (config.Interface == PortConfig.SensorInterfaceCode.Ethernet)
            {
                // An empty host or a negative port throws before any connection object is created.
                if (config.Hostname == String.Empty || config.Portnum < 0)
                {
                    throw new ArgumentException();
                }
                _tcpClient = new TelnetCom(config.Hostname, config.Portnum);
            }
            else
            {
                if (config.ComPort == null)
                {
                    throw new ArgumentException();
                }
                _comPort = config.ComPort;
                _comPort.BaudRate = config.Baudrate;
            }
            // Interface and ID are assigned only after the port checks, so an invalid config
            // leaves nothing half set up.
            ID = config.SensorId;
            Interface = config.Interface;
            InitializeInternals();
        }

        /// <summary>
        /// Constructs a NmeaSensor object by using the already open SerialPort.
        /// </summary>
        /// <param name="port">The SerialPort to use as communication layer.</param>
        public NmeaSensor(SerialPort port)
        {
            DescriptorCollection = new DataGroupCollection();
            _comPort = port;
            InitializeInternals();
        }

        /// <summary>
        /// Constructs a NmeaSensor object by using the specified IP address and Port.
        /// </summary>
        /// <param name="addr">ip adress of sensor device.</param>
        /// <param name="port">port of sensor device</param>
        public NmeaSensor(IPAddress addr, int port)
        {
            // The address and port are not stored, so this sensor has no protocol layer and only
            // the watchdog runs.
            DescriptorCollection = new DataGroupCollection();
            InitializeInternals();
        }

        /// <summary>
        /// "LayerMessage" Event handler forwarded from communication objects.
        /// </summary>
        public event LayerMessageEventDelegate LayerMessage;
        /// <summary>
        /// Triggered if the ComLayer receives an invalid telegram
        /// </summary>
        public event TelegramReceivedDelegate InvalidTelegramReceived;
        /// <summary>
        /// Triggered if the ComLayer receives a valid (checksum) telegram
        /// </summary>
        public virtual event TelegramReceivedDelegate TelegramReceived;

        /// <summary>
        /// Fires when the telegrams received from the sensor changed (could cause composition change)
        /// </summary>
        public event StructureChangedDelegate TelegramStructureChanged;

        /// <summary>
        /// Fires when the sensor was assigned a new id
        /// </summary>
        public event StructureChangedDelegate IDChanged;
        #region eventHandling sendProxies

        protected void OnTelegramStructureChanged()
        {
            StructureChangedDelegate handler = TelegramStructureChanged;
            if(handler != null)
            {
                handler(this);
            }
        }

        protected virtual void OnLayerMessage(ILayerMessageEventDelegateArgs args)
        {
            LayerMessageEventDelegate handler = LayerMessage;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        protected virtual void OnLayerMessage(object sender, ILayerMessageEventDelegateArgs args)
        {
            LayerMessageEventDelegate handler = LayerMessage;
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        protected void OnIDChanged()
        {
            var handler = IDChanged;
            if (handler != null)
            {
                handler(this);
            }
        }

        #endregion

        /// <summary>
        /// Gets the average ticks between two sensor contacts.
        /// </summary>
        private long GetAverageTicks()
        {
            long intervalSum = 0;
            int count = _lastTimestamps.Count;
            // Sums consecutive differences; this telescopes to last minus first, so 10 stamps 1 s
            // apart give 9 s / 9 = 1 s.
            for (int j = count - 1; j > 0; j--)
            {
                intervalSum += _lastTimestamps[j].Ticks - _lastTimestamps[j - 1].Ticks;
            }
            // Count must be at least 2; SensorIsAlive calls this only when the buffer holds
            // RunningAverageCount entries.
            intervalSum /= count - 1;
            return intervalSum;
        }

        /// <summary>
        /// Event handling for telegrams of telegram type.
        /// </summary>
        protected virtual void ComLayerOnNMEATelegramReceived(NmeaTelegram telegram)
        {
            // Null telegrams are dropped silently; invalid ones go to their own event and skip the
            // liveness update.
            if (telegram != null)
            {
                if (!telegram.IsValid)
                {
                    OnInvalidTelegramReceived(telegram);
                    return;
                }

                OnTelegramReceived(telegram);

            }
        }

        /// <summary>
        /// Raises TelegramReceived event on behalf of the managing layer of the sensor.
        /// </summary>
        /// <param name="invalidTelegram">The telegram received.</param>
        protected virtual void OnInvalidTelegramReceived(NmeaTelegram invalidTelegram)
        {
            var handler = InvalidTelegramReceived;
            if (handler != null)
            {
                handler(this, invalidTelegram);
            }
        }

        /// <summary>
        /// Compose custom events for telegram reception
        /// </summary>
        /// <param name="telegram">The telegram received.</param>
        protected virtual void OnTelegramReceived(NmeaTelegram telegram)
        {
            // cache sensor reception time
            SensorIsAlive();
            var handler = TelegramReceived;
            if (handler != null)
            {
                handler(this, telegram);
            }
        }

        /// <summary>
        /// Event handling for "LayerMessage" Event fired at lower layer.
        /// </summary>
        private void LowerLayerOnLayerMessage(object sender, ILayerMessageEventDelegateArgs args)
        {
            OnLayerMessage(sender, args);
        }

        /// <summary>
        /// Fires when the sensor device watchdog movitiors loss of the connection.
        /// </summary>
        /// <param name="sender">The watchdog instance.</param>
        /// <param name="elapsedEventArgs">Event arguments.</param>
        protected virtual void InternalWatchdogOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            // Each timeout without a telegram moves one state toward Lost and doubles the timeout;
            // with a 1 s average that is 3, 6, 12 and 24 s, then a steady 60 s once Lost.
            switch (ConnectionState)
            {
                case ConnectionStates.Ok:
                    ConnectionState = ConnectionStates.PossibleLoss;
                    _internalWatchdog.Interval *= 2;
                    break;
                case ConnectionStates.PossibleLoss:
                    ConnectionState = ConnectionStates.PossibleLossStrike1;
                    _internalWatchdog.Interval *= 2;
                    break;
                case ConnectionStates.PossibleLossStrike1:
                    ConnectionState = ConnectionStates.PossibleLossStrike2;
                    _internalWatchdog.Interval *= 2;
                    break;
                case ConnectionStates.PossibleLossStrike2:
                    ConnectionState = ConnectionStates.Lost;
                    _internalWatchdog.Interval *= 2;
                    break;
                case ConnectionStates.Lost:
                    _internalWatchdog.Interval = 60 * 1000; // reduce frequency of calls
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Monitoring of the connection
        /// </summary>
        protected void SensorIsAlive()
        {
            // Stopping first means a running timeout never fires after the state has just been set
            // back to Ok.
            _internalWatchdog.Stop();
            ConnectionState = ConnectionStates.Ok;
            // DateTime.Now is local time, so a clock or daylight-saving change can skew a single
            // interval.
            _lastTimestamps.Add(DateTime.Now);

            // keep only the last N>1 samples
            while (_lastTimestamps.Count > RunningAverageCount)
                _lastTimestamps.RemoveAt(0);

            // on completion of the buffer compute interval ad restart timer
            if (_lastTimestamps.Count == RunningAverageCount)
            {
                // Until ten telegrams arrive, the interval stays at its previous value, which is
                // 20 s at start.
                long interval = GetAverageTicks();
                if ((interval*3)/10000 != 0) // a burst of telegrams must not set a zero interval
                {
                    // sensor supplied with telegrams
                    AverageTelegramInterval = new TimeSpan(interval);
                    // Ticks are 100 ns, so dividing by 10000 gives ms; three average intervals of
                    // 1 s (10,000,000 ticks) give 3000 ms.
                    _internalWatchdog.Interval = (interval*3)/10000; // calc ms from ticks
                }
            }

            // internal watchdog will trigger after:
            // < 3 intervals => sensor seems to be lost
            // < first sensor watchdog tick will trigger after 20 s if no telegrams are there
            _internalWatchdog.Start();
        }

        #region CommonSensorDevice methods
        /// <summary>
        /// Triggers the sensor device to start listenting on the specified interface and continues to provide telegram updates.
        /// </summary>
        /// <returns>False if the sensor's interface could not be opened. True otherwise.</returns>
        public virtual bool StartListening()
        {
            try
            {
                if (_comPort != null)
                {
                    if (!_comPort.IsOpen)
                    {
                        // call serialportfixer to gain access to almost any serial port on almost all operatiung systems
                        SerialPortFixer.Execute(_comPort.PortName);
                        _comPort.Open();
                    }

                    // Busy-waits with no timeout until the protocol layer reports listening, so a
                    // port that never starts hangs this thread.
                    while (!_comLayer.IsListening) { }
                }
                else if (_tcpClient != null)
                {
                    _tcpClient.EthernetCommunicationThread.Start();
                }
            }
            catch (Exception)
            {
                // Any failure, including a failed open or a second thread start, is reported only
                // as false.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Triggers the sensor device to stop listenting on its interface and close it.
        /// </summary>
        public virtual void StopListening()
        {
            if (_comPort != null)
            {
                // Work around the close deadlock bug in the managed serial port implementation.
                var t = new Thread(ClosePort);
                t.Start();
            }
        }

        // Workaround for deadlock issue in .net SerialPort implementation
        private void ClosePort()
        {
            if (_comPort.IsOpen)
            {
                _comPort.Close();
            }
        }

        /// <summary>
        /// Send a telegram of base type <see cref="NmeaTelegram"/>.
        /// </summary>
        /// <param name="telegram"></param>
        public void SendTelegram(NmeaTelegram telegram)
        {
            _comLayer.SendTelegram(telegram);
        }
        /// <summary>
        /// Sends the specified telegram through the actual communication port
        /// </summary>
        /// <param name="telegram">Message to be transmitted</param>
        public void SendTelegram(string telegram)
        {
            _comLayer.SendTelegram(telegram);
        }
        /// <summary>
        /// Returns a string thet shortly describes this object
        /// </summary>
        /// <returns>The custom name if one is available, the ID otherwise.</returns>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(CustomName))
            {
                return CustomName;
            }
            return ID;
        }


        /// <summary>
        /// Get a system information string.
        /// </summary>
        /// <returns>A sensor information string.</returns>
        public virtual string GetDeviceInfo()
        {
            var info = new StringBuilder();
            info.Append("Non specific NMEA Sensor Device\r\n\r\n");
            if (PortName != String.Empty)
            {
                info.AppendFormat("Connected on     {0}\r\n", PortName);
                info.AppendFormat("Transmitting at  {0}\r\n", Baudrate);
            }
            else if (IPaddr != String.Empty)
            {
                string addr = IPaddr;
                int splitPoint = addr.IndexOf(':');
                string ipOnly = addr.Substring(0, splitPoint);
                string portOnly = addr.Substring(splitPoint + 1);
                info.AppendFormat("Connected on IP address {0}\r\n", ipOnly);
                info.AppendFormat("Connected on Port {0}\r\n", portOnly);
            }
            else
            {
                info.AppendFormat("\r\n\r\n");
            }
            // Unlike the microDi version, no trailing line break is added and the division is done
            // in double.
            info.AppendFormat("Average time between transmissions is {0:0.00} seconds",
                              AverageTelegramInterval.TotalMilliseconds / 1000);
            return info.ToString();
        }

        /// <summary>
        /// Releases all internal object used by this sensor device.
        /// </summary>
        public virtual void Dispose()
        {
            // Handlers are unhooked before disposal so that late events from the layer do not
            // reach this sensor.
            _internalWatchdog.Stop();
            if (_comLayer != null)
            {
                _comLayer.NMEATelegramReceived -= ComLayerOnNMEATelegramReceived;
                _comLayer.LayerMessage -= LowerLayerOnLayerMessage;
                _comLayer.Dispose();
            }
            if (_tcpClient != null)
            {
                _tcpClient.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// First-Stage Constructor
        /// </summary>
        private void InitializeInternals()
        {
            // Hook onto these events when they are allocated
            if (_comPort != null)
            {
                // The serial port takes precedence if both were set; with neither, _comLayer stays
                // null and SendTelegram throws.
                _comLayer = new NMEAProtocolLayer(_comPort);
            }
            else if (_tcpClient != null)
            {
                _comLayer = new NMEAProtocolLayer(_tcpClient);
            }

            if (_comLayer != null)
            {
                _comLayer.NMEATelegramReceived += ComLayerOnNMEATelegramReceived;
                _comLayer.LayerMessage += LowerLayerOnLayerMessage;
            }

            _internalWatchdog.Elapsed += InternalWatchdogOnElapsed;
            _internalWatchdog.AutoReset = true;
            // The first timeout is 20 s and the state starts at PossibleLoss, so a sensor that
            // never answers goes through three more timeouts (40, 80 and 160 s) before it is Lost.
            _internalWatchdog.Interval = 20000; //20s
            ConnectionState = ConnectionStates.PossibleLoss;
            _internalWatchdog.Start();
        }

        #region common accessors and member object delegates


        /// <summary>
        /// Provides information if this sensor device is actually listening thought its interface.
        /// </summary>
        public bool IsListening
        {
            // A network sensor has no port to open and counts as listening.
            get { return _comPort == null || _comPort.IsOpen; }
        }
        /// <summary>
        /// Provides information if this object recieved recent telegrams or if it has been lost. 
        /// </summary>
        public ConnectionStates ConnectionState { get; private set; }
        /// <summary>
        /// Gets the average time between telegrams received from the sensor device.
        /// </summary>
        public TimeSpan AverageTelegramInterval { get; private set; }

        /// <summary>
        /// Provides a string describing the port status
        /// </summary>
        public string descriptionText
        {
            get
            {
                if (_comPort != null)
                {
                    return String.Format("{0} - {1} ({2}baud)", CustomName, PortName, Baudrate);
                }
                if (_tcpClient != null)
                {
                    return String.Format("{0} - {1}", CustomName, _tcpClient);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Serializes the port configuration of this object into a persistent datablock.
        /// </summary>
        /// <returns>Serialized port configuration of this object.</returns>
        public virtual PortConfig GetPortConfig()
        {
            if (_comPort != null)
            {
                return new PortConfig(PortName, Baudrate, ID);
            }
            if (_tcpClient != null)
            {
                return new PortConfig(_tcpClient.Hostname, _tcpClient.Portnum, ID, PortConfig.SensorInterfaceCode.Ethernet);
            }
            return null;
        }
        /// <summary>
        /// Gets the name of the port connected to the sensor or String.Empty
        /// </summary>
        public virtual string PortName
        {
            get
            {
                if (_comPort != null)
                {
                    return _comPort.PortName;
                }
                return String.Empty;
            }
        }
        /// <summary>
        /// Gets the baudrate used for communication with the sensor or serial port.
        /// </summary>
        public virtual int Baudrate
        {
            get
            {
                if (_comPort != null)
                {
                    return _comPort.BaudRate;
                }
                return 0;
            }
            set
            {
                _comPort.BaudRate = value;
            }
        }
        /// <summary>
        /// Gets the IP address of the device in use.
        /// </summary>
        public string IPaddr
        {
            get
            {
                if (_tcpClient != null)
                {
                    return _tcpClient.ToString();
                }
                else
                {
                    return String.Empty;
                }
            }
        }
        /// <summary>
        /// Provides read/write access to the ID of this sensor device
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// Provides read/write access to a optional custom name of this sensor device
        /// </summary>
        public string CustomName
        {
            // Falls back to ID when the name is null, empty or DefaultID; the non-short-circuit &
            // evaluates both sides, which is harmless here.
            get { return _customName != DefaultID & !String.IsNullOrEmpty(_customName) ? _customName : ID; }
            set { _customName = value; }
        }

        /// <summary>
        /// Gets the current field name of the specified field in an associated data group.
        /// </summary>
        /// <param name="valueIdentifier">A valid value identifier (group name and field index are required).</param>
        /// <returns>The active field name for the respective field and has to be daca wrapped</returns>
        public string GetFieldName(ValueIdentifier valueIdentifier)
        {
            if (!DescriptorCollection.ContainsKey(valueIdentifier.DataIdentifier))
                return null;
            // An out-of-range index returns null rather than throwing; a negative index still
            // passes this check.
            if (DescriptorCollection[valueIdentifier.DataIdentifier].Count <= valueIdentifier.FieldIndex)
                return null;
            return DescriptorCollection[valueIdentifier.DataIdentifier][valueIdentifier.FieldIndex].Name;
        }

        /// <summary>
        /// Gets the current field unit of the specified field in an associated data group.
        /// </summary>
        /// <param name="valueIdentifier">A valid value identifier (group name and field index are required).</param>
        /// <returns>The active field name for the respective field and has to be daca wrapped</returns>
        public string GetFieldUnit(ValueIdentifier valueIdentifier)
        {
            if (!DescriptorCollection.ContainsKey(valueIdentifier.DataIdentifier))
                return null;
            if (DescriptorCollection[valueIdentifier.DataIdentifier].Count <= valueIdentifier.FieldIndex)
                return null;
            return DescriptorCollection[valueIdentifier.DataIdentifier][valueIdentifier.FieldIndex].Unit;
        }

        /// <summary>
        /// Writes the descriptors using the deserialized version of it
        /// </summary>
        /// <param name="sdeserial">deserialized version of sensor descriptor</param>
        public virtual void SetDescriptors(SerSensorV2 sdeserial)
        {
            DescriptorCollection.Clear();
            foreach (var datafieldIdentifier in sdeserial.DatafieldIdentifiers)
            {
                DescriptorCollection.Add(datafieldIdentifier.Key, new FieldCollection<ValueDescriptor>());
                foreach (string value in datafieldIdentifier.Value)
                {
                    // IndexOf returns the first match, so duplicate field names all get the index
                    // of the first one and take its unit.
                    int index = datafieldIdentifier.Value.IndexOf(value);
                    var valueDescriptor = new ValueDescriptor
                                               {
                                                   Origin = this,
                                                   DataIdentifier = datafieldIdentifier.Key,
                                                   Name = value,
                                                   ValueIndex = index,
                                                   Unit = sdeserial.DatafieldUnits[datafieldIdentifier.Key][index]
                                               };
                    DescriptorCollection[datafieldIdentifier.Key].Add(valueDescriptor);
                }
            }
        }

        /// <summary>
        /// Gets access to the descriptive values of all field structures for further use.
        /// </summary>
        /// <returns>A Dictionary of string bound field description colletions.</returns>
        public DataGroupCollection GetDatasets()
        {
            return DescriptorCollection;
        }

        /// <summary>
        /// Gets the first data group collection object present in the descriptors object.
        /// </summary>
        /// <returns>The active field group if 
        /// one is available. Null otherwise.</returns>
        public FieldCollection<ValueDescriptor> GetFirstDataFieldGroup()
        {
            // Dictionary order is not guaranteed, so "first" is whichever key enumerates first; if
            // the collection is empty, Current is null and null is returned.
            var enumerator = DescriptorCollection.Keys.GetEnumerator();
            // Move to first entry
            enumerator.MoveNext();
            string key = enumerator.Current;
            // if there is an entry use it
            if (!String.IsNullOrEmpty(key))
            {
                return DescriptorCollection[key];
            }

            return null;
        }

        #endregion


    }
}
