using System;
using System.Windows.Forms;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.VelvaVio;

namespace OceanView.Model
{
    /// <summary>
    /// A sensor object representing a VelvaVio µDi compatible device.
    /// </summary>
    public class microDi : PowerManagementModulSensor, IHasFileSystem
    {
        /// <summary>
        /// Synchronization key.
        /// </summary>
        private readonly object _key = new object();
        /// <summary>
        /// Constructs a microDi object from a serialized port conifugration.
        /// </summary>
        /// <param name="portConfig">The serialized port configuration.</param>
        public microDi(PortConfig portConfig) : base(portConfig)
        {}

        /// <summary>
        /// Special handling for some telegram message types.
        /// </summary>
        /// <param name="telegram">The telegram which has been received.</param>
        protected override void OnTelegramReceived(NmeaTelegram telegram)
        {
            // Assign originating sensor object
            telegram.Origin = this;
            
            // First replace the output format with device type specific formats
            if (telegram.MessageType == "BLA")
                telegram = new TextMessageTelegram(telegram.RawData);

            // Do individual handling for some telegrams right here BEFORE passing to any other handler
            #region logging

            if (telegram.MessageType == "SIM")
            {
                // Runs before the base call, so any message box is shown before TelegramReceived
                // subscribers or the watchdog update see this telegram.
                telegram = new SystemInformationMessageTelegram(telegram.RawData);
                HandleSIMtelegram(telegram);
            }

            #endregion

            // Call base telegram handling method
            base.OnTelegramReceived(telegram);
        }

        /// <summary>
        /// Releases allocated system resources
        /// </summary>
        public override void Dispose()
        {
            // devices are closed, clear descriptors        
            DescriptorCollection.Clear();

            // call base class dispose
            base.Dispose();
        }

        /// <summary>
        /// Get a system information string.
        /// </summary>
        /// <returns>A detailed sensor device information string.</returns>
        public override string GetDeviceInfo()
        {
            var info = new System.Text.StringBuilder();
            info.Append("VelvaVio µDI compatible Sensor Device\r\n\r\n");
            info.AppendFormat("Software Version {0}\r\n", SWVersion);
            info.AppendFormat("Hardware Version {0}\r\n", HWVersion);
            if (PortName != String.Empty)
            {
                info.AppendFormat("Connected on     {0}\r\n", PortName);
                info.AppendFormat("Transmitting at  {0}\r\n", Baudrate);
            }
            else if (IPaddr != String.Empty)
            {
                // IPaddr comes from the TCP client's ToString and is split at its first colon into
                // host and port; with no colon IndexOf returns -1 and Substring throws.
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
            // The float divisor makes this a float division; 2500 ms gives "2.50 seconds".
            info.AppendFormat("Average time between transmissions is {0:0.00} seconds\r\n",
                              AverageTelegramInterval.TotalMilliseconds / 1000f);
            return info.ToString();
        }

        /// <summary>
        /// Handle a system information telegram typical for µSmartDi.
        /// </summary>
        /// <param name="telegram">The concerned system information message telegram.</param>
        private void HandleSIMtelegram(NmeaTelegram telegram)
        {
            // The "as" cast yields null for any other telegram type, and reading
            // SystemInformationMessage would then throw.
            var simTele = telegram as SystemInformationMessageTelegram;
            // if there is a system information of interest save or show it
            if (simTele.SystemInformationMessage == "Error: SD card init failed")
            {
                // MessageBox.Show blocks the calling thread until the user answers, which holds up
                // further telegram handling on that thread.
                MessageBox.Show("Access to sensor's memory card failed!", "Error message from " + ToString(), 
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (simTele.SystemInformationMessage == "Error: System not disarmed")
            {
                MessageBox.Show("Access to sensor's memory card failed!\nPlease disarm sensor first!", "Error message from " + ToString(), 
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (simTele.SystemInformationMessage == "Error: File not found")
            {
                MessageBox.Show("Access to sensor's memory card failed!\nRequested file not found!", "Error message from " + ToString(), 
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // These are known acknowledgements and show nothing; any message not matched above is
            // ignored too.
            if(simTele.SystemInformationMessage == "Stop sending sensor data" ||
               simTele.SystemInformationMessage == "Orientation stored")
            {
                return;
            }
            if(simTele.SystemInformationMessage == "Error: Wrong command")
            {
                MessageBox.Show("Wrong commend sent!", "Error message from " + ToString(), 
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }
    }
}
