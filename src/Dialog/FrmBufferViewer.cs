/*
 * Shows the buffered values of a sensor's data group as a table. The tree lists sensors down to
 * their datasets and is rebuilt on load and whenever the sensor buffer structure changes. Clicking
 * a group node, or a sensor node without children, rebuilds the columns at once and asks
 * DataAdapter asynchronously for the data. HandleValues receives the result in the callback,
 * stores it in CurrentItems and lets FillList build the rows on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Interfaces;
using OceanView.Model.Data;

namespace OceanView.Dialog
{
    public partial class FrmBufferViewer : FormBase
    {
        private SensorManagement _sensorManagement;
        private DataAdapter _dataAdapter;

        public FrmBufferViewer()
        {
            InitializeComponent();

            lstBuffer.Invalidated += LstBufferOnInvalidated;
        }

        private void LstBufferOnInvalidated(object sender, InvalidateEventArgs invalidateEventArgs)
        {
        }

        private void FillList()
        {
            if (InvokeRequired)
            {
                // Invoke waits until the UI thread has filled the list; as the click handler runs
                // on that thread too, the rows are added only after its columns exist.
                Invoke(new MethodInvoker(FillList));
                return;
            }

            if (CurrentItems != null)
            {
                lstBuffer.BeginUpdate();
                lstBuffer.Items.Clear();
                int index = 0;

                foreach (IDataContainer k in CurrentItems)
                {
                    // The first cell is a running row number starting at 0, under the "Index"
                    // column.
                    ListViewItem it = new ListViewItem(index.ToString(CultureInfo.InvariantCulture));

                    foreach (object ob in k.GetValues())
                    {
                        if (ob != null)
                        {
                            it.SubItems.Add(ob.ToString());
                        }
                        else
                        {
                            // A null value still adds an empty cell, so the values stay under
                            // their own columns.
                            it.SubItems.Add("");
                        }

                    }

                    lstBuffer.Items.Add(it);

                    index++;
                }

                lstBuffer.EndUpdate();
            }
        }

        private void SensorManagementOnSensorBufferStructureChanged(object sender)
        {
            UpdateTreeNodes();
        }

        private void FrmBufferViewerLoad(object sender, EventArgs e)
        {
            _sensorManagement = Context.GetService<SensorManagement>();
            _sensorManagement.SensorBufferStructureChanged += SensorManagementOnSensorBufferStructureChanged;

            _dataAdapter = Context.GetService<DataAdapter>();

            UpdateTreeNodes();
        }

        private void UpdateTreeNodes()
        {
            if (InvokeRequired)
            {
                // Moves the rebuild onto the UI thread and waits for it, as the sensor event may
                // come from another thread.
                EndInvoke(BeginInvoke(new MethodInvoker(UpdateTreeNodes)));
                return;
            }

            trvSensors.Nodes.Clear();

            trvSensors.Nodes.AddRange(TreeBuilder.Build(Context, TreeDepth.Datasets));

            trvSensors.ExpandAll();
        }

        private void FrmBufferViewerFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void TrvSensorsNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            FieldCollection<ValueDescriptor> descriptors = null;

            if (e.Node is GroupNode)
            {
                descriptors = (e.Node as GroupNode).Descriptors;
            }

            // LastNode is null when the sensor node has no children; its first data field group is
            // then shown.
            if (e.Node is SensorNode && e.Node.LastNode == null)
            {
                descriptors = (e.Node as SensorNode).Sensor.GetFirstDataFieldGroup();
            }

            bool firstDescriptor = true;

            if (descriptors != null)
            {
                // Clear removes the columns as well as the rows, so the header is built again from
                // the descriptors.
                lstBuffer.Clear();
                lstBuffer.Columns.Add("index", "Index");

                foreach (ValueDescriptor f in descriptors)
                {
                    if (firstDescriptor)
                    {
                        firstDescriptor = false;

                        // Only the first descriptor starts the data request, with a span of one
                        // hour (TimeSpan(1, 0, 0)); HandleValues is the callback.
                        _dataAdapter.AsyncGetDataContaining(f, new TimeSpan(1, 0, 0), HandleValues);
                    }

                    string name = f.Name;
                    string unit = f.Unit;
                    string col = name;

                    if (!string.IsNullOrEmpty(unit))
                    {
                        // A descriptor named Depth with unit m gives the header "Depth (m)";
                        // without a unit the name alone is used.
                        col = string.Format("{0} ({1})", name, unit);
                    }

                    lstBuffer.Columns.Add(name, col);
                }
            }
        }

        private void HandleValues(IAsyncResult ar)
        {
            // The adapter's delegate is expected as AsyncState; its EndInvoke returns the data.
            DataAdapter.DataContainingDelegate worker = ar.AsyncState as DataAdapter.DataContainingDelegate;

            if (worker != null)
            {
                IEnumerable<IDataContainer> items = worker.EndInvoke(ar);

                if (items != null)
                {
                    // A result that is not an IList gives null here, and FillList then leaves the
                    // rows as they are.
                    CurrentItems = items as IList<IDataContainer>;
                    FillList();
                }
            }
        }

        private IList<IDataContainer> CurrentItems
        {
            get;
            set;
        }

        private void FrmBufferViewerFormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribing keeps sensor events from rebuilding the tree of a closed form.
            _sensorManagement.SensorBufferStructureChanged -= SensorManagementOnSensorBufferStructureChanged;
        }
    }
}
