/*
 * SmartDi is a VelvaVioSensor that replaces incoming "SIM" and "DSS" telegrams with typed telegram
 * classes before the base class handles them. It builds a text device summary from either the
 * serial or the network settings. It also keeps a string configuration dictionary that can be
 * copied to and from a SerializableDictionary.
 */
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.VelvaVio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Text;

namespace OceanView.Model
{
	public class SmartDi : VelvaVioSensor, IHasSystemClock, IHasFileSystem, IHasAlarmTimer
	{
	    #region Constructors

        public SmartDi(PortConfig portConfig)
            : base(portConfig)
        {
           
        }

	    #endregion

	    #region Key
		private readonly object _key = new object();
		#endregion

        #region Event Handling

        protected override void OnTelegramReceived(NmeaTelegram telegram)
        {
            // Origin is set on the incoming object; a replacement built below is a new telegram,
            // so this assignment does not carry over to it.
            telegram.Origin = this;

			// A bare "SIM" or "DSS" type arises only from talker "PS", since other talkers keep
			// the '$' in MessageType; "$PSSIM,..." gives "SIM".
			if (telegram.MessageType == "SIM")
			{
				// For a parsed telegram, RawData is the line as received, so the typed class
				// parses the original text again.
				telegram = new SystemInformationMessageTelegram(telegram.RawData);
			}
			
			if (telegram.MessageType == "DSS")
			{
				telegram = new DeviceServiceStateTelegram(telegram.RawData);
			}


            base.OnTelegramReceived(telegram);
        }

	    #endregion

        #region Informational Methods

        public override string GetDeviceInfo()
        {
            var builder = new StringBuilder();
            builder.Append("VelvaVio SmartDi Compatible Sensor Device\r\n\r\n");
            builder.AppendFormat("Software Version {0}\r\n",SWVersion);
            builder.AppendFormat("Hardware Version {0}\r\n",HWVersion);

            if (this.PortName != string.Empty)
            {
                builder.AppendFormat("Connected on     {0}\r\n", PortName);
                builder.AppendFormat("Transmitting at  {0}\r\n", Baudrate);
            }
            else if (this.IPaddr != string.Empty)
            {
                // IPaddr is split at its first colon, e.g. "sensorhost:4001" gives "sensorhost"
                // and "4001"; without a colon, IndexOf returns -1 and Substring throws.
                string input = IPaddr;
                int colonIndex = input.IndexOf(':');
                string ip_adress = input.Substring(0, colonIndex);
                string port = input.Substring((colonIndex + 1));

                builder.AppendFormat("Connected on IP address {0}\r\n", ip_adress);
                builder.AppendFormat("Connected on Port {0}\r\n", port);
            }
            else
            {
                // With neither a port name nor an address, the connection lines are replaced by
                // blank lines.
                builder.AppendFormat("\r\n\r\n");

            }
           
            // Shown in seconds with two decimals, e.g. 2500 ms gives "2.50".
            builder.AppendFormat("Average time between transmissions is {0:0.00} seconds\r\n", AverageTelegramInterval.TotalMilliseconds/1000);

            return builder.ToString();
        }

	    #endregion

        #region Sensor Properties


	    public SensorState State { get; private set; }
        #endregion

        #region Other


        public enum SensorState
        {
            NoState = 0,
            Calibration = 1,
            ZeroCalibration = 2,
            Wash = 3,
            Standby = 4,
            Operate = 5,
            Chlorination = 6,
            StopSystem = 7,
            SnapshotMeasurement = 8,
            Busy = 9,
            Change = 10,
            MoveTo = 11,
            MoveBack = 12,
            ErrorNeedsMaintenance = 13,
            Undefined = 14,
            Calibration2 = 15,
            SystemEmpty = 16,
            QuickStop = 17,
            OperateState2 = 18,
            WarmUp = 19,
            Shutdown = 20,
            Suspended = 21,
            ResetSensor = 22,
            SensorOff = 23,
        }
        #endregion
        /// <summary>
        /// Null until setConfigurations receives a non-null dictionary.
        /// </summary>
        public Dictionary<string, string> Configurations;

		#region Parameter Support Interface Implementation



        /// <summary>
        /// Clears the descriptors before the base class disposes.
        /// </summary>
        public override void Dispose()
        {
            DescriptorCollection.Clear();
            base.Dispose();
        }



		/// <summary>
		/// Returns a copy, so changes to it do not reach Configurations; null when Configurations
		/// is unset, empty when it is set but empty.
		/// </summary>
		public SerializableDictionary<string, string> getConfigurations()
        {
            SerializableDictionary<string, string> Config = new SerializableDictionary<string, string>();
            if (this.Configurations != null)
            {
                
                foreach (KeyValuePair<string, string> kvp in Configurations)
                {
                    Config.Add(kvp.Key, kvp.Value);
                }

                return Config;
            }
            else
                return null;
        }

        /// <summary>
        /// A null argument leaves the current Configurations unchanged, while a non-null one
        /// replaces them entirely.
        /// </summary>
        public void setConfigurations(SerializableDictionary<string, string> Configs)
        {
            if (Configs != null)
            {
                this.Configurations = new Dictionary<string, string>();
                foreach (var kvp in Configs)
                {
                    Configurations.Add(kvp.Key, kvp.Value);
                }
            }


        }

		#endregion
    }


}
