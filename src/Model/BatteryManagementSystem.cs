/*
 * Talks to a battery management device: a 2-second timer polls it in a cycle, asking for its
 * parameter configuration until one has arrived, then for general data and general limits.
 * Incoming telegrams pass through OnTelegramReceived, which converts clock and configuration
 * telegrams to their typed forms, keeps the first configuration telegram as BatteryStructure, and
 * builds value descriptors for battery dataset telegrams. The read-only properties,
 * getBatteryParameters and GetDeviceInfo all read BatteryStructure and fall back to 0, null or
 * "unknown" until it is set. When the inherited watchdog fires, the sensor asks for its ID again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using OceanView.Model.Data;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.VelvaVio;

namespace OceanView.Model
{
    public class BatteryManagementSystem : VelvaVioSensor, IHasSystemClock
    {
        //Constructor
        public BatteryManagementSystem(PortConfig config) : base(config)
        {
            // Polling starts as soon as the object is constructed, and only Dispose stops the
            // timer.
            _forceIdTimer.Elapsed += ForceIdTimerOnElapsed;
            _forceIdTimer.Start();
        }
        //from VelvaVio Device
        protected override void InternalWatchdogOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            // After the inherited watchdog handling, every expiry also sends a fresh ID request.
            base.InternalWatchdogOnElapsed(sender, elapsedEventArgs);
            TryToReconnect();
        }

        private int _idForceCounter;
        /// <summary>
        /// Ticks every 2000 ms, and each tick sends exactly one request telegram.
        /// </summary>
        private readonly Timer _forceIdTimer = new Timer(2000);

        /// <summary>
        /// Steps through _ProtocolRequestIndex 0, 1, 2. While BatteryStructure is null, one round
        /// takes three ticks: configuration, then data, then limits. Once it is set, step 0 falls
        /// through to step 1 within the same tick, so a round shrinks to two ticks: data, then
        /// limits.
        /// </summary>
        private void ForceIdTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {

            if (_ProtocolRequestIndex == 0)
            {
                if (BatteryStructure == null)
                {
                    String send = new BatteryParameterConfigurationTelegram(true).RequestString; //Box needs to know ID
                    SendTelegram(send);
                }
                else
                    _ProtocolRequestIndex++;
            }
            if (_ProtocolRequestIndex == 1)
            {
                String send = new BatteryGeneralDataTelegram(true).RequestString; //Telegram for Values
                SendTelegram(send);
            }
            if (_ProtocolRequestIndex == 2)
            {
                String send = new BatteryGeneralParameterTelegram(true).RequestString; //Telegram for Limits
                SendTelegram(send);
            }

            // Wraps after step 2, so the steps run 0, 1, 2, 0 and so on.
            if (_ProtocolRequestIndex < 2)
                _ProtocolRequestIndex = _ProtocolRequestIndex + 1;
            else
                _ProtocolRequestIndex = 0;
        }

        //Battery Structure for Pack
        public BatteryParameterConfigurationTelegram BatteryStructure;

        /// <summary>
        /// Set by OnTelegramReceived for every incoming telegram, before any dataset handling runs.
        /// </summary>
        private bool _receivedAtLeastOneIdTelegram;

        

        /// <summary>
        /// Called only from the watchdog handler, and passes a 3-second span to the inherited
        /// RequestID.
        /// </summary>
        private void TryToReconnect()
        {
            var timeSpan = new TimeSpan(0, 0, 0, 3); // 3 seconds
            RequestID(timeSpan);
        }

        /// <summary>
        /// Returns null until a configuration telegram has arrived. Otherwise it builds a new
        /// dictionary of ten entries, copying the layout counts, current limits, cell voltage
        /// limits and capacity under short keys.
        /// </summary>
        public SerializableDictionary<string, object> getBatteryParameters()
        {
            if (BatteryStructure != null)
            {
                return new SerializableDictionary<string, object>
                    {
                        {"nCellsP",BatteryStructure.nCellsP},{"nLayersS",BatteryStructure.nLayersS}, {"nBatteriesP",BatteryStructure.nBatteriesP}, {"nBlocksS",BatteryStructure.nBlocksS},{"nTemp",BatteryStructure.nTemp},
                        {"ImaxCharge",BatteryStructure.MaxChargeCurrent},{"ImaxDischarge",BatteryStructure.MaxDischargeCurrent}, {"UcellMax",BatteryStructure.upperLimitCellvoltage},{"UcellMin",BatteryStructure.lowerLimitCellvoltage},{"Capacity",BatteryStructure.NormCapacity},
                    };
            }
            else
            {
                return null;
            }

        }


        #region IDisposable

        /// <summary>
        /// The timer is stopped and disposed before the prototype and descriptor tables are cleared
        /// and before base disposal, so polling ends first.
        /// </summary>
        public override void Dispose()
        {
            _forceIdTimer.Stop();
            _forceIdTimer.Dispose();
            _prototypes.Clear();
            DescriptorCollection.Clear();
            base.Dispose();
        }

        #endregion

        #region Data field descriptors

        /// <summary>
        /// Holds the first telegram of each message type, and replaces it whenever one arrives with
        /// a different field count.
        /// </summary>
        private readonly Dictionary<string, NmeaTelegram> _prototypes = new Dictionary<string, NmeaTelegram>();
        /// <summary>
        /// The current polling step, from 0 to 2, which only the timer handler advances.
        /// </summary>
        private int _ProtocolRequestIndex;

        /// <summary>
        /// Serialises HandleDatasetTelegram's updates to _prototypes and DescriptorCollection.
        /// </summary>
        private readonly object _key = new object();

        /// <summary>
        /// Gives each data field of a message type a generic "Field n" descriptor and raises
        /// OnTelegramStructureChanged when the field count changes. For example, a first 4-field
        /// telegram of type X finds no prototype and an empty list, so i is 0 and descriptors Field
        /// 1 to Field 4 get indexes 0 to 3. A later 6-field X telegram differs from the prototype's
        /// 4, replaces it, and adds Field 5 and Field 6.
        /// </summary>
        private void HandleDatasetTelegram(NmeaTelegram telegram)
        {

            // Dataset telegrams are dropped while the sensor still carries DefaultID, so
            // descriptors are never built under the default ID.
            if (!_receivedAtLeastOneIdTelegram || (ID == DefaultID))
            {
                return;
            }
            lock (_key)
            {

                telegram.Origin = this;
                string dataIdentifier = telegram.MessageType;


                if (!DescriptorCollection.ContainsKey(dataIdentifier))
                {
                    DescriptorCollection.Add(dataIdentifier, new FieldCollection<ValueDescriptor>());

                }

                // i becomes the count to compare with the new telegram: the prototype's field
                // count if one exists, otherwise the descriptors already listed.
                int i = 0;
                if (_prototypes.ContainsKey(dataIdentifier))
                {
                    i = _prototypes[dataIdentifier].DataFields.Count;
                }
                else
                {
                    _prototypes.Add(dataIdentifier, telegram);
                    if (DescriptorCollection.ContainsKey(dataIdentifier))
                    {
                        i = DescriptorCollection[dataIdentifier].Count;
                    }
                }
                // A shorter telegram also lands here and replaces the prototype, but adds no
                // descriptors since the loop does not run. The loop starts after the fields
                // already described, not at the prototype's count.
                if (i != telegram.DataFields.Count)
                {
                    _prototypes[dataIdentifier] = telegram;
                    i = DescriptorCollection[dataIdentifier].Count;
                    while (i < telegram.DataFields.Count)
                    {

                        ValueDescriptor valueDescriptor = new ValueDescriptor
                        {
                            Name = string.Format("Field {0}", i + 1),
                            Origin = this,
                            Unit = "",
                            ValueIndex = i,
                            DataIdentifier = dataIdentifier
                        };

                        DescriptorCollection[dataIdentifier].Add(valueDescriptor);

                        i++;
                    }
                    // Raised for a shorter telegram too, even though no descriptor was added.
                    OnTelegramStructureChanged();
                }

            }
        }

        #endregion

        #region Handle telegram

        /// <summary>
        /// Marks that the device has answered and swaps the telegram for its typed class by message
        /// type. It builds descriptors for battery dataset telegrams, then hands the possibly
        /// replaced telegram to the base class.
        /// </summary>
        protected override void OnTelegramReceived(NmeaTelegram telegram)
        {
            telegram.Origin = this;
            _receivedAtLeastOneIdTelegram = true;                    //set flag when id received

            // RTC telegrams only become clock telegrams and skip descriptor handling.
            if (telegram.MessageType == "RTC")
            {
                telegram = new RealTimeClockInfoReceivedTelegram(telegram.RawData);
            }
            else
            {
                if (telegram.MessageType == "BPC")
                {

                    // Only the first configuration telegram is kept; later ones are forwarded but
                    // never update BatteryStructure.
                    if (BatteryStructure == null)
                    {
                        BatteryStructure = new BatteryParameterConfigurationTelegram(telegram.RawData);
                    }
                    // A separate instance is parsed from the same raw data for forwarding, so the
                    // forwarded object is never the stored one.
                    telegram = new BatteryParameterConfigurationTelegram(telegram.RawData);


                }



                // Whether a telegram counts as battery data depends only on its runtime type
                // implementing IHasBatteryManagementSystem.
                if (telegram is IHasBatteryManagementSystem)
                {
                    HandleDatasetTelegram(telegram);
                }
            }

            base.OnTelegramReceived(telegram);
        }

        #endregion

        #region Connection
        #endregion

        #region Get Device Information

        /// <summary>
        /// Builds CRLF-separated text with the versions, the battery layout or "unknown", the
        /// connection from the port name or else the IP address, and the average telegram interval.
        /// </summary>
        public override string GetDeviceInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("VelvaVio Battery Management System compatible Device\r\n\r\n");
            sb.AppendFormat("Software Version {0}\r\n", SWVersion);
            sb.AppendFormat("Hardware Version {0}\r\n", HWVersion);
            sb.AppendFormat("\r\n");
            sb.AppendFormat("Battery Configuration: ");
            if (!isConfigValid)
            {
                sb.AppendFormat("unknown\r\n");
            }
            else
            {
                sb.AppendFormat("\r\n{0} Cells per Layer, ", nCellsperLayer);
                sb.AppendFormat("{0} Layers per Battery, ", nLayers);
                sb.AppendFormat("{0} Batteries per Block, ", nBatteries);
                sb.AppendFormat("{0} Blocks\r\n", nBlocks);
                sb.AppendFormat("{0} Temperature sensors per Block\r\n", nTemp);
                sb.AppendFormat("Capacity per Cell: {0} mAh\r\n", Capacity);
                sb.AppendFormat("maximum Charge current: {0} A, ", Icharge);
                sb.AppendFormat("maximum Discharge current: {0} A\r\n", Idischarge);
                sb.AppendFormat("minimum Cell voltage: {0:F3} V,", UcellMin);
                sb.AppendFormat("maximum Cell voltage: {0:F3} V ", UcellMax);
                sb.AppendFormat("\r\n");
            }
            sb.AppendFormat("\r\n");
            // A port name takes precedence over an IP address; with neither set, only blank lines
            // are written.
            if (PortName != string.Empty)
            {
                sb.AppendFormat("Connected on     {0}\r\n", PortName);
                sb.AppendFormat("Transmitting at  {0}\r\n", Baudrate);
            }
            else if (base.IPaddr != string.Empty)
            {
                string ipaddr = base.IPaddr;

                // Splits at the first colon into the IP part and the port text after it.
                int portindex = ipaddr.IndexOf(':');

                string ip = ipaddr.Substring(0, portindex);
                string port = ipaddr.Substring(portindex + 1);

                sb.AppendFormat("Connected on IP address {0}\r\n", ip);
                sb.AppendFormat("Connected on Port {0}\r\n", port);
            }
            else
            {
                sb.AppendFormat("\r\n\r\n");
            }

            // The interval is shown in seconds with two decimals, so 1500 ms prints as 1.50.
            sb.AppendFormat("Average time between transmissions is {0:0.00} seconds\r\n", AverageTelegramInterval.TotalMilliseconds / 1000.0);
            return sb.ToString();
        }

        #endregion

        #region properties
        /// <summary>
        /// True only when a configuration telegram is stored and reports itself valid; the empty
        /// private setter ignores any assignment.
        /// </summary>
        public bool isConfigValid
        {
            get { return BatteryStructure != null && BatteryStructure.IsValid; }
            private set
            {
            }
        }

        /// <summary>
        /// This and the following properties read straight from BatteryStructure and return 0 until
        /// it is set; their empty private setters store nothing. Source and Destination report the
        /// configuration's Sender and Receiver.
        /// </summary>
        public Int32 Source
        {
            get
            {
                return BatteryStructure != null ? BatteryStructure.Sender : 0;
            }
            private set
            {
            }
        }

        public Int32 Destination
        {
            get
            {
                return BatteryStructure != null ? BatteryStructure.Receiver : 0;
            }
            private set
            {
            }
        }

        public Int32 nLayers
        {
            get
            {
                return BatteryStructure != null ? BatteryStructure.nLayersS : 0;
            }
            private set
            {
            }
        }

        public int nBlocks
        {
            get
            {
                return BatteryStructure != null ? BatteryStructure.nBlocksS : 0;
            }
            private set
            {
            }
        }

        public int nBatteries
        {
            get
            {
                return BatteryStructure != null ? BatteryStructure.nBatteriesP : 0;
            }
            private set
            {
            }
        }

        public int nCellsperLayer
        {
            get
            {
                return BatteryStructure != null ? BatteryStructure.nCellsP : 0;
            }
            private set
            {
            }
        }
        

        public int nTemp
        {
            get
            {
                return BatteryStructure != null ? BatteryStructure.nTemp : 0;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Taken from the configuration's NormCapacity, which GetDeviceInfo labels in mAh.
        /// </summary>
        public double Capacity
        {
            get
            {
                return BatteryStructure != null ? BatteryStructure.NormCapacity : 0;
            }
            private set
            {
            }
        }

        public double UcellMin
        {
            get
            {
                return BatteryStructure != null ? BatteryStructure.lowerLimitCellvoltage : 0;
            }
            private set
            {
            }
        }
        public double UcellMax
        {
            get
            {
                return BatteryStructure != null ? BatteryStructure.upperLimitCellvoltage : 0;
            }
            private set
            {
            }
        }
        public double Icharge
        {
            get
            {
                return BatteryStructure != null ? BatteryStructure.MaxChargeCurrent : 0;
            }
            private set
            {
            }
        }

        public double Idischarge
        {
            get
            {
                return BatteryStructure != null ? BatteryStructure.MaxDischargeCurrent : 0;
            }
            private set
            {
            }
        }  

        #endregion
        

    }
}
