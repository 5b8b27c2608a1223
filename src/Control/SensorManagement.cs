/*
 * Keeps the list of registered NMEA sensors, subscribes to each sensor's events and re-raises them
 * as its own events, and restores each sensor's saved name and field descriptors from an XML file
 * named after the sensor ID. Registering a sensor subscribes its events, adds it to the list,
 * loads its config (fake sensors skip this), starts listening and announces a structure change. An
 * ID change reloads the config, because the file path follows the ID. Incoming telegrams always go
 * out on the general event, and dataset-like types also go out on the dataset event. Unregistering
 * detaches the handlers, removes the sensor from the list and disposes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.Ethernet;
using OceanView.Model.Helpers;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.VelvaVio;

namespace OceanView.Control
{
    public class SensorManagement : IAbstractionLayer
    {
        /// <summary>
        /// Each sensor's config is read from "&lt;ID&gt;.xml" in this folder, so a sensor whose ID
        /// changes reads a different file from then on.
        /// </summary>
        public static readonly string SensorConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\VelvaVio\\Sensors";

        /// <summary>
        /// Kept in registration order and shared by every method here; the Sensors property returns
        /// this same list, not a copy.
        /// </summary>
        private readonly List<NmeaSensor> _sensors;

        public delegate void SensorTelegramEventDelegate(object sender, NmeaTelegram telegram);
        public delegate void SensorDatasetEventDelegate(object sender, IDataContainer dsTele);
        public delegate void SensorStructureChangedDelegate(object sender);

        public event SensorTelegramEventDelegate SensorTelegramReceived;
        public event SensorTelegramEventDelegate SensorInvalidTelegramReceived;
        public event SensorDatasetEventDelegate SensorDatasetTelegramReceived;
        public event SensorStructureChangedDelegate SensorBufferStructureChanged;
        public event SensorStructureChangedDelegate SensorIdChanged;

        /// <summary>
        /// Each of these raisers fires its event only when a handler is attached, so raising with
        /// no subscribers does nothing instead of throwing.
        /// </summary>
        private void OnSensorTelegramReceived(object sender, NmeaTelegram telegram)
        {
            if (SensorTelegramReceived != null)
            {
                SensorTelegramReceived(sender, telegram);
            }
        }

        private void OnSensorInvalidTelegramReceived(object sender, NmeaTelegram telegram)
        {
            if (SensorInvalidTelegramReceived != null)
            {
                SensorInvalidTelegramReceived(sender, telegram);
            }
        }

        private void OnSensorBufferStructureChanged(object sender)
        {
            if (SensorBufferStructureChanged != null)
            {
                SensorBufferStructureChanged(sender);
            }
        }

        private void OnSensorDatasetTelegramReceived(object sender, IDataContainer dstele)
        {
            if (SensorDatasetTelegramReceived != null)
            {
                SensorDatasetTelegramReceived(sender, dstele);
            }
        }

        private void OnSensorIdChanged(object sender)
        {
            if (SensorIdChanged != null)
            {
                SensorIdChanged(sender);
            }
        }

        public SensorManagement()
        {
            _sensors = new List<NmeaSensor>();
        }

        /// <summary>
        /// Creates and registers a new Sensor on the specified SerialPort
        /// </summary>
        /// <param name="config">PortConfig to create a new Sensor from</param>
        public void RegisterSensor(PortConfig config)
        {
            // The factory decides which sensor subclass to create from the config; the overload
            // below does all subscribing, loading and starting.
            NmeaSensor newSensor = SensorFactory.Produce(config);

            RegisterSensor(newSensor);
        }

        /// <summary>
        /// Registers an existing Sensor and attaches the necessary event handlers, opens and/or starts listening on already set Port
        /// </summary>
        /// <param name="sensor">NmeaSensor to register</param>
        public void RegisterSensor(NmeaSensor sensor)
        {
            // Handlers are attached before StartListening, so telegrams that arrive once listening
            // starts already reach this class.
            sensor.LayerMessage += SensorOnLayerMessage;
            sensor.TelegramReceived += SensorOnTelegramReceived;
            sensor.InvalidTelegramReceived += SensorOnInvalidTelegramReceived;
            sensor.TelegramStructureChanged += SensorOnTelegramStructureChanged;
            sensor.IDChanged += SensorOnIdChanged;
            _sensors.Add(sensor);
            // The type tests run in this order so a virtual sensor reaches the VirtualSensor
            // overload, which also restores formula and unit; the overload is picked by static
            // type, so the "as" cast is what selects it.
            if (sensor is FakeSensor)
            {
                //do nothing here, since this is a fake sensor, and do not serialize/desirialize a fake sensor
            }
            else if (sensor is VirtualSensor)
            {
                LoadSensorConfig(sensor as VirtualSensor);
            }
            else
            {
                LoadSensorConfig(sensor);
            }

            sensor.StartListening();

            // Raised after the config is loaded, so subscribers already see the restored names and
            // fields.
            OnSensorBufferStructureChanged(sensor);
        }

        /// <summary>
        /// Reuses a registered Sensor on the same port or creates and registers a new one, then requests its ID
        /// </summary>
        /// <param name="config">PortConfig to create a new Sensor from</param>
        /// <param name="timeout">Timeout for the ID request</param>
        public void RegisterSensor(PortConfig config, TimeSpan timeout)
        {
            // A sensor already on the same port name is reused: only its baud rate changes and
            // listening restarts, with no new handlers and no ID request. For example, a config
            // for "COM3" at 9600 with a COM3 sensor registered switches that sensor to 9600 and
            // returns.
            foreach (var existingSensor in _sensors)
            {
                if (existingSensor.PortName == config.PortName)
                {
                    existingSensor.Baudrate = config.Baudrate;
                    existingSensor.StartListening();
                    return;
                }
            }

            NmeaSensor newSensor = SensorFactory.Produce(config);
            newSensor.LayerMessage += SensorOnLayerMessage;
            newSensor.TelegramReceived += SensorOnTelegramReceived;
            newSensor.InvalidTelegramReceived += SensorOnInvalidTelegramReceived;
            newSensor.TelegramStructureChanged += SensorOnTelegramStructureChanged;
            newSensor.IDChanged += SensorOnIdChanged;
            // The ID comes straight from the config; unlike the other overloads, this path loads
            // no config file and raises no structure-changed event itself.
            newSensor.ID = config.SensorId;
            _sensors.Add(newSensor);
            newSensor.StartListening();

            // Only VelvaVio sensors answer the ID request. Any other sensor keeps config.SensorId.
            if (newSensor is VelvaVioSensor)
            {
                (newSensor as VelvaVioSensor).RequestID(timeout);
            }
        }


        /// <summary>
        /// Unregisters an existing Sensor and detaches the necessary event hanlers
        /// </summary>
        /// <param name="sensor">Sensor to unregister</param>
        public void UnregisterSensor(NmeaSensor sensor)
        {

            // The sensor must be registered: Find returns null for an unknown sensor and the next
            // line would then throw.
            var sensorToUnregister = _sensors.Find(x => x.Equals(sensor));
            // Listening stops before the handlers are detached, so no telegram is forwarded
            // half-way through teardown.
            sensorToUnregister.StopListening();

            if (sensorToUnregister is OceanView.Model.GPSNmeaSensor)
            {
                (sensorToUnregister as OceanView.Model.GPSNmeaSensor).decrement(); //decrement the number of active gpsnmeasensor
            }

            sensorToUnregister.InvalidTelegramReceived -= SensorOnInvalidTelegramReceived;
            sensorToUnregister.TelegramReceived -= SensorOnTelegramReceived;
            sensorToUnregister.TelegramStructureChanged -= SensorOnTelegramStructureChanged;
            sensorToUnregister.IDChanged -= SensorOnIdChanged;
            sensorToUnregister.LayerMessage -= SensorOnLayerMessage;
            _sensors.Remove(sensorToUnregister);
            // Disposed only after removal from the list, so list users don't get a disposed
            // sensor.
            sensorToUnregister.Dispose();

            // Removing a battery management system disables its menu entry on the main form
            // through a static delegate, if one is set.
            if (sensorToUnregister is OceanView.Model.BatteryManagementSystem)
                if (FrmMain.setBMSmenuEntryState_delegate != null)
                    FrmMain.setBMSmenuEntryState_delegate.Invoke(false);

            // Raised with the argument rather than the found instance; both are equal by Equals.
            OnSensorBufferStructureChanged(sensor);
        }

        /// <summary>
        /// Unregisters all Sensors and detaches the necessary event handlers
        /// </summary>
        public void UnregisterAllSensors()
        {
            // The count is taken once because each UnregisterSensor call shrinks the list; always
            // taking index 0 empties it. With three sensors, three passes each remove the current
            // first one.
            int SensorCountStart = _sensors.Count;
            for (int i = 0; i < SensorCountStart; i++)
            {
                NmeaSensor sensorToUnregister = _sensors[0];
                UnregisterSensor(sensorToUnregister);
            }
        }

        private void SensorOnIdChanged(object sender)
        {
            // A virtual sensor takes the VirtualSensor overload, as on registration, so its
            // formula and unit come back too.
            if (sender is VirtualSensor)
            {
                LoadSensorConfig(sender as VirtualSensor);
            }
            else if (sender is NmeaSensor)
            {
                var sendingSensor = sender as NmeaSensor;
                LoadSensorConfig(sendingSensor);
            }
            // Raised after the reload, so subscribers see the name loaded for the new ID.
            OnSensorIdChanged(sender);
        }

        public NmeaSensor GetSensorById(string id)
        {
            foreach (var s in _sensors)
            {
                // The "ID not set" placeholder never matches, so looking it up returns null; with
                // duplicate IDs the first registered sensor wins.
                if (s.ID != "ID not set" && s.ID == id)
                {
                    return s;
                }
            }
            return null;
        }

        /// <summary>
        /// The ID must belong to a registered sensor; otherwise null is passed on and reading its
        /// ID throws.
        /// </summary>
        public void LoadSensorConfig(string id)
        {
            var sensor = GetSensorById(id);
            LoadSensorConfig(sensor);
        }

        /// <summary>
        /// These two overloads differ only in the static type, which decides which two-argument
        /// overload is bound.
        /// </summary>
        private void LoadSensorConfig(NmeaSensor sensor)
        {
            var filename = Path.Combine(SensorConfigPath, sensor.ID + ".xml");
            LoadSensorConfig(sensor, filename);
        }

        private void LoadSensorConfig(VirtualSensor sensor)
        {
            var filename = Path.Combine(SensorConfigPath, sensor.ID + ".xml");
            LoadSensorConfig(sensor, filename);
        }

        public void LoadSensorConfig(VirtualSensor sensor, string file)
        {
            // A missing file leaves the virtual sensor unchanged, unlike the NmeaSensor overload,
            // which falls back to default names.
            if (File.Exists(file))
            {
                if (Serializer.CanDeserializeInto<VirtualSensorSaver>(file))
                {
                    var vSensorData = Serializer.Deserialize<VirtualSensorSaver>(file);
                    sensor.CustomName = vSensorData.CustomName;
                    sensor.infixFormula = vSensorData.Formula;
                    sensor.Unit = vSensorData.Unit;

                    sensor.SetDescriptors(vSensorData);
                }
                else
                {
                    // The cast binds the NmeaSensor overload, not this method, so there is no
                    // recursion; that overload rebuilds the path from the ID instead of using the
                    // passed file.
                    this.LoadSensorConfig((NmeaSensor)sensor);
                }
            }
        }

        /// <summary>
        /// Loads name, fields and formulas (if available) of a buffer from serialized config
        /// </summary>
        /// <param name="sensor">Sensor to load config to</param>
        /// <param name="file">Path to config file</param>
        public void LoadSensorConfig(NmeaSensor sensor, string file)
        {
            //if file exists -> serialize -> load
            if (File.Exists(file))
            {
                // The formats are tried in order (virtual, V2, generic) and the first that fits
                // wins; a file that fits none changes nothing. A virtual-format file on a plain
                // sensor gives it only the name.
                if(Serializer.CanDeserializeInto<VirtualSensorSaver>(file))
                {
                    var vSensor = Serializer.Deserialize<VirtualSensorSaver>(file);
                    sensor.CustomName = vSensor.CustomName;
                    return;
                }
                // v2 serialisation
                else if (Serializer.CanDeserializeInto<SerSensorV2>(file))
                {
                    var sensorConfig = Serializer.Deserialize<SerSensorV2>(file);

                    sensor.CustomName = sensorConfig.CustomName;

                    sensor.SetDescriptors(sensorConfig);
                    // SmartDi sensors also take their stored configurations from the V2 file.
                    if (sensor is SmartDi)
                    {
                        (sensor as SmartDi).Configurations = sensorConfig.Configurations;
                    }
                    // Only a battery system with stored parameters gets a rebuilt
                    // battery-structure telegram.
                    if (sensor is BatteryManagementSystem && sensorConfig.BatteryParameter.Count > 0)
                    {
                        var bmsSensor = (sensor as BatteryManagementSystem);
                        if (bmsSensor != null)
                        {
                            // Values are written in en-US format, so decimals use "." and cannot
                            // clash with the comma field separators.
                            System.Globalization.CultureInfo EnglishFormat = new System.Globalization.CultureInfo("en-US");

                            StringBuilder sb = new StringBuilder();
                            double t = 0.0;

                            // After the fixed prefix come ten fields in this order. A value that
                            // fails to parse leaves its field empty but keeps its comma, so later
                            // fields keep their positions. For example, Capacity 100,
                            // ImaxDischarge 12.5 and UcellMax 4.2 give "100", "12.50" and "4.200".
                            sb.Append("$PSBPC,0,0,D,0,0,");
                            if (double.TryParse(sensorConfig.BatteryParameter["Capacity"].ToString(), out t)) sb.AppendFormat(EnglishFormat, "{0}", t);
                            sb.Append(",");
                            if (double.TryParse(sensorConfig.BatteryParameter["ImaxDischarge"].ToString(), out t)) sb.AppendFormat(EnglishFormat, "{0:0.00}", t);
                            sb.Append(",");
                            if (double.TryParse(sensorConfig.BatteryParameter["ImaxCharge"].ToString(), out t)) sb.AppendFormat(EnglishFormat, "{0:0.00}", t);
                            sb.Append(",");
                            if (double.TryParse(sensorConfig.BatteryParameter["UcellMax"].ToString(), out t)) sb.AppendFormat(EnglishFormat, "{0:0.000}", t);
                            sb.Append(",");
                            if (double.TryParse(sensorConfig.BatteryParameter["UcellMin"].ToString(), out t)) sb.AppendFormat(EnglishFormat, "{0:0.000}", t);
                            sb.Append(",");
                            if (double.TryParse(sensorConfig.BatteryParameter["nCellsP"].ToString(), out t)) sb.AppendFormat(EnglishFormat, "{0}", t);
                            sb.Append(",");
                            if (double.TryParse(sensorConfig.BatteryParameter["nLayersS"].ToString(), out t)) sb.AppendFormat(EnglishFormat, "{0}", t);
                            sb.Append(",");
                            if (double.TryParse(sensorConfig.BatteryParameter["nBlocksS"].ToString(), out t)) sb.AppendFormat(EnglishFormat, "{0}", t);
                            sb.Append(",");
                            if (double.TryParse(sensorConfig.BatteryParameter["nBatteriesP"].ToString(), out t)) sb.AppendFormat(EnglishFormat, "{0}", t);
                            sb.Append(",");
                            if (double.TryParse(sensorConfig.BatteryParameter["nTemp"].ToString(), out t)) sb.AppendFormat(EnglishFormat, "{0}", t);
                            // The telegram text ends in CR LF.
                            sb.Append("\r\n");

                            bmsSensor.BatteryStructure = new BatteryParameterConfigurationTelegram(sb.ToString());
                        }
                    }
                }
                else if (Serializer.CanDeserializeInto<GenericSensorSaver>(file))
                {
                    // Each descriptor's Origin is set to this sensor as a GenericNmeaSensor, which
                    // is null for other types, and then the whole descriptor collection is
                    // replaced.
                    var genericSensorData = Serializer.Deserialize<GenericSensorSaver>(file);
                    foreach (var descriptorGroup in genericSensorData.Descriptors)
                    {
                        foreach (var descriptor in descriptorGroup.Value)
                        {
                            descriptor.Origin = sensor as GenericNmeaSensor;
                        }
                    }
                    sensor.CustomName = genericSensorData.CustomName;
                    sensor.DescriptorCollection = genericSensorData.Descriptors;
                }
            }
            else
            {
                // With no file, the name defaults to the ID and fields are renamed "Field 1",
                // "Field 2", and so on; numbering restarts in each group, so a group of three gets
                // Field 1 to Field 3.
                sensor.CustomName = sensor.ID;
                if (sensor.DescriptorCollection.Count > 0)
                {
                    foreach (var descriptorGroup in sensor.DescriptorCollection)
                    {
                        int i = 1;
                        foreach (var descriptor in descriptorGroup.Value)
                        {
                            descriptor.Name = string.Format("Field {0}", i);
                            i++;
                        }
                    }
                }
            }
        }

        private void SensorOnInvalidTelegramReceived(object sender, NmeaTelegram telegram)
        {
            OnSensorInvalidTelegramReceived(sender, telegram);
        }

        private void SensorOnTelegramReceived(object sender, NmeaTelegram telegram)
        {
            // Every telegram goes out on the general event first; at most one of the branches
            // below then raises the dataset event.
            OnSensorTelegramReceived(sender, telegram);
            // An exact type match, so a subclass of DatasetTelegram does not enter this branch.
            // The sender has to be a VelvaVioSensor or the cast throws.
            if (telegram.GetType() == typeof(DatasetTelegram))
            {
                VelvaVioSensor tSensor = (VelvaVioSensor)sender;
                DatasetTelegram ds = (DatasetTelegram)telegram;
                // The dataset is stamped with the sending sensor's ID before it is passed on, so
                // subscribers can tell which sensor it came from.
                ds.SensorId = tSensor.ID;
                OnSensorDatasetTelegramReceived(sender, ds);
            }
            else if (telegram is GenericDataTelegram)
            {
                OnSensorDatasetTelegramReceived(sender, telegram);
            }
            else if (telegram is GPSDataTelegram)
            {
                OnSensorDatasetTelegramReceived(sender, telegram);
            }
            // BMS
            else if (telegram is VelvaVioTelegram)
            {
                // pass serialized BMS data to gui
                OnSensorDatasetTelegramReceived(sender, telegram);
            }
        }

        private void SensorOnTelegramStructureChanged(object sender)
        {
            OnSensorBufferStructureChanged(sender);
        }

        private void SensorOnLayerMessage(object sender, ILayerMessageEventDelegateArgs args)
        {
            // Messages from every registered sensor are relayed with the original sensor as
            // sender.
            OnLayerMessage(sender, args);
        }

        public event LayerMessageEventDelegate LayerMessage;

        public int Count
        {
            get { return _sensors.Count; }
        }

        /// <summary>
        /// Returns the live internal list, so changes made through it bypass the event wiring of
        /// Register and Unregister.
        /// </summary>
        public List<NmeaSensor> Sensors
        {
            get { return _sensors; }
        }

        protected virtual void OnLayerMessage(object sender, ILayerMessageEventDelegateArgs args)
        {
            if (LayerMessage != null)
                LayerMessage(sender, args);
        }
    }
}
