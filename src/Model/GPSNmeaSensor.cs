/*
 * A generic NMEA sensor that reports the GPS manufacturer code and keeps a static count of
 * constructed instances. The count is shared by every instance. It rises in the constructor and
 * falls only through decrement, which stops at zero. GetDeviceInfo describes the serial connection
 * if a port name is set, otherwise the IP connection, and then the average telegram interval.
 */
using System;
using System.Text;

namespace OceanView.Model {
    public class GPSNmeaSensor : GenericNmeaSensor {
        /// <summary>
        /// Shared by all instances; it has no locking around increments and decrements.
        /// </summary>
        private static int _SensorCount = 0;

        public static int SensorCount {
            get {
                return _SensorCount;
            }
            // Assignments are discarded, so only the constructor and decrement change the count.
            set {

            }
        }

        public void decrement() {
            if (_SensorCount > 0) {
                _SensorCount--;
            }
        }

        public GPSNmeaSensor(PortConfig config) : base(config) {
            ++_SensorCount;
        }

        public override PortConfig GetPortConfig() {
            PortConfig portConfig = base.GetPortConfig();
            portConfig.Manufacturer = PortConfig.ManufacturerCode.GPS;
            return portConfig;
        }

        public override string GetDeviceInfo() {
            StringBuilder sDeviceInfo = new StringBuilder();

            sDeviceInfo.Append("GPS Sensor Device\r\n\r\n");
            // The serial port takes precedence when both a port name and an IP address are set.
            if (PortName != string.Empty) {
                sDeviceInfo.AppendFormat("Connected on     {0}\r\n", PortName);
                sDeviceInfo.AppendFormat("Transmitting at  {0}\r\n", Baudrate);
            } else if (IPaddr != string.Empty) {
                string IpPort = IPaddr;
                // IPaddr is split at its first ':' into address and port. Without a ':', IndexOf
                // returns -1 and Substring throws.
                int iSeperator = IpPort.IndexOf(':');
                string iIP = IpPort.Substring(0, iSeperator);
                string iPORT = IpPort.Substring((iSeperator+1));
                sDeviceInfo.AppendFormat("Connected on IP address {0}\r\n", iIP);
                sDeviceInfo.AppendFormat("Connected on Port {0}\r\n", iPORT);
            } else {
                sDeviceInfo.AppendFormat("\r\n\r\n");
            }
            // Milliseconds divided by 1000 give seconds with two decimals; for example, 1500 ms
            // prints as "1.50".
            sDeviceInfo.AppendFormat("Average time between transmissions is {0:0.00} seconds", AverageTelegramInterval.TotalMilliseconds / 1000);
            return sDeviceInfo.ToString();
        }
    }
}
