/*
 * Shows the alert conditions of one sensor at a time and lets the user add, edit and remove them.
 * The sensor nodes on the left are rebuilt from SensorManagement on load and whenever the sensors'
 * buffer structure changes. _selectedSensorIndex is the state every handler shares: it picks whose
 * conditions UpdateList shows and where new, edited and removed conditions are looked up. Adding
 * and editing both open FrmCreateAlertCondition with the same Context, and they change
 * AlertManagement only when that dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Interfaces;
using OceanView.Model;
using TreeView = System.Windows.Forms.TreeView;

namespace OceanView.Dialog
{
    public partial class FrmAlertConfigOverview : FormBase
    {
        /// <summary>
        /// The three services are fetched from Context in the Load handler, not in the constructor.
        /// </summary>
        private SensorManagement _sensorManagement;
        private AlertManagement _alertManagement;
        private OutputPinManagement _pinManagement;

        /// <summary>
        /// Position of the selected node in trvSensors, which is also that sensor's position in
        /// _sensorManagement.Sensors because nodes are added in that list's order; it is 0 until a
        /// node is clicked.
        /// </summary>
        private int _selectedSensorIndex;

        public FrmAlertConfigOverview()
        {
            InitializeComponent();
        }

        private void SensorManagementOnSensorBufferStructureChanged(object sender)
        {
            UpdateTreeNodes();
        }

        private void UpdateTreeNodes()
        {
            if (InvokeRequired)
            {
                // The sensor event may be raised off the UI thread, so the call is moved onto it,
                // and EndInvoke waits so the caller returns only after the tree and list are
                // rebuilt.
                EndInvoke(BeginInvoke(new MethodInvoker(UpdateTreeNodes)));
                return;
            }

            // The key is read before Clear; on the first run the tree is empty, 0 < 0 fails and
            // the key is null, which IndexOfKey answers with -1.
            string selectedKey = _selectedSensorIndex < trvSensors.Nodes.Count ? trvSensors.Nodes[_selectedSensorIndex].Name : null;
            trvSensors.Nodes.Clear();

            foreach (NmeaSensor sensor in _sensorManagement.Sensors)
            {
                // Node key is the sensor's hash code and text its ID, so the same sensor can be
                // found again after the rebuild even if its position changed.
                trvSensors.Nodes.Add(sensor.GetHashCode().ToString(), sensor.ID);
            }

            trvSensors.ExpandAll();

            // The selected sensor keeps its selection at its new position; a removed one gives way
            // to sensor 0. The list then shows the conditions of the sensor the index names.
            _selectedSensorIndex = Math.Max(0, trvSensors.Nodes.IndexOfKey(selectedKey));
            UpdateList(_selectedSensorIndex);
        }

        private void AlertConfigOverviewFormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void TrvSensorsNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            _selectedSensorIndex = e.Node.Index;

            UpdateList(_selectedSensorIndex);
        }

        /// <summary>
        /// Lists the alert conditions whose SensorID equals the ID of the sensor at this index.
        /// With no sensors, the list is emptied.
        /// </summary>
        private void UpdateList(int index)
        {
            // Returns before Sensors[index] is read, so an empty sensor list just empties the
            // view.
            if (_sensorManagement.Sensors.Count == 0)
            {
                lstAlertConditions.Items.Clear();
                return;
            }

            // BeginUpdate and EndUpdate keep the list from repainting once per added row.
            lstAlertConditions.BeginUpdate();
            lstAlertConditions.Items.Clear();

            List<AlertCondition> conditions = _alertManagement.Conditions;
            NmeaSensor sensor = _sensorManagement.Sensors[index];

            foreach (AlertCondition ac in conditions)
            {
                if (ac.ValueIdentifier.SensorID == sensor.ID)
                {
                    // An unnamed condition (null or empty Name) shows as "Default".
                    ListViewItem itemView = new ListViewItem(string.Format("{0}", "Default"));

                    if (ac.Name != null && ac.Name != string.Empty)
                    {
                        itemView.Text = ac.Name;
                    }

                    itemView.SubItems.Add(string.Format("{0}", ac.ValueIdentifier.DataIdentifier));
                    itemView.SubItems.Add(string.Format("{0}", sensor.GetFieldName(ac.ValueIdentifier)));
                    itemView.SubItems.Add(AlertCondition.GetCompareMethodDescription(ac.CompareMethod));
                    itemView.SubItems.Add(string.Format("{0}", ac.TargetValue));

                    if (ac.TargetValue2 != null)
                    {
                        itemView.SubItems.Add(string.Format("{0}", ac.TargetValue2));
                    }
                    else
                    {
                        itemView.SubItems.Add(string.Format("{0}", "None"));
                    }

                    // The Pin cell is added only when a pin is set, so such rows have six cells
                    // and the Pin column stays blank; with a pin it reads like "A.3 - HIGH" from
                    // port name, pin number and AlertState.
                    if (ac.AlertPin != null)
                    {
                        string pinstate;

                        if (ac.AlertPin.AlertState)
                        {
                            pinstate = "HIGH";
                        }
                        else
                        {
                            pinstate = "LOW";
                        }

                        itemView.SubItems.Add(string.Format("{0}.{1} - {2}", ac.AlertPin.PortName, ac.AlertPin.Pin.ToString(), pinstate));
                    }

                    lstAlertConditions.Items.Add(itemView);
                }
            }

            lstAlertConditions.EndUpdate();
        }

        private void TsbAddConditionClick(object sender, EventArgs e)
        {
            FrmCreateAlertCondition frmCreate = new FrmCreateAlertCondition { Context = Context };
            DialogResult dr = frmCreate.ShowDialog();

            // Only an OK result is registered; the list is redrawn for the selected sensor, so a
            // condition made for another sensor appears only once that sensor is selected.
            if (dr == DialogResult.OK)
            {
                _alertManagement.RegisterAlert(frmCreate.Result);
                UpdateList(_selectedSensorIndex);
            }
        }

        private void TsbRemoveConditionClick(object sender, EventArgs e)
        {
            if (lstAlertConditions.SelectedIndices.Count > 0)
            {
                int selectedIndex = lstAlertConditions.SelectedIndices[0];
                // The selected row index is used as an index into the list GetForSensor returns,
                // so the row order of UpdateList and that list's order must agree.
                List<AlertCondition> l = _alertManagement.GetForSensor(_selectedSensorIndex);

                _alertManagement.UnregisterAlert(l[selectedIndex]);
                UpdateList(_selectedSensorIndex);
            }
        }

        private void FrmAlertConfigOverviewLoad(object sender, EventArgs e)
        {
            _sensorManagement = Context.GetService<SensorManagement>();
            _alertManagement = Context.GetService<AlertManagement>();
            _pinManagement = Context.GetService<OutputPinManagement>();

            _sensorManagement.SensorBufferStructureChanged += SensorManagementOnSensorBufferStructureChanged;

            UpdateTreeNodes();
            // UpdateTreeNodes has already shown sensor 0 here, as the tree was empty before it
            // ran.
            _selectedSensorIndex = 0;
            UpdateList(0);
        }

        private void FrmAlertConfigOverviewFormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribing keeps sensor events from rebuilding the nodes of a closed form.
            _sensorManagement.SensorBufferStructureChanged -= SensorManagementOnSensorBufferStructureChanged;
        }

        private void LstAlertConditionsMouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView listView = sender as ListView;

            if (listView != null)
            {
                int selectedIndex = listView.SelectedIndices[0];
                List<AlertCondition> sensorFilteredConditions = _alertManagement.GetForSensor(_selectedSensorIndex); 
                // The condition is picked the same way as on removal: row index into the
                // GetForSensor list.
                AlertCondition conditionToEdit = sensorFilteredConditions[selectedIndex];

                FrmCreateAlertCondition frmCreate = new FrmCreateAlertCondition(conditionToEdit) { Context = Context };
                DialogResult dr = frmCreate.ShowDialog();

                if (dr == DialogResult.OK)
                {
                    // The old condition is removed before the dialog's result is registered in its
                    // place.
                    _alertManagement.UnregisterAlert(conditionToEdit);
                    _alertManagement.RegisterAlert(frmCreate.Result);
                    UpdateList(_selectedSensorIndex);
                }
            }
        }
    }
}
