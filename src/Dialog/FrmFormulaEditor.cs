/*
 * Shows the virtual sensors registered with the sensor management service and lets the user add,
 * edit or discard one, each made of a name, a unit and an infix formula. fillListView rebuilds the
 * list from the registered sensors and puts each sensor's ID in a fourth subitem, which the
 * confirm and discard handlers read back to find that sensor. Selecting a row copies its fields
 * into the textboxes and turns the confirm button into Edit, while New entry and ClearTextboxes
 * switch it back to Add. Saving writes the sensor to an XML file named by its ID under the sensor
 * config path, and discarding deletes that file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using OceanView.Control;
using OceanView.Model;
using OceanView.Model.Helpers;
using OceanView.Model.Helpers.SerializableClasses;

namespace OceanView.Dialog
{
    public partial class FrmFormulaEditor : FormBase
    {
        private readonly SensorManagement _sensorManagement;
        private int selectedIndex;
        private List<VirtualSensor> sensorList;

        /// <summary>
        /// Leaves _sensorManagement and sensorList unset, so the list handlers need the context
        /// constructor.
        /// </summary>
        public FrmFormulaEditor()
        {
            InitializeComponent();
        }

        public FrmFormulaEditor(IApplicationContext context)
        {
            // 
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Context = context;
            // Context must be assigned first because the service lookup goes through it.
            _sensorManagement = Context.GetService<SensorManagement>();
            IDlabel.Text = "";
            
            sensorList = new List<VirtualSensor>();
            fillListView();
        }

        void fillListView()
        {
            FormulalistView.Items.Clear();
            foreach (NmeaSensor ns in _sensorManagement.Sensors)
            {
                
                if (ns is VirtualSensor)
                {
                    VirtualSensor vs = ns as VirtualSensor;
                    // The ID sits in a fourth subitem that has no column, so it is hidden from
                    // view but still readable at index 3.
                    ListViewItem lvi = new ListViewItem(new string[] {vs.CustomName, vs.Unit, vs.infixFormula, vs.ID.ToString()});
                    FormulalistView.Items.Add(lvi);
                   
                }
            }
            FormulalistView.Refresh();

        }

        void ConfirmButton_Click(object sender, EventArgs e)
        {
            // An empty formula or name returns without any message.
            if (string.IsNullOrEmpty(FormularTextBox.Text)) return;

            if (string.IsNullOrEmpty(FormularNameTextBox.Text)) return;

            MathParser parser = new MathParser();
            // Only a formula that passes the parser check is saved; otherwise control falls
            // through to the error message.
            bool valid=parser.checkinfixformula(FormularTextBox.Text, true);
            if (valid)
            {
                VirtualSensor v;
                // No selected row means adding, so a new sensor is registered before its fields
                // are filled in.
                if (FormulalistView.SelectedIndices.Count == 0)
                {
                    //new
                    v = new VirtualSensor(Context);
                    _sensorManagement.RegisterSensor(v);


                }
                else
                {
                    string key = FormulalistView.SelectedItems[0].SubItems[3].Text;
                    v = _sensorManagement.GetSensorById(key) as VirtualSensor;
                }
                v.infixFormula = FormularTextBox.Text;
                v.Unit = unitBox.Text;
                v.CustomName = FormularNameTextBox.Text;
                // The file name is the ID plus .xml, so an ID of 5 gives 5.xml, and editing
                // overwrites the same file.
                string path = System.IO.Path.Combine(SensorManagement.SensorConfigPath,
                    v.ID + ".xml");

                Serializer.Serialize(new VirtualSensorSaver(v), path);

                // Rebuilding the items drops the selection, so the next confirm adds a new sensor
                // unless a row is picked again.
                fillListView();

                ClearTextboxes();


                return;
           }

           MessageBox.Show("syntax error in formula");
        }



        private void Discardbutton_Click(object sender, EventArgs e)
        {
            if (FormulalistView.SelectedIndices.Count > 0)
            {
                if (MessageBox.Show("Are you sure?", "Discard selected entry", MessageBoxButtons.YesNo) ==
                    DialogResult.Yes)
                {
                    string key = FormulalistView.SelectedItems[0].SubItems[3].Text;
                    VirtualSensor v = _sensorManagement.GetSensorById(key) as VirtualSensor;
                    // The sensor is unregistered before its saved file is deleted, so it leaves
                    // both the service and the disk.
                    _sensorManagement.UnregisterSensor(v);

                    string path = Path.Combine(SensorManagement.SensorConfigPath,
                        v.ID + ".xml");

                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    Discardbutton.Enabled = false;
                    ClearTextboxes();
                }
                // The list is rebuilt even when the user answers No.
                fillListView();
            }
        }

        private void FormulalistView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FormulalistView.SelectedIndices.Count > 0 && FormulalistView.SelectedIndices[0] < FormulalistView.Items.Count)
            {
                selectedIndex = FormulalistView.SelectedIndices[0];
                FormularNameTextBox.Text = FormulalistView.Items[selectedIndex].SubItems[0].Text;
                unitBox.Text = FormulalistView.Items[selectedIndex].SubItems[1].Text;
                FormularTextBox.Text = FormulalistView.Items[selectedIndex].SubItems[2].Text;
                ConfirmButton.Text = "Edit";
                Discardbutton.Enabled = true;
                FormulalistView.Refresh();

            }
        }

        private void newbutton_Click(object sender, EventArgs e)
        {
            // With no row selected, the next confirm adds a new sensor, and the selection handler
            // ignores an empty selection.
            FormulalistView.SelectedItems.Clear();
            Discardbutton.Enabled = false;
            ClearTextboxes();
        }

        public void ClearTextboxes()
        {
               FormularNameTextBox.Text = "";
               unitBox.Text = "";
               FormularTextBox.Text = "";
            IDlabel.Text = "";
            FormularNameTextBox.Focus();
            // Sets the button label back to Add but does not clear the list selection itself.
            ConfirmButton.Text = "Add";
        }
    }
}
