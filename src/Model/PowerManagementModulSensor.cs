/*
 * A VelvaVio sensor that sets itself as the origin of each incoming telegram before passing it on.
 * Telegrams of type "BLA" are replaced with a TextMessageTelegram, and those of type "SIM" with a
 * SystemInformationMessageTelegram, each built from the same raw data. The result then goes to the
 * base handler for processing and dispatch. Dispose clears the descriptor collection before the
 * base cleanup runs. GetDeviceInfo adds the software and hardware versions to the connection
 * description.
 */
using System;
using System.Text;
using OceanView.Model.VelvaVio;

namespace OceanView.Model {
    public class PowerManagementModulSensor : VelvaVioSensor, IHasSystemClock, IHasPowerManagementModule {
        readonly object _key = new object();

        public PowerManagementModulSensor(PortConfig portConfig) :
            base(portConfig) {
        }

        protected override void OnTelegramReceived(NmeaTelegram telegram) {
            // Assign Origin
            telegram.Origin = this;

            if (telegram.MessageType == "BLA") { // Text message
                telegram = new TextMessageTelegram(telegram.RawData);
            }

            if (telegram.MessageType == "SIM") { // System Information Message
                telegram = new SystemInformationMessageTelegram(telegram.RawData);
            }



            // Process and dispatch telegram
            base.OnTelegramReceived(telegram);
        }
        #region IDisposable implementation overrides

        public override void Dispose() {
            // The descriptors are cleared first, so they are already empty when base.Dispose runs.
            DescriptorCollection.Clear();
            base.Dispose();
        }
        #endregion

        public override string GetDeviceInfo() {
            StringBuilder sDeviceInfo = new StringBuilder();
            sDeviceInfo.Append("VelvaVio Power Management Module compatible Sensor Device\r\n\r\n");
            sDeviceInfo.AppendFormat("Software Version {0}\r\n", SWVersion);
            sDeviceInfo.AppendFormat("Hardware Version {0}\r\n", HWVersion);
            // The serial port takes precedence when both a port name and an IP address are set.
            if (PortName != string.Empty) {
                sDeviceInfo.AppendFormat("Connected on     {0}\r\n", PortName);
                sDeviceInfo.AppendFormat("Transmitting at  {0}\r\n", Baudrate);
            } else if (IPaddr != string.Empty) {
                string IpPort = IPaddr;
                // IPaddr is split at its first ':'; without one, IndexOf gives -1 and Substring
                // throws.
                int iSeperator = IpPort.IndexOf(':');
                string iIP = IpPort.Substring(0, iSeperator);
                string iPORT = IpPort.Substring((iSeperator+1));
                sDeviceInfo.AppendFormat("Connected on IP address {0}\r\n", iIP);
                sDeviceInfo.AppendFormat("Connected on Port {0}\r\n", iPORT);
            } else {
                sDeviceInfo.AppendFormat("\r\n\r\n");
            }
            // Milliseconds divided by 1000 give seconds with two decimals. Unlike the GPS sensor,
            // this text ends with a line break.
            sDeviceInfo.AppendFormat("Average time between transmissions is {0:0.00} seconds\r\n", AverageTelegramInterval.TotalMilliseconds / 1000);
            return sDeviceInfo.ToString();
        }
    }
}
