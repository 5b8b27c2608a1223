/*
 * An NMEA sensor that learns its ID and software and hardware versions from DPV telegrams, and
 * builds field descriptors for each data identifier from DS dataset telegrams. A 2 s timer keeps
 * sending ID requests until at least five have gone out and an ID has been seen. RequestID sends
 * one request and blocks until a DPV reply sets the wait handle or the timeout passes. Dataset
 * telegrams are ignored until an ID is known and differs from DefaultID. Each identifier keeps a
 * prototype telegram, and placeholder descriptors are added when a telegram carries more fields
 * than are described.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Timers;
using OceanView.Model.Data;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.VelvaVio;
using Timer = System.Timers.Timer;

namespace OceanView.Model
{
    /// <summary>
    ///     A Sensor class for all sensors following the standard for the sensors made by VelvaVio
    /// </summary>
    public class VelvaVioSensor : NmeaSensor
    {
        /// <summary>
        /// One prototype per data identifier: the first telegram seen, replaced whenever a
        /// telegram's field count differs.
        /// </summary>
        private readonly Dictionary<string, NmeaTelegram> _prototypes = new Dictionary<string, NmeaTelegram>();
        /// <summary>
        /// Starts in the constructor and repeats every 2 s until ForceIdTimerOnElapsed stops it.
        /// </summary>
        private readonly Timer _forceIdTimer = new Timer(2000);
        private int _idForceCounter;
        /// <summary>
        /// Instance lock shared by dataset and DPV handling, so descriptors, prototypes and ID
        /// change one telegram at a time.
        /// </summary>
        private readonly object _key = new object();
        /// <summary>
        /// Wait handle for the current RequestID call, replaced on each call and set when a DPV
        /// telegram with an ID arrives.
        /// </summary>
        private ManualResetEvent _mre;
        /// <summary>
        /// Static, so RequestID calls from all sensors wait one after another, each holding the
        /// lock for its whole wait.
        /// </summary>
        private static readonly object Sync = new object();
        /// <summary>
        /// Set by a DPV telegram with an ID or by a successful StartListening; it gates dataset
        /// handling and stopping the ID timer.
        /// </summary>
        private bool _receivedAtLeastOneIdTelegram;

        public VelvaVioSensor(PortConfig config) : base(config)
        {
            _forceIdTimer.Elapsed += ForceIdTimerOnElapsed;
            _forceIdTimer.Start();
        }
        
        /// <summary>
        /// This is to let the UI know if the BMS is logging or not
        /// </summary>
        public bool IsLogging { get; set; }

        public string SWVersion { get; private set; }
        public string HWVersion { get; private set; }

        protected override void InternalWatchdogOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            base.InternalWatchdogOnElapsed(sender, elapsedEventArgs);
            // Blocks the watchdog callback for up to 3 s while it waits for an ID reply.
            TryToReconnect();
        }

        public override PortConfig GetPortConfig()
        {
            var config = base.GetPortConfig();
            
            config.Manufacturer = PortConfig.ManufacturerCode.VelvaVio;

            return config;
        }

        private void ForceIdTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            // On the tick where at least five requests have been sent and an ID is known, the
            // timer stops, yet that tick still sends one more request.
            if (_idForceCounter >= 5 && _receivedAtLeastOneIdTelegram)
            {
                _forceIdTimer.Stop();
                _forceIdTimer.Elapsed -= ForceIdTimerOnElapsed;
            }
            SendTelegram(new RequestIdTelegram());
            _idForceCounter++;
        }

        /// <summary>
        /// Returns true if a DPV telegram with an ID arrives within the timeout; for example, no
        /// reply within 3 s returns false.
        /// </summary>
        public bool RequestID(TimeSpan timeout)
        {
            lock (Sync)
            {
                _mre = new ManualResetEvent(false);
                SendTelegram(new RequestIdTelegram());
                return _mre.WaitOne(timeout);
            }
        }

        private void TryToReconnect()
        {
            RequestID(new TimeSpan(0,0,0,3));
            return;
        }

        /// <summary>
        /// One name list per data identifier, in the order of DescriptorCollection.
        /// </summary>
        public SerializableDictionary<string,List<string>> GetDataFieldNames()
        {
            var output = new SerializableDictionary<string, List<string>>();

            foreach (var key in DescriptorCollection)
            {
                output.Add(key.Key, new List<string>());

                foreach (var value in key.Value)
                {
                    output[key.Key].Add(value.Name);
                }
            }

            return output;
        }

        /// <summary>
        /// Same shape as GetDataFieldNames, but lists the units.
        /// </summary>
        public SerializableDictionary<string,List<string>> GetDataFieldUnits()
        {
            var output = new SerializableDictionary<string, List<string>>();

            foreach (var key in DescriptorCollection)
            {
                output.Add(key.Key, new List<string>());

                foreach (var value in key.Value)
                {
                    output[key.Key].Add(value.Unit);
                }
            }

            return output;
        }

        /// <summary>
        /// Stops the timer before clearing, so no ID request fires during teardown.
        /// </summary>
        public override void Dispose()
        {
            _forceIdTimer.Stop();
            _forceIdTimer.Dispose();
            _prototypes.Clear();
            DescriptorCollection.Clear();
            base.Dispose();
        }

        
        /// <summary>
        /// Rebuilds every descriptor from the serialized form, using the same list position for the
        /// unit as for the field name.
        /// </summary>
        public override void SetDescriptors(SerSensorV2 sdeserial)
        {
            DescriptorCollection.Clear();
            foreach (var dataIdentifier in sdeserial.DatafieldIdentifiers)
            {
                DescriptorCollection.Add(dataIdentifier.Key, new FieldCollection<ValueDescriptor>());
                foreach (var fieldName in dataIdentifier.Value)
                {
                    var i = dataIdentifier.Value.IndexOf(fieldName);
                    var valdesc = new ValueDescriptor
                                      {
                                          Origin = this,
                                          DataIdentifier = dataIdentifier.Key,
                                          Name = fieldName,
                                          ValueIndex = i,
                                          Unit = sdeserial.DatafieldUnits[dataIdentifier.Key][i]
                                      };
                    DescriptorCollection[dataIdentifier.Key].Add(valdesc);
                }
            }
        }
        
        private void HandleDatasetTelegram(NmeaTelegram telegram)
        {
            // Dataset telegrams are dropped until an ID telegram or a successful StartListening,
            // and while the ID is still DefaultID.
            if (!_receivedAtLeastOneIdTelegram | ID == DefaultID)
            {
                return;
            }
            lock (_key)
            {
                telegram.Origin = this;
                // Telegrams routed here must be DatasetTelegram instances, or the cast throws.
                var s = ((DatasetTelegram)telegram).DataIdentifier;

                if (!DescriptorCollection.ContainsKey(s))
                {
                    DescriptorCollection.Add(s, new FieldCollection<ValueDescriptor>());
                }

                var length = 0;

                // length is the field count this telegram is compared with. A known identifier
                // uses its prototype's count; a new one uses any descriptors loaded by
                // SetDescriptors.
                if (_prototypes.ContainsKey(s))
                {
                    // For a known identifier, the prototype's field count is the reference.
                    length = _prototypes[s].DataFields.Count;
                }
                else
                {
                    // The first telegram for an identifier becomes its prototype, and its
                    // reference is any descriptors loaded by SetDescriptors.
                    _prototypes.Add(s, telegram);
                    if (DescriptorCollection.ContainsKey(s))
                        length = DescriptorCollection[s].Count;
                }

                if (length != telegram.DataFields.Count)
                {
                    // The newest structure becomes the prototype, so the next telegram of the same
                    // shape raises no event.
                    _prototypes[s] = telegram;
                    // Only the fields not yet described get placeholder descriptors. Example: 3
                    // described fields and a telegram with 5 adds "Field 4" and "Field 5" at
                    // indexes 3 and 4. Fewer fields adds nothing, but still raises the
                    // structure-changed event.
                    for (var i = DescriptorCollection[s].Count; i < telegram.DataFields.Count; i++)
                    {
                        var valdesc = new ValueDescriptor
                                          {
                                              Name = string.Format("Field {0}", i + 1),
                                              Origin = this,
                                              Unit = "",
                                              ValueIndex = i,
                                              DataIdentifier = s
                                          };
                        DescriptorCollection[s].Add(valdesc);
                    }
                    OnTelegramStructureChanged();
                }
            }
        }


        protected override void OnTelegramReceived(NmeaTelegram telegram)
        {
            // Origin is set first, so every handler and the base class see this sensor as the
            // source.
            telegram.Origin = this;
            // DPV telegrams whose fourth field is "R" are dropped completely and never reach the
            // base handler; shorter ones go on to HandleDpvTelegram, which ignores them.
            if (telegram.MessageType == "DPV")
            {
                if (telegram.DataFields.Count > 3 && (string)telegram.DataFields[3] == "R")
                                return;
                HandleDpvTelegram(telegram);
            }
            // The specialised RTC telegram replaces the original for everything after this point,
            // including the base handler.
            if (telegram.MessageType == "RTC")
            {
                // Create an new specialized telegram for internal use
                telegram = new RealTimeClockInfoReceivedTelegram(telegram.RawData) { Origin = this };
            }

            // Prefix test: "DSA" goes to dataset handling, while "DSS" types skip it; every
            // telegram still reaches the base handler.
            if (telegram.MessageType.StartsWith("DS") && !telegram.MessageType.StartsWith("DSS"))
            {
                HandleDatasetTelegram(telegram);
            }
            base.OnTelegramReceived(telegram);
        }

        /// <summary>
        /// A successful start counts as having an ID, which lets dataset telegrams through right
        /// away.
        /// </summary>
        public override bool StartListening()
        {
            if (base.StartListening())
            {
                _receivedAtLeastOneIdTelegram = true;

                if (this is BatteryManagementSystem)
                {
                    FrmMain.setBMSmenuEntryState_delegate?.Invoke(true);
                }

                return true;
            }
            return false;
        }

        public override string GetDeviceInfo()
        {
            var output = new StringBuilder();
            output.Append("VelvaVio Sensor Device\r\n\r\n");
            output.AppendFormat("Software Version {0}\r\n", SWVersion);
            output.AppendFormat("Hardware Version {0}\r\n", HWVersion);
            // A non-empty PortName takes precedence; only otherwise is IPaddr shown.
            if (PortName != string.Empty)
            {
                output.AppendFormat("Connected on     {0}\r\n", PortName);
                output.AppendFormat("Transmitting at  {0}\r\n", Baudrate);
            }
            else if (IPaddr != string.Empty)
            {
                var ipandport = IPaddr;

                // Splits "host:port" at the first colon; for example, "host:4001" shows host and
                // 4001.
                var split = ipandport.IndexOf(':');
                var ip = ipandport.Substring(0, split);
                var port = ipandport.Substring(split + 1);
                output.AppendFormat("Connected on IP address {0}\r\n", ip);
                output.AppendFormat("Connected on Port {0}\r\n", port);
            }
            else
            {
                output.AppendFormat("\r\n\r\n");
            }
            // Shown in seconds with two decimals; for example, 1500 ms becomes 1.50.
            output.AppendFormat("Average time between transmissions is {0:0.00} seconds\r\n", AverageTelegramInterval.TotalMilliseconds / 1000d);
            return output.ToString();
        }

        private void HandleDpvTelegram(NmeaTelegram telegram)
        {
            lock (_key)
            {
                // Needs at least six fields, because the ID is field 5; shorter DPV telegrams
                // change nothing and do not wake RequestID.
                if (telegram.DataFields.Count > 5)
                {
                    _receivedAtLeastOneIdTelegram = true;
                    var oldId = ID;
                    var newId = (string) telegram.DataFields[5];
                    // Versions are read only when fields 6 and 7 both exist; otherwise both are
                    // "n/a".
                    if (telegram.DataFields.Count > 7)
                    {
                        SWVersion = telegram.DataFields[6].ToString();
                        HWVersion = telegram.DataFields[7].ToString();
                    }
                    else
                    {
                        SWVersion = "n/a";
                        HWVersion = "n/a";
                    }
                    if (newId != oldId)
                    {
                        // The ID is changed before prototypes are renamed and events raised, so
                        // handlers see the new ID.
                        ID = newId;
                        ChangePrototypeIds(oldId, newId);
                        OnIDChanged();
                        OnTelegramStructureChanged();
                    }
                    // Wakes a waiting RequestID for any ID telegram, even when the ID is
                    // unchanged.
                    if(_mre != null)
                        _mre.Set();
                }
            }
        }

        private void ChangePrototypeIds(string oldId, string newId)
        {
            foreach (var prototype in _prototypes)
            {
                // Only prototypes whose origin still carries the old ID are renamed.
                if (prototype.Value.Origin.ID == oldId)
                {
                    prototype.Value.Origin.ID = newId;
                }
            }
        }
    }
}
