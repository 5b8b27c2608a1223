/*
 * Holds the settings that tell how to reach a sensor and how to name output pins. PortConfig
 * records the interface kind, manufacturer, sensor ID and either a serial port name with baud rate
 * or a host name with TCP port. OutPortPin names a pin on a port and keeps an alias that falls
 * back to "port.pin".
 */
using System.Timers;
using System.IO.Ports;
using System.Xml.Serialization;


namespace OceanView.Model
{
    #region Port Configuration
    public class PortConfig
    {

        #region Constructors
        public PortConfig()
        {
        }

        /// <summary>
        /// The two arguments are reused by interface: for Serial they are port name and baud rate,
        /// otherwise host name and port number. For example ("sensorhost", 4001, Ethernet) sets
        /// Hostname and Portnum and leaves PortName null and Baudrate 0.
        /// </summary>
        public PortConfig(string portName, int baudrate, SensorInterfaceCode schnittstelle = SensorInterfaceCode.Serial)
        {
            Interface = schnittstelle;
            if (Interface == SensorInterfaceCode.Serial)
            {
                PortName = portName;
                Baudrate = baudrate;
            }
            else
            {
                Hostname = portName;
                Portnum = baudrate;
            }
        }


        /// <summary>
        /// Always serial. A call with exactly (string, int, string) binds here rather than to the
        /// overload with an optional fourth parameter, because C# prefers the candidate that needs
        /// no defaults.
        /// </summary>
        public PortConfig(string portName, int baudrate, string sensorId)
        {
            SensorId = sensorId;
            PortName = portName;
            Baudrate = baudrate;
            Interface = SensorInterfaceCode.Serial;
        }

        public PortConfig(string portName, int baudrate, string sensorId, SensorInterfaceCode schnittstelle = SensorInterfaceCode.Serial)
        {
            Interface = schnittstelle;
            SensorId = sensorId;
            if (Interface == SensorInterfaceCode.Serial)
            {
                PortName = portName;
                Baudrate = baudrate;
            }
            else
            {
                Hostname = portName;
                Portnum = baudrate;
            }
        }



        #endregion

        #region PropertiesE
        /// <summary>
        /// Selects the sensor class in SensorFactory.Produce; no constructor sets it, so it stays
        /// at VelvaVio, the zero value, until assigned.
        /// </summary>
        public enum ManufacturerCode
        {
            VelvaVio, Generic, GPS
        }
        public enum SensorInterfaceCode
        {
            /// <summary>
            /// None takes the same branch as Ethernet in the constructors, filling Hostname and
            /// Portnum.
            /// </summary>
            Serial, Ethernet, None
        }
        
        public SensorInterfaceCode Interface { get; set; }

        public ManufacturerCode Manufacturer { get; set; }

        public string SensorId { get; set; }

        public string PortName { get; set; }

        public int Baudrate { get; set; }

        public string Hostname { get; set; }

        public int Portnum { get; set; }
        
        /// <summary>
        /// The live port object is kept out of XML so that only the settings are saved.
        /// </summary>
        [XmlIgnore]
        public SerialPort ComPort { get; set; }

        #endregion
    }
    #endregion

    #region

    public class OutPortPin
    {
        #region fields

        private string _Alias;

        #endregion

        /// <summary>
        /// Leaves the alias null, so ToString returns null until Alias is set or ResetAlias is
        /// called.
        /// </summary>
        public OutPortPin() { }

        /// <summary>
        /// The alias starts as the hardware name, e.g. port "COM3" gives "COM3." followed by the
        /// Pin enum name.
        /// </summary>
        public OutPortPin(string portName,OutPinName pin)
        {
            PortName = portName;
            Pin = pin;
            _Alias = HardwareName();
        }

        public override string ToString()
        {
            return _Alias;
        }

        public string HardwareName()
        {
            return string.Format("{0}.{1}",PortName,Pin);
        }

        public void ResetAlias()
        {
            _Alias = HardwareName();
        }

        public string PortName { get; set;} 
        
        public OutPinName Pin { get; set; }

        public bool AlertState { get; set; }

        public string Alias
        {
            get { return _Alias; }
            // An empty string is ignored and keeps the current alias, while null is accepted.
            set { if (value != string.Empty) _Alias = value; }
        }
    }
    #endregion
}
