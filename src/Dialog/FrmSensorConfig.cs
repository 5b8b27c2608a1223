/*
 * Lets the user pick a sensor in the left tree, shows its device info and datafields, and sends it
 * configuration telegrams for clock, alarm and power timers, service state and configuration file.
 * Choosing a sensor node sets SelectedSensor, which subscribes SensorOnTelegramReceived to that
 * sensor's telegrams, and ShowSettingsForSensor then resets every tab for it. A 5 second Forms
 * timer polls the sensor with read requests for whichever tab is open. The replies come back
 * through SensorOnTelegramReceived, which fills the read-only fields and only then enables the
 * matching inputs. Save serializes every sensor that has an ID to an XML file named after that ID,
 * and closing the form asks SensorManagement to load each sensor's configuration by ID.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.Helpers;
using OceanView.Model.VelvaVio;

namespace OceanView.Dialog
{
    public partial class FrmSensorConfig : FormBase
    {
        /// <summary>
        /// Datafield group shown in lstDatafields. It is set by clicking a leaf in
        /// trvSensorDatafields and cleared after an import.
        /// </summary>
        private FieldCollection<ValueDescriptor> _currentFields;
        /// <summary>
        /// A Forms timer, so Tick runs on the UI thread. It runs from construction, and Dispose in
        /// the designer part releases it.
        /// </summary>
        private readonly Timer _timeSettingsUpdater = new Timer {Interval = 5000, Enabled = true};
        private SensorManagement _sensorManagement;
        private DataAdapter _dataAdapter;
        /// <summary>
        /// ID of the sensor the configuration combo was last filled for. ShowSettingsForSensor
        /// rebuilds that combo and the LDN box only when the new sensor's ID differs from this.
        /// </summary>
        private string currentSensorID = "";
        /// <summary>
        /// Last configuration filename the device reported. It stops the "add unknown
        /// configuration" question from repeating on every poll that reports the same filename.
        /// </summary>
        private string _currentConfigFilename = "";
        private NmeaSensor _selectedSensor;
        /// <summary>
        /// First GPSNmeaSensor found at load. Its fix telegrams feed the GPS UTC display and the
        /// one-shot UTC transmit.
        /// </summary>
        private NmeaSensor _GPSSensor;
        /// <summary>
        /// Set by the Transmit UTC Time button. The next GPS fix telegram then sends its UTC time
        /// to the selected sensor and clears this flag.
        /// </summary>
        private bool _sendUTC = false;
        /// <summary>
        /// This field and the next three hold the values of the last DeviceServiceStateTelegram.
        /// They stay -1 until a reply arrives, and setNewOparationState sends them back.
        /// </summary>
        private int _DeviceServiceStateSender = -1;
        private int _DeviceServiceStateReceiver = -1;
        private int _DeviceServiceState = -1;
        private int _DeviceServiceStateLDN = -1;
        /// <summary>
        /// True only when the selected sensor is a SmartDi with firmware 6.14 or later. It gates
        /// configuration-file polling and the configuration controls.
        /// </summary>
        private bool _V6_14 = false;
        /// <summary>
        /// Sent as the first parameter of every service-state and configuration-file request.
        /// textBoxLDN keeps it within 0..255; it starts as defaultLDN.
        /// </summary>
        private int _LDN = defaultLDN; // Local Device Number
        /// <summary>
        /// Toggled on every poll tick while the service state tab is open. It alternates the
        /// configuration-file request with the service-state request.
        /// </summary>
        private bool TickTock;
        private readonly System.Collections.Generic.Dictionary<string, string> Configs;
        private readonly IApplicationContext _context;

        /// <summary>
        /// Returns the SmartDi firmware version as major.minor, or 0.0 for any other sensor type.
        /// Example: "6.14.2" gives p0 = 1 and p1 = 4, so "6.14" is parsed and 6.14 is returned,
        /// which is above 6.2 and 6.9, since each part is compared as a whole number.
        /// </summary>
        Version getSWversion(NmeaSensor snsr)
        {
            // Starts at 0.0, so a null sensor or a non-SmartDi sensor is reported as 0.0.
            Version retval = new Version(0, 0);
            if (snsr != null)
            {
                string sSWversion = "0.0";
                if (snsr is SmartDi)
                {
                    SmartDi smartDi = snsr as SmartDi;
                    // A null SWVersion throws inside this block. The catch turns that into "0.0".
                    try
                    {
                        // p0 is the first dot and p1 the last. With one dot ("6.14") or no dot
                        // ("7") they are equal, both -1 in the no-dot case, so p1 becomes the
                        // length and the whole string is kept. With two or more dots, everything
                        // after the last dot is cut off.
                        int p0 = smartDi.SWVersion.IndexOf('.');
                        int p1 = smartDi.SWVersion.LastIndexOf('.');
                        if (p0 == p1) p1 = smartDi.SWVersion.Length;


                        sSWversion = smartDi.SWVersion.Substring(0, p1);
                    }
                    catch
                    {
                        sSWversion = "0.0";
                    }
                }
                // A version without a dot ("7") is read as 7.0. A version that is no number
                // ("n/a") gives 0.0.
                if (!Version.TryParse(sSWversion.Contains(".") ? sSWversion : sSWversion + ".0", out retval)) retval = new Version(0, 0);
            }        
            return retval;
        }

        private NmeaSensor SelectedSensor
        {
            get { return _selectedSensor; }
            // Moves the telegram subscription from the old sensor to the new one and recomputes
            // _V6_14. The same handler also gets GPS telegrams, so it must tell the telegram types
            // apart.
            set
            {

                //
                //  Unregister from currently selected sensors data stream
                //
                if (_selectedSensor != null)
                    _selectedSensor.TelegramReceived -= SensorOnTelegramReceived;

                _selectedSensor = value;
                _V6_14 = false;

                //
                //  Register to new selected sensors datastream
                //
                if (_selectedSensor != null)
                {
                    _selectedSensor.TelegramReceived += SensorOnTelegramReceived;
                    // getSWversion returns 0.0 for anything but a SmartDi, so only a SmartDi can
                    // set _V6_14.
                    if (getSWversion(_selectedSensor) >= new Version(6, 14)) _V6_14 = true;
                }
            }
        }

        #region constructor

        public FrmSensorConfig()
        {
            InitializeComponent();

            _timeSettingsUpdater.Tick += SettingsUpdaterOnTick;

            comboBoxNewState.Items.Clear();

            ComboboxItem new_item;
            // Lists every SmartDi.SensorState value except the four excluded below. Text is the
            // enum name and Value is the state as an int.
            foreach (object enum_value in System.Enum.GetValues(typeof(SmartDi.SensorState)))
            {

                int displayed_state = (int)enum_value;
                if ((displayed_state != (int)SmartDi.SensorState.Shutdown) &&
                    (displayed_state != (int)SmartDi.SensorState.Suspended) &&
                    (displayed_state != (int)SmartDi.SensorState.ResetSensor) &&
                    (displayed_state != (int)SmartDi.SensorState.SensorOff))
                {

                    new_item = new ComboboxItem();
                    new_item.Text = System.Enum.GetName(typeof(SmartDi.SensorState), enum_value);
                    new_item.Value = (int)enum_value;
                    comboBoxNewState.Items.Add(new_item);
                }
            }
            // Index 0 counts as "nothing chosen". comboBox1_SelectedIndexChanged keeps Set new
            // state disabled until another entry is picked.
            comboBoxNewState.SelectedIndex = 0;
        }


        #endregion

        #region EventHandlers

        private void FrmSensorConfigLoad(object sender, EventArgs e)
        {
            // Services are fetched here rather than in the constructor, and most handlers rely on
            // _sensorManagement and _dataAdapter being set by now.
            _sensorManagement = Context.GetService<SensorManagement>();
            _sensorManagement.SensorBufferStructureChanged += SensorManagementOnSensorBufferStructureChanged;
            _dataAdapter = Context.GetService<DataAdapter>();

            // The loop stops at the first GPS sensor. Any further GPS sensors are not listened to.
            foreach (var sensor in _sensorManagement.Sensors)
            {
                if (sensor is GPSNmeaSensor)
                {
                    _GPSSensor = sensor;
                    _GPSSensor.TelegramReceived += SensorOnTelegramReceived;
                    break;
                }
            }
            // Fills the sensor tree. A structure change in SensorManagement rebuilds it again
            // through SensorManagementOnSensorBufferStructureChanged.
            UpdateTreeNodes();
        }

        private void FrmSensorConfigFormClosing(object sender, FormClosingEventArgs e)
        {
            //
            // Unregister all registered events
            //
            UnregisterEventHandlers();

            // Calls LoadSensorConfig by ID for every sensor with an ID on close, whether or not
            // Save was pressed.
            foreach (NmeaSensor snsr in _sensorManagement.Sensors)
            {
                if (snsr.ID != "ID not set") _sensorManagement.LoadSensorConfig(snsr.ID);
            }
        }

        private void FrmSensorConfigFormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void SensorManagementOnSensorBufferStructureChanged(object sender)
        {
            UpdateTreeNodes();
        }

        private void SensorOnTelegramReceived(object sender, NmeaTelegram telegram)
        {
           
            // Telegrams can arrive after the form is disposed. Those are ignored.
            if (IsDisposed) { return; }

            // Telegrams arrive on the sensor's thread. Invoke reruns this method on the UI thread
            // and waits for it. Exceptions from Invoke, for example while the form is closing, are
            // dropped so the raising thread continues.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new MethodInvoker(() => SensorOnTelegramReceived(sender, telegram)));
                }
                catch (Exception)
                {
                    // continue silently
                }
                return;
            }

            if (telegram is RealTimeClockInfoReceivedTelegram)
            {
                var rtc = telegram as RealTimeClockInfoReceivedTelegram;
                // Milliseconds are appended after a comma without padding. A time with 5 seconds
                // and 7 ms ends in ":05,7".
                txtSmartDiTime.Text = string.Format("{0:yyyy-MM-dd HH:mm:ss},{1}", rtc.SensorTime, rtc.SensorTime.Millisecond);
            }
            else if (telegram is PowerTimerIntervalTelegram)
            {
                // Shows the current power timer, then enables the new-value inputs. The inputs are
                // enabled only after the device has answered at least once.
                PowerTimerIntervalTelegram pti = telegram as PowerTimerIntervalTelegram;
                textBoxPTIDate.Text = string.Format("{0:yyyy-MM-dd}", pti.Date);
                textBoxPTITime.Text = string.Format("{0:HH:mm:ss}", pti.Date);
                textBoxPTIDuration.Text = string.Format("{0} s", pti.totalIntervalTime);
                textBoxPTIonTime.Text = string.Format("{0} s", pti.OnTime);
                //new input
                textBoxPTInewDate.Enabled = true;
                textBoxPTInewDuration.Enabled = true;
                textBoxPTInewNumberOfIntervals.Enabled = true;
                textBoxPTInewOnTime.Enabled = true;
                textBoxPTInewPort.Enabled = true;
                textBoxPTInewTime.Enabled = true;
                buttonPTIset.Enabled = true;
                checkBoxPTInewAction.Enabled = true;
                // When NumberOfIntervals is 0 or less, the timer is shown as "infinite" and the
                // port and finish action boxes are hidden. When it is greater than 0, they show
                // the reported port and "ON" for FinishAction 1, otherwise "OFF".
                if (pti.NumberOfIntervals > 0)
                {
                    textBoxPTINumberOfIntervals.Text = string.Format("{0}", pti.NumberOfIntervals);
                    textBoxPTIPort.Visible = true;
                    textBoxPTIAction.Visible = true;
                    textBoxPTIPort.Text = string.Format("{0}", pti.Port);
                    textBoxPTIAction.Text = (pti.FinishAction == 1 ? "ON" : "OFF");
                }
                else
                {
                    textBoxPTINumberOfIntervals.Text = "infinite";
                    textBoxPTIPort.Visible = false;
                    textBoxPTIAction.Visible = false;
                }

            }
            else if (telegram is AlarmTimerIntervalTelegram)
            {
                // Same pattern for the alarm timer: show the current values, then enable the
                // new-value inputs and the set button. Action 1 ticks the ON box.
                AlarmTimerIntervalTelegram ati = telegram as AlarmTimerIntervalTelegram;
                textBoxATISeconds.Text = string.Format("{0} s", ati.Seconds);
                textBoxATImSeconds.Text = string.Format("{0} ms", ati.milliSeconds);
                textBoxATIPort.Text = string.Format("{0}", ati.Port);
                checkBoxATIAction.Checked = (ati.Action == 1);
                //new input
                textBoxATInewSeconds.Enabled = true;
                textBoxATInewmSeconds.Enabled = true;
                textBoxATInewPort.Enabled = true;
                checkBoxATInewAction.Enabled = true;
                buttonATIset.Enabled = true;
            }
            else if (telegram is AlarmTimeClockTelegram)
            {
                // alarm time clock telegrams are not displayed
            }
            else if (telegram is DeviceServiceStateTelegram)
            {
                // Besides showing the state and when it last changed, this keeps sender, receiver,
                // state and LDN from the reply so a later state change can be addressed the same
                // way.
                DeviceServiceStateTelegram dss = telegram as DeviceServiceStateTelegram;
                textBoxValidityDate.Text = string.Format("{0:yyyy-MM-dd}", dss.LastChange);
                textBoxValidityTime.Text = string.Format("{0:HH:mm:ss}", dss.LastChange);
                textBoxCurrentState.Text = System.Enum.GetName(typeof(SmartDi.SensorState), dss.State);
                _DeviceServiceStateSender = dss.Sender;
                _DeviceServiceStateReceiver = dss.Receiver;
                _DeviceServiceState = dss.State;
                _DeviceServiceStateLDN = dss.LDN;

                comboBoxNewState.Enabled = true;

            }
            else if (telegram is DeviceFileConfigurationTelegram)
            {
                // Resolves the reported configuration filename to a description from the sensor's
                // Configurations dictionary. If the filename is not listed, the user may add it.
                DeviceFileConfigurationTelegram configTelegram = telegram as DeviceFileConfigurationTelegram;
                string description = "Unknown Configuration";

                if (_selectedSensor is SmartDi)
                {
                    SmartDi sensor = _selectedSensor as SmartDi;
                    var knownConfig = false;
                    if (sensor.Configurations != null && sensor.Configurations.ContainsKey(configTelegram.ConfigFilename))
                    {
                        knownConfig = true;
                        sensor.Configurations.TryGetValue(configTelegram.ConfigFilename, out description);
                    }

                    // The filename is stored before the message box is shown. Replies that arrive
                    // while the modal dialogs pump messages then count as known and do not ask
                    // again. An unlisted filename is asked about once and keeps "Unknown
                    // Configuration" afterwards if declined.
                    if (_currentConfigFilename == configTelegram.ConfigFilename) knownConfig = true;
                    else _currentConfigFilename = configTelegram.ConfigFilename;

                    if (!knownConfig && MessageBox.Show("Add received configuration ID to configuration ID list?", "Unknown Sensor configuration", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        var newDescription = "";
                        var configFilename = configTelegram.ConfigFilename;

                        if (RequestConfigDescription(ref configFilename, ref newDescription, true) == DialogResult.OK)
                        {
                            if (sensor.Configurations == null) sensor.Configurations = new System.Collections.Generic.Dictionary<string, string>();
                            // The key cannot already be present, because knownConfig would then be
                            // true. Add therefore does not throw on a duplicate here.
                            sensor.Configurations.Add(configTelegram.ConfigFilename, newDescription);
                            description = newDescription;
                            updateComboBoxNewConfig();
                            // The dictionary has changed, so both save buttons are shown even on
                            // the service state tab, where they may have been hidden.
                            btnSave.Visible = true;
                            cmdOk.Visible = true;
                        }
                    }
                    buttonSetNewConfig.Enabled = true;

                } else description = "";

                textBoxConfig.Text = description;
                
            }

            else if (telegram is SystemErrorMessageTelegram)
            {
                SystemErrorMessageTelegram sem = telegram as SystemErrorMessageTelegram;
                // Each error telegram opens its own modal box with the English text for
                // ErrorNumber.
                MessageBox.Show(ErrorMessages.getErrorText_english(sem.ErrorNumber), "Error message from Sensor");
            }

            else if (telegram is GPSfixDataTelegram)
            {
                DateTime UTC = (telegram as GPSfixDataTelegram).UTCDateTime;
                // The UTC of the first fix after the button press is sent once, then the button is
                // re-enabled. The display below is updated for every fix.
                if (_sendUTC)
                {
                    SelectedSensor.SendTelegram(new SetRealTimeClockTelegram(UTC, true));
                    _sendUTC = false;
                    buttonUTCsend.Enabled = true;
                }

                textBoxUTCdatetime.Text = string.Format("{0:yyyy-MM-dd HH:mm:ss}", UTC);
            }

        }



        private void SettingsUpdaterOnTick(object sender, EventArgs eventArgs)
        {
            // A Forms timer already ticks on the UI thread. This branch only matters if the method
            // is called from another thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SettingsUpdaterOnTick(sender, eventArgs)));
                return;
            }

            // With no sensors registered there is nothing to poll.
            if (_sensorManagement.Sensors.Count == 0) return;

            NmeaSensor snsr = SelectedSensor;
            if (snsr != null)
            {

                // Tab indices follow the designer's add order: 0 Basic Config, 1 Device Clock
                // Setup, 2 Timer Settings, 3 Device Service State, 4 Datafields. Tabs 0 and 4 are
                // never polled.
                if (tabConfig.SelectedIndex == 1)
                {
                    //
                    //  Realtime-Clock-Info
                    //
                    if (snsr is IHasSystemClock) snsr.SendTelegram(new ReadRealTimeClockTelegram(snsr.ID, "0", "0", true));
                    // The PC local and UTC displays refresh only while the clock tab is open.
                    UpdateTimeDisplays();
                }

                if (tabConfig.SelectedIndex == 2)
                {
                    //
                    //  AlarmTimer/PowerTimer Info
                    //
                    if (snsr is IHasAlarmTimer) snsr.SendTelegram( new AlarmTimerIntervalTelegram(true).RequestString);
                    if (snsr is IHasPowerManagementModule) snsr.SendTelegram(new PowerTimerIntervalTelegram(true).RequestString);
                }

                if (tabConfig.SelectedIndex == 3 && snsr is SmartDi)
                {
                    //
                    // Sensor service status
                    //

                    //tick tack calls alternating: device config file -> service state -> device config file -> service state -> ...
                    if (!TickTock)
                    {
                        // Trace for firmware 6.14 or later: tick 1 has TickTock false, so it sends
                        // the configuration request and flips to true. Tick 2 sends the state
                        // request and flips back. Each request therefore goes out every 10 s.
                        if (_V6_14)
                        {
                            snsr.SendTelegram(new DeviceFileConfigurationTelegram(true, 0, 0, new System.Collections.Generic.List<object>() { _LDN }).RequestString);
                        }
                        else
                        {
                            // Before 6.14 this sets TickTock so the state request below is sent,
                            // and the flip at the end clears it again. The state request then goes
                            // out on every tick, every 5 s.
                            TickTock = true;
                        }
                    }

                    if (TickTock)
                    {
                        snsr.SendTelegram(new DeviceServiceStateTelegram(true, 0, 0, new System.Collections.Generic.List<object>() { _LDN }).RequestString);
                    }

                    TickTock = !TickTock; //tick tack: swap state

                }

                

            }

           
        }

        #endregion

        #region Capabilities


        private void UpdateTimeDisplays()
        {
            // Both boxes use the PC clock. They sit next to the sensor and GPS times for
            // comparison.
            txtSystemTime.Text = string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now);
            textBoxPCUTCTime.Text = string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.UtcNow);
        }

        private void UpdateTreeNodes()
        {
            if (InvokeRequired)
            {
                // BeginInvoke followed by EndInvoke makes a worker thread wait until the rebuild
                // has run on the UI thread.
                EndInvoke(BeginInvoke(new MethodInvoker(UpdateTreeNodes)));
                return;
            }

            // The whole tree is rebuilt from Context, so expansion and selection are reset, and
            // then everything is expanded.
            trvSensorBasic.Nodes.Clear();
            TreeNode[] nodes = TreeBuilder.Build(Context, TreeDepth.Sensor);
            trvSensorBasic.Nodes.AddRange(nodes);
            trvSensorBasic.ExpandAll();
        }

        /// <summary>
        /// Row to scroll back to after FillDataFieldList. It is set by a double-click and reset to
        /// 0 when sensor settings are shown.
        /// </summary>
        private int topItemIndex;

        private void UnregisterEventHandlers()
        {
            _sensorManagement.SensorBufferStructureChanged -= SensorManagementOnSensorBufferStructureChanged;

            //
            //  Unregister from currently selected sensors data stream
            //
            if (SelectedSensor != null)
            {
                // The timer tick handler is detached in this branch along with the sensor
                // subscription.
                SelectedSensor.TelegramReceived -= SensorOnTelegramReceived;
                _timeSettingsUpdater.Tick -= SettingsUpdaterOnTick;
            }

            //
            //  Unregister from GPS
            //
            if (_GPSSensor != null)
                _GPSSensor.TelegramReceived -= SensorOnTelegramReceived;
        }
        #endregion

        #region Datafields Tab

        private void TrvSensorDatafieldsNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The tree is disabled while the list is refilled, so clicks cannot overlap the fill.
            trvSensorDatafields.Enabled = false;
            var node = e.Node;
            // Only leaf nodes load fields. A leaf SensorNode shows the sensor's first field group
            // and a GroupNode shows its own descriptors. Any other leaf keeps the previous
            // _currentFields and just refills the list.
            if (node.LastNode == null)
            {
                // 
                // Last element in tree
                //
                if (node is SensorNode)
                {
                    var selectedSensorNode = node as SensorNode;
                    _currentFields = selectedSensorNode.Sensor.GetFirstDataFieldGroup();
                }
                if (node is GroupNode)
                {
                    var selectedGroupNode = node as GroupNode;
                    _currentFields = selectedGroupNode.Descriptors;
                }
                
                FillDataFieldList();
            }
            trvSensorDatafields.Enabled = true;
        }

        #endregion

        #region BasicTab

        private void TrvSensorBasicNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //
            //  Click on sensor-config-node
            //
            if (e.Node is SensorNode)
            {
                var sensorNode = e.Node as SensorNode;
                //
                //  If there is a different sensor than before selected?
                //
                if (sensorNode != null)
                {
                    // Resubscription and list clearing happen only when a different sensor is
                    // clicked. ShowSettingsForSensor runs on every click, so clicking the same
                    // sensor again still resets all inputs.
                    if (SelectedSensor != sensorNode.Sensor)
                    {
                        //
                        //  Unregister from last selected snsr                        
                        //
                        if (SelectedSensor != null)
                        {
                            // The list still shows the old sensor's fields, so it is emptied
                            // before switching.
                            lstDatafields.BeginUpdate();
                            lstDatafields.Clear();
                            lstDatafields.EndUpdate();
                            SelectedSensor.TelegramReceived -= SensorOnTelegramReceived;
                        }
                        SelectedSensor = sensorNode.Sensor;

                        //
                        //  Dont unregister from anything here
                        //    
                    }
                    ShowSettingsForSensor(SelectedSensor);
                }
            }
        }

        private void FillDataFieldList()
        {
            lstDatafields.BeginUpdate();

            //
            // Prepare List
            //
            lstDatafields.Clear();
            // ListView.Clear removes columns as well as items, so the four columns are recreated
            // on every fill.
            lstDatafields.Columns.Add("colIndex", "Index");
            lstDatafields.Columns.Add("name", "Datafield Names");
            lstDatafields.Columns.Add("value", "Sample Value");
            lstDatafields.Columns.Add("unit", "Measurement-Unit");
            lstDatafields.Columns["colIndex"].Width = 40;
            lstDatafields.Columns["name"].Width = 200;
            lstDatafields.Columns["value"].Width = 100;
            lstDatafields.Columns["unit"].Width = 100;

            //
            //  List Datafields
            //
            FieldCollection<ValueDescriptor> descriptors = _currentFields;
            if (descriptors == null || descriptors.Count == 0)
            {
                lstDatafields.EndUpdate();
                return;
            }

            // Only the first descriptor is used to find the latest data container. Every field's
            // sample is then read from that container by ValueIndex, and a field the container
            // lacks, or that holds null, shows N/A.
            IDataContainer latestContainingValue = _dataAdapter.GetLatestContainingValue(new ValueIdentifier(descriptors[0]));

            foreach (ValueDescriptor descriptor in descriptors)
            {
                // Index column is 1-based. The first descriptor shows "1".
                var item = new ListViewItem((descriptors.IndexOf(descriptor) + 1).ToString(CultureInfo.InvariantCulture))
                {
                    Tag = descriptor
                };
                item.SubItems.Add(descriptor.Name);


                if (latestContainingValue == null)
                {
                    item.SubItems.Add("N/A");
                }
                else
                {
                    if (latestContainingValue.HasValue(descriptor) && latestContainingValue.GetValues()[descriptor.ValueIndex] != null)
                    {
                        item.SubItems.Add(latestContainingValue.GetValues()[descriptor.ValueIndex].ToString());
                    }
                    else
                    {
                        item.SubItems.Add("N/A");
                    }
                }

                item.SubItems.Add(descriptor.Unit);

                lstDatafields.Items.Add(item);
            }
            lstDatafields.EndUpdate();

            // The saved scroll row is used only if the list is long enough for it.
            if (topItemIndex < lstDatafields.Items.Count)
                lstDatafields.TopItem = lstDatafields.Items[topItemIndex];
        }

        private void ShowSettingsForSensor(NmeaSensor selectedSensor)
        {
            //
            // Make element visible
            //
            tabConfig.Visible = true;

            //
            // Enable/disable elements
            //
            tabConfig.TabPages["tabTimesettings"].Enabled = (selectedSensor is IHasSystemClock);
            // A tab whose capability is missing stays in the tab strip but is disabled.
            tabConfig.TabPages["tabAlarmSettings"].Enabled = (selectedSensor is IHasPowerManagementModule || selectedSensor is IHasAlarmTimer);
            tabConfig.TabPages["tabDeviceServiceState"].Enabled = (selectedSensor is SmartDi);

            buttonDevicePoweroff.Enabled = (selectedSensor is IHasPowerManagementModule);
            buttonDevicePoweroff.Visible = (selectedSensor is IHasPowerManagementModule);

            buttonGetConfiguration.Enabled = (selectedSensor is BatteryManagementSystem);
            buttonGetConfiguration.Visible = (selectedSensor is BatteryManagementSystem);

            //
            //Prepare TXBoxes etc.
            //
            comboBoxNewState.SelectedIndex = 0;
            textBoxCurrentState.Text = "";
            textBoxValidityDate.Text = "";
            textBoxValidityTime.Text = "";
            txtSystemTime.Text = "";
            txtSmartDiTime.Text = "";
            //Alarm Timer Input
            textBoxATISeconds.Text = "";
            textBoxATImSeconds.Text = "";
            textBoxATIPort.Text = "";
            checkBoxATIAction.Checked = false;

            textBoxATInewmSeconds.Text = "";
            textBoxATInewPort.Text = "";
            textBoxATInewSeconds.Text = "";
            checkBoxATInewAction.Checked = false;

            // Power Timer Input
            textBoxPTIDate.Text = "";
            textBoxPTITime.Text = "";
            textBoxPTIDuration.Text = "";
            textBoxPTINumberOfIntervals.Text = "";
            textBoxPTIonTime.Text = "";
            textBoxPTIPort.Text = "";
            textBoxPTIAction.Text = "";

            // These placeholders stay in the new power timer inputs until overwritten. Sending
            // them unchanged makes Int32.Parse fail with the "Only Numbers allowed" message.
            textBoxPTInewDate.Text = "yyyy-mm-dd";
            textBoxPTInewTime.Text = "hh:mm:ss";
            textBoxPTInewDuration.Text = "[seconds]";
            textBoxPTInewNumberOfIntervals.Text = "";
            textBoxPTInewOnTime.Text = "[seconds]";
            textBoxPTInewPort.Text = "";
            checkBoxPTInewAction.Checked = false;


            //
            //  Prepare Datafield Tab
            //
            topItemIndex = 0;

            //
            //  Prepare Settings-Tab
            //
            var sb = new StringBuilder();
            sb.Append("Settings for ");
            sb.Append(GetSensorDescription(selectedSensor));

            grpSensorSettings.Text = sb.ToString();

            
           
            // The configuration combo and LDN box are rebuilt only when the sensor ID changes.
            // Re-showing the same sensor, for example after Save, keeps them as they are.
            if (currentSensorID != selectedSensor.ID)
            {
                // other sensor selected -> fill configurations ID combo box with available configurations 
                currentSensorID = selectedSensor.ID;

                comboBoxNewConfig.Items.Clear();

                // _V6_14 implies a SmartDi, so the cast below yields a sensor, not null.
                if (_V6_14)
                {
                    SmartDi smartDi = selectedSensor as SmartDi;

                    ComboboxItem new_item = new ComboboxItem();

                    if (getSWversion(smartDi) >= new Version(6, 14) && smartDi.Configurations != null && smartDi.Configurations.Count > 0)
                    {
                        // The first entry has an empty Value and serves as "nothing selected".
                        // comboBoxNewConfig_SelectedIndexChanged disables the set and edit buttons
                        // for it.
                        new_item.Text = "Please select a new Sensor configuration";
                        new_item.Value = "";
                        comboBoxNewConfig.Items.Add(new_item);

                        foreach (var config in smartDi.Configurations)
                        {
                            new_item = new ComboboxItem();

                            new_item.Text = config.Value.ToString();
                            new_item.Value = config.Key.ToString();
                            comboBoxNewConfig.Items.Add(new_item);
                        }

                        comboBoxNewConfig.SelectedIndex = 0;

                        comboBoxNewConfig.Enabled = true;
                    }
                    else
                    {
                        new_item.Text = "No predefined configurations available";
                        new_item.Value = "";
                        comboBoxNewConfig.Items.Add(new_item);
                        comboBoxNewConfig.SelectedIndex = 0;

                        comboBoxNewConfig.Enabled = false;
                    }
                    comboBoxNewConfig.Visible = true;
                    label12.Visible = true;
                    label13.Visible = true;
                    label14.Visible = true;
                    textBoxNewConfigFilename.Visible = true;
                    textBoxConfig.Visible = true;
                    buttonSetNewConfig.Visible = true;
                    buttonEditConfigurationsList.Enabled = true;
                } else
                {
                    // Before 6.14, or for a non-SmartDi, the configuration-file controls are
                    // hidden. Only the state part of the tab stays in use.
                    comboBoxNewConfig.Visible = false;
                    label12.Visible = false;
                    label13.Visible = false;
                    label14.Visible = false;
                    textBoxNewConfigFilename.Visible = false;
                    textBoxConfig.Visible = false;
                    buttonSetNewConfig.Visible = false;
                    buttonEditConfigurationsList.Enabled = false;
                }

                // Shows the LDN that the next service-state and configuration requests will use.
                textBoxLDN.Text = _LDN.ToString();
            }

            UpdateInfoPage(selectedSensor);

            //
            //  Prepare Datafields-Tab
            //
            trvSensorDatafields.Nodes.Clear();
            // Datafields tree for this sensor only, built down to dataset depth.
            trvSensorDatafields.Nodes.Add(TreeBuilder.BuildSensor(selectedSensor, TreeDepth.Datasets));
            trvSensorDatafields.ExpandAll();
        }

        private void UpdateInfoPage(NmeaSensor sensor)
        {
            var sb = new StringBuilder();

            sb.Append("Sensor Information\r\n\r\n");

            sb.Append(sensor.GetDeviceInfo());

            txtSensorInfo.Text = sb.ToString();



            // With no custom name the box shows the ID. Save then stores whatever the box holds as
            // the custom name.
            txtCustomName.Text = sensor.CustomName;
            if (txtCustomName.Text == string.Empty)
            {
                txtCustomName.Text = sensor.ID;
            }
        }

        private void LstDatafieldsDoubleClick(object sender, EventArgs e)
        {
            var lst = sender as ListView;
            if (lst == null) return;

            var item = lst.FocusedItem;
            // Keeps the scroll position for the refill, three rows further down when scrolled. A
            // top row of 10 gives topItemIndex 13.
            if (lst.TopItem.Index > 0) topItemIndex = lst.TopItem.Index + 3;

            var descriptor = item.Tag as ValueDescriptor;
            if (descriptor == null) return;

            var rename = new FrmRename(descriptor);
            // After a successful rename the list is rebuilt so the new name appears.
            if (rename.ShowDialog() == DialogResult.OK)
            {
                FillDataFieldList();
            }
        }

        #endregion

        #region Commands

        private void CmdRequestClick(object sender, EventArgs e)
        {
            RequestId(_selectedSensor);
        }

        /// <summary>
        /// Only VelvaVioSensor gets a request. For every other type, Refresh does nothing.
        /// </summary>
        private void RequestId(NmeaSensor selectedSensor)
        {
            if (selectedSensor is VelvaVioSensor)
            {
                NmeaTelegram requestID = new NmeaTelegram("PS", "DPV",
                    new System.Collections.Generic.List<object>() { 0, 0, "R", 0 }, false);
                selectedSensor.SendTelegram(requestID);
            }
        }

        private void CmdOkClick(object sender, EventArgs e)
        {
            // FormClosing calls this again after Close. Removing handlers that are no longer
            // attached has no effect, so the second call is harmless.
            UnregisterEventHandlers();
            SaveConfigs();
            Close();
        }

        private void BtnSetManualTimeClick(object sender, EventArgs e)
        {
            int _year = dtpManualDate.Value.Year;
            int _month = dtpManualDate.Value.Month;
            int _day = dtpManualDate.Value.Day;
            int _hour = dtpManualTime.Value.Hour;
            int _min = dtpManualTime.Value.Minute;
            int _sec = dtpManualTime.Value.Second;
            // The date comes from the date picker and the time from the time picker, with
            // milliseconds 0. The date part of the time picker is ignored.
            DateTime timeToBeSet = new DateTime(_year, _month, _day, _hour, _min, _sec, 0);

            SelectedSensor.SendTelegram(new SetRealTimeClockTelegram(timeToBeSet, true));

        }

        private void BtnTransmitPcTimeClick(object sender, EventArgs e)
        {
            // Sends PC local time. The UTC button below sends DateTime.UtcNow through the same
            // telegram type.
            DateTime timeToBeSet = DateTime.Now;
            NmeaSensor sensor = SelectedSensor;
            SetRealTimeClockTelegram telegram = new SetRealTimeClockTelegram(timeToBeSet, true);
            sensor.SendTelegram(telegram);

        }
        
        private void buttonbuttonPCUTCsend_Click_1(object sender, EventArgs e)
        {
            DateTime timeToBeSet = DateTime.UtcNow;

            NmeaSensor sensor = SelectedSensor;
            SetRealTimeClockTelegram telegram = new SetRealTimeClockTelegram(timeToBeSet, true);
            sensor.SendTelegram(telegram);
        }

        private void buttonUTCsend_Click(object sender, EventArgs e)
        {
            // Nothing is sent yet. The GPS branch of SensorOnTelegramReceived sends on the next
            // fix and re-enables the button, so without GPS fixes the button stays disabled.
            _sendUTC = true;
            buttonUTCsend.Enabled = false;
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            SaveConfigs();
        }

        private void SaveConfigs()
        {
            // Every sensor with an ID is written, not only the selected one.
            foreach (var snsr in _sensorManagement.Sensors)
            {
                if (snsr.ID != "ID not set")
                {
                    // The name box belongs to the selected sensor only. It is applied inside the
                    // loop each time, which gives the same result, and an empty box falls back to
                    // the sensor's ID.
                    if (SelectedSensor != null)
                    {
                        if (txtCustomName.Text != string.Empty)
                        {
                            SelectedSensor.CustomName = txtCustomName.Text;
                        }
                        else
                        {
                            SelectedSensor.CustomName = SelectedSensor.ID;
                        }
                    }
                    // One file per sensor ID under SensorConfigPath. An existing file is written
                    // over.
                    string filePath = Path.Combine(SensorManagement.SensorConfigPath, snsr.ID + ".xml");
                    // VirtualSensor and VelvaVioSensor are tested before the generic case, so they
                    // keep their own formats. A new subtype needs its branch above the else.
                    if (snsr is VirtualSensor)
                    {
                        Serializer.Serialize(new VirtualSensorSaver(snsr as VirtualSensor), filePath);
                    }
                    else if (snsr is VelvaVioSensor)
                    {
                        Serializer.Serialize(new SerSensorV2(snsr as VelvaVioSensor), filePath);
                    }
                    else
                    {
                        Serializer.Serialize(new GenericSensorSaver(snsr), filePath);
                    }
                }
            }

            // Rebuilds the tree and the settings so a changed custom name shows up in both.
            UpdateTreeNodes();

            if (SelectedSensor != null)
            {
                ShowSettingsForSensor(SelectedSensor);
            }
        }

        private void BtnDisconnectSensorClick(object sender, EventArgs e)
        {
            var sb = new StringBuilder();
            sb.Append("Are you sure that you want to disconnect Sensor \r\n\r\n");
            sb.Append(GetSensorDescription(SelectedSensor));
            sb.Append(" ? \r\n\r\n");
            sb.Append("This might result in unwanted data-loss as further messages from this sensor will not be recorded by OceanView.");

            if (MessageBox.Show(sb.ToString(), "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // After unregistering, clearing SelectedSensor drops the telegram subscription and
                // the tabs are hidden until another sensor is picked.
                _sensorManagement.UnregisterSensor(SelectedSensor);
                SelectedSensor = null;
                tabConfig.Visible = false;
                UpdateTreeNodes();
            }
        }

        private string GetSensorDescription(NmeaSensor selectedSensor)
        {
            if (selectedSensor == null)
                return string.Empty;

            var sb = new StringBuilder();
            var name = selectedSensor.CustomName;
            var id = selectedSensor.ID;
            // The non-short-circuit & still works with a null name, because comparing a null
            // string with != does not throw. Name "Pump" with ID "S1" gives "'Pump' (S1)". An
            // empty name, or one equal to the ID, gives just the ID.
            if (!String.IsNullOrEmpty(name) & name != id)
            {
                sb.AppendFormat("'{0}' ({1})", name, id);
            }
            else
            {
                sb.AppendFormat("{0}", id);
            }

            return sb.ToString();
        }

        #endregion

        #region Tabcontextevents
        private void tabConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            NmeaSensor selectedSensor = SelectedSensor;

            switch (tabConfig.SelectedIndex)
            {
                case 1:
                case 2:
                    // Clock and timer tabs send directly to the device, so the save buttons are
                    // hidden there.
                    btnSave.Visible = false;
                    cmdOk.Visible = false;
                    break;
                case 3:

                    // getSWversion returns 0.0 for a null or non-SmartDi sensor, so the && stops
                    // before the SmartDi casts are evaluated.
                    if (
                        getSWversion(selectedSensor) >= new Version(6, 14) &&
                        (selectedSensor as SmartDi).Configurations != null &&
                        (selectedSensor as SmartDi).Configurations.Count > 0
                       )
                    {
                        btnSave.Visible = true;
                        cmdOk.Visible = true;
                    } else
                    {
                        btnSave.Visible = false;
                        cmdOk.Visible = false;
                    }
                    break;
                default:
                    btnSave.Visible = true;
                    cmdOk.Visible = true;
                    break;
            }
        }
        #endregion


        private void button2_Click(object sender, EventArgs e)
        {

            //powering the device off
            if (MessageBox.Show("Are you sure?\nThis may result in data loss", "Shut down sensor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Sent only after the Yes answer to the warning.
                SelectedSensor.SendTelegram(new PowerSystemOffTelegram().WriteString);
            }

        }

        private void checkBoxATInewAction_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends the tab's new alarm timer values: seconds, milliseconds, action (1 = ON) and port.
        /// The device's reply is shown through the poll that follows.
        /// </summary>
        private void buttonATIset_Click(object sender, EventArgs e)
        {
            try
            {
                // All three numbers are parsed before the telegram is built. A non-numeric field
                // raises FormatException, shows the message and sends nothing.
                SelectedSensor.SendTelegram(new AlarmTimerIntervalTelegram(true, 0, 0, new System.Collections.Generic.List<object>() { Int32.Parse(textBoxATInewSeconds.Text), Int32.Parse(textBoxATInewmSeconds.Text), checkBoxATInewAction.Checked ? 1 : 0, Int32.Parse(textBoxATInewPort.Text) }).WriteString);
            }
            catch (FormatException)
            {
                MessageBox.Show("Only Numbers allowed", "Wrong input format");
            }
        }

        /// <summary>
        /// Sends the tab's new power timer values in the order the device reports them: date and
        /// time as typed, on time, total interval time, number of intervals, finish action (1 = ON)
        /// and port.
        /// </summary>
        private void buttonPTIset_Click(object sender, EventArgs e)
        {
            try
            {
                // Date and time are sent as typed, without parsing. Only the numeric fields are
                // checked by Int32.Parse.
                SelectedSensor.SendTelegram(new PowerTimerIntervalTelegram(true, 0, 0, new System.Collections.Generic.List<object>() { textBoxPTInewDate.Text, textBoxPTInewTime.Text, Int32.Parse(textBoxPTInewOnTime.Text), Int32.Parse(textBoxPTInewDuration.Text), Int32.Parse(textBoxPTInewNumberOfIntervals.Text), checkBoxPTInewAction.Checked ? 1 : 0, Int32.Parse(textBoxPTInewPort.Text) }).WriteString);
            }
            catch (FormatException)
            {
                MessageBox.Show("Only Numbers allowed", "Wrong input format");
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is treated as "no new state chosen".
            if (comboBoxNewState.SelectedIndex > 0) buttonSetNewState.Enabled = true;
            else buttonSetNewState.Enabled = false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Value holds the boxed int set in the constructor.
            int state = (int)((ComboboxItem)comboBoxNewState.SelectedItem).Value;
            setNewOparationState(state);
        }

        private void setNewOparationState(int state)
        {
            //prepare and send new telegram
            if (state > 0)
            {
                // Sends the receiver and sender from the last reply, in that order, and the LDN
                // from that reply rather than _LDN. Before any reply they are all -1.
                SelectedSensor.SendTelegram(new DeviceServiceStateTelegram(true, _DeviceServiceStateReceiver, _DeviceServiceStateSender, new System.Collections.Generic.List<object>() { _DeviceServiceStateLDN, state }).WriteString);
                // The state display is cleared until the next poll reports the new state.
                comboBoxNewState.SelectedIndex = 0;
                textBoxCurrentState.Text = "";
                textBoxValidityDate.Text = "";
                textBoxValidityTime.Text = "";
                comboBoxNewState.Focus();
            }
        }

        private void setNewOperationConfiguration(string ConfigFilename)
        {
            //prepare and send new telegram
           
            SelectedSensor.SendTelegram(new DeviceFileConfigurationTelegram(true, 0, 0, new System.Collections.Generic.List<object>() { _LDN, ConfigFilename }).WriteString);
        }

        private void textBoxNewConfigFilename_TextChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxNewConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboboxItem item = (ComboboxItem)comboBoxNewConfig.SelectedItem;
            // The placeholder entries carry an empty Value, so choosing one disables setting and
            // editing.
            if ((item != null) && (item.Value.ToString()!=string.Empty))
            {
                // The filename box, not the combo, is what setNewOperationConfiguration sends, so
                // it can be edited before sending.
                textBoxNewConfigFilename.Text = item.Value.ToString();

                if (_V6_14)
                {
                    buttonSetNewConfig.Enabled = true;
                    buttonEditDescription.Enabled = true;
                }
            } else
            {
                buttonSetNewConfig.Enabled = false;
                buttonEditDescription.Enabled = false;
            }
        }

        private void buttonSetNewConfig_Click(object sender, EventArgs e)
        {
            setNewOperationConfiguration(textBoxNewConfigFilename.Text);
        }

        private void comboBoxNewState_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == System.Windows.Forms.Keys.Enter) && (comboBoxNewState.SelectedIndex > 0))
            {
                int state = (int)((ComboboxItem)comboBoxNewState.SelectedItem).Value;
                setNewOparationState(state);
            }
        }

        private void comboBoxNewConfig_KeyUp(object sender, KeyEventArgs e)
        {
            // Any key released in the combo or the filename box enables sending on 6.14 firmware,
            // so a typed filename can be sent. Enter sends at once.
            if (_V6_14) buttonSetNewConfig.Enabled = true;
                
            if (e.KeyCode == System.Windows.Forms.Keys.Enter) setNewOperationConfiguration(textBoxNewConfigFilename.Text);
            
        }


        private void textBoxLDN_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                //check value and use if valid or fall back to default
                int newLDN = _LDN = defaultLDN;
                if (Int32.TryParse(textBoxLDN.Text, out newLDN))
                {
                    if ((newLDN >= 0) && (newLDN <= 255))
                    {
                        _LDN = newLDN;
                        textBoxLDN.Text = _LDN.ToString();
                    } else
                    {
                        MessageBox.Show("Only Numbers from 0 to 255 allowed", "Number range violated");
                        textBoxLDN.Text = "";
                    }
                }
                else
                {
                    //invalid input

                    MessageBox.Show("Only Numbers from 0 to 255 allowed", "Wrong input format");
                    textBoxLDN.Text = "";
                }
            } else
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                //reset to default
                _LDN = defaultLDN;
                // Escape restores the default LDN and shows it.
                textBoxLDN.Text = _LDN.ToString();
            }

        }

        private void buttonEditDescription_Click(object sender, EventArgs e)
        {
            ComboboxItem selectedConfig = (ComboboxItem)comboBoxNewConfig.SelectedItem;

            SmartDi sensor = _selectedSensor as SmartDi;

            if (sensor != null)
            {
                string descr = "";
                string path;

                // The button is enabled only for entries with a non-empty Value, so this is a real
                // filename.
                path = selectedConfig.Value.ToString();
                if (RequestConfigDescription(ref path, ref descr, false) == DialogResult.OK)
                {
                    // If the path is unchanged, only the description is replaced. If the path
                    // changed, the old key is removed and the new one added. An emptied path just
                    // removes the entry.
                    if (path == selectedConfig.Value.ToString())
                    {
                        sensor.Configurations[selectedConfig.Value.ToString()] = descr;
                    } else
                    {
                        sensor.Configurations.Remove(selectedConfig.Value.ToString());
                        if (path != string.Empty) sensor.Configurations[path] = descr;
                    }
                    updateComboBoxNewConfig();
                    // Cleared until the next configuration poll shows the current description
                    // again.
                    textBoxConfig.Text = "";
                }

            }
        }


        private DialogResult RequestConfigDescription(ref string Config, ref string Description, bool EditAdd = false)
        {
            // When EditAdd is true the dialog is titled for adding, otherwise for editing.
            FrmConfigDescription dlg = new FrmConfigDescription();
            if (EditAdd) dlg.Text = "Add Configuration description"; else dlg.Text = "Edit Configuration description";
            string initialDescr = "";
            dlg.ConfigurationPath = Config;
            
            SmartDi sensor = _selectedSensor as SmartDi;

            if (sensor != null && sensor.Configurations!=null && Config != null)
            {
                // TryGetValue sets initialDescr to null when the key is missing, so a new entry
                // opens with a null description.
                sensor.Configurations.TryGetValue(Config, out initialDescr);
            };
            dlg.Description = initialDescr;
            DialogResult result = dlg.ShowDialog();
            // The ref arguments are changed only on OK. On cancel the caller keeps its values.
            if (result == DialogResult.OK)
            {
                Description = dlg.Description;
                Config = dlg.ConfigurationPath;
            }
            dlg.Dispose();

            return result;
        }

        private void updateComboBoxNewConfig()
        {
            SmartDi sensor = _selectedSensor as SmartDi;

            //
            //  fill configuration list
            //
            comboBoxNewConfig.Items.Clear();

            ComboboxItem new_item = new ComboboxItem();

            // Unlike ShowSettingsForSensor, this neither checks the firmware version nor needs a
            // non-empty dictionary. An empty dictionary still shows the select placeholder with
            // the combo enabled.
            if (sensor != null && sensor.Configurations != null)
            {
                new_item.Text = "Please select a new configuration";
                new_item.Value = "";
                comboBoxNewConfig.Items.Add(new_item);
                // Selecting the placeholder fires SelectedIndexChanged with an empty Value, which
                // disables the set and edit buttons.
                comboBoxNewConfig.SelectedIndex = 0;
                
                foreach (var config in sensor.Configurations)
                {
                    new_item = new ComboboxItem();
                    new_item.Value = config.Key.ToString();
                    new_item.Text = config.Value.ToString();
                    comboBoxNewConfig.Items.Add(new_item);
                    
                }
                comboBoxNewConfig.Enabled = true;
            }
            else
            {
                new_item.Text = "No predefined configurations available";
                new_item.Value = "";
                comboBoxNewConfig.Items.Add(new_item);
                comboBoxNewConfig.SelectedIndex = 0;
                comboBoxNewConfig.Enabled = false;
            }
        }

        private void buttonEditConfigurationsList_Click(object sender, EventArgs e)
        {
            FrmEditConfigListDialog configsDlg = new FrmEditConfigListDialog(_selectedSensor);

            // The dialog edits the sensor's list. The combo is rebuilt afterwards to match it.
            configsDlg.ShowDialog();
            configsDlg.Dispose();
            updateComboBoxNewConfig();
        }

        private void buttonGetConfiguration_Click(object sender, EventArgs e)
        {
            if (SelectedSensor is BatteryManagementSystem)
            {
                // The dialog starts from the sensor's current battery structure. A null result
                // leaves the sensor unchanged.
                FrmBatteryConfigurationParameter dlg = new FrmBatteryConfigurationParameter((SelectedSensor as BatteryManagementSystem).CustomName);
                dlg.BatteryStructure = (SelectedSensor as BatteryManagementSystem).BatteryStructure;
                dlg.ShowDialog(this);

                BatteryParameterConfigurationTelegram bstruc;
                bstruc = dlg.BatteryStructure;

                if (bstruc != null)
                {
                    (SelectedSensor as BatteryManagementSystem).BatteryStructure = bstruc;
                    UpdateInfoPage(SelectedSensor);
                }
                dlg.Dispose();
            }
        }

        private void buttonExportSensorConfiguration_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "Please select destination folder:";
            fbd.ShowNewFolderButton = true;

            if (fbd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Named after the sensor ID like the saved files, using the same choice of
                    // saver type as SaveConfigs.
                    string filePath = Path.Combine(fbd.SelectedPath, SelectedSensor.ID + ".xml");

                    
                    DialogResult continue_exporting = DialogResult.Yes;

                    if (File.Exists(filePath))
                    {
                        continue_exporting = MessageBox.Show("Configuration file already exists!\nOverwrite existing file?",
                        "Configuration data export", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    }

                    if (continue_exporting == DialogResult.Yes)
                    {
                        if (SelectedSensor is VirtualSensor)
                        {
                            Serializer.Serialize(new VirtualSensorSaver((SelectedSensor as VirtualSensor)), filePath);
                        } else
                        if (SelectedSensor is VelvaVioSensor)
                        {
                            Serializer.Serialize(new SerSensorV2((SelectedSensor as VelvaVioSensor)), filePath);
                        }
                        else
                        {
                            Serializer.Serialize(new GenericSensorSaver(SelectedSensor), filePath);
                        }
                        MessageBox.Show("Configuration data successfully exported",
                            "Configuration data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    } else
                    {
                        MessageBox.Show("Configuration data export cancled",
                            "Configuration data export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void buttonImportSensorConfiguration_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog1 = new OpenFileDialog();
            fileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*|Sensor Config files (*.xml)|*.xml";
            // FilterIndex is 1-based, so 3 preselects the "*.xml" filter.
            fileDialog1.FilterIndex = 3;
            fileDialog1.RestoreDirectory = true;

            if (fileDialog1.ShowDialog() == DialogResult.OK)
            {
                string fileDialog1_filename = fileDialog1.FileName;

                bool correctSensor = false;

                // The import is accepted only if the file deserializes into the saver type that
                // matches the sensor class. Battery systems use the same SerSensorV2 format as
                // VelvaVio sensors. VirtualSensor derives from GenericNmeaSensor, so it is tested
                // first.
                if (SelectedSensor is BatteryManagementSystem || SelectedSensor is VelvaVioSensor)
                {
                    if (Serializer.CanDeserializeInto<SerSensorV2>(fileDialog1_filename)) correctSensor = true;
                }
                else if (SelectedSensor is VirtualSensor)
                {
                    if (Serializer.CanDeserializeInto<VirtualSensorSaver>(fileDialog1_filename)) correctSensor = true;
                }
                else if (SelectedSensor is GenericNmeaSensor)
                {
                    if (Serializer.CanDeserializeInto<GenericSensorSaver >(fileDialog1_filename)) correctSensor = true;
                }

                if (correctSensor)
                {
                    // The import changes only the sensor in memory. The message below tells the
                    // user that Save is still needed to write it to disk. The name box and the
                    // configurations list show what was imported, because Save takes the name
                    // from the box.
                    if (SelectedSensor is VirtualSensor) _sensorManagement.LoadSensorConfig(SelectedSensor as VirtualSensor, fileDialog1_filename);
                    else _sensorManagement.LoadSensorConfig(SelectedSensor, fileDialog1_filename);
                    UpdateInfoPage(SelectedSensor);
                    updateComboBoxNewConfig();
                    // The datafield tree is rebuilt from the imported configuration. The list and
                    // current fields are cleared so fields from before the import are not shown.
                    trvSensorDatafields.Enabled = false;
                    //Set Updated informatation on fields
                    trvSensorDatafields.Nodes.Clear();
                    trvSensorDatafields.Nodes.Add(TreeBuilder.BuildSensor(SelectedSensor, TreeDepth.Datasets));
                    trvSensorDatafields.ExpandAll();
                    if (lstDatafields != null) lstDatafields.Clear();
                    if (_currentFields != null) _currentFields.Clear();
                    trvSensorDatafields.Enabled = true;
                    MessageBox.Show("Please press \"Save\" or \"Save and Close\" to save configurations",
                           "Configuration data successfully imported", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Configuration data doesn't match to sensor\nPlease select another file or sensor!",
                        "Configuration data import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }
        // Constants

        // Local Device Number
        private const int defaultLDN = 55;

        /// <summary>
        /// Combo entry whose ToString returns Text, which the ComboBox displays. Value holds an int
        /// state in comboBoxNewState and a configuration filename string in comboBoxNewConfig.
        /// </summary>
        public class ComboboxItem
        {
            public string Text { get; set; }

            public object Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }

    }
}
