/*
 * A dialog that builds an alert condition step by step through cascading combo boxes: sensor, then
 * dataset, then field, then compare method, then target value(s). Each selection handler clears,
 * fills and enables the next box. When the dialog is constructed with an existing condition, each
 * handler preselects that condition's stored choice, so the cascade replays the condition as Load
 * sets the sensor. Load must run first, since it fetches the services and fills the sensor and pin
 * lists. OK validates the input, builds the condition into Result and sets DialogResult to OK; on
 * any validation failure the dialog stays open.
 */
using System;
using System.Collections.Generic;
using OceanView.Control;
using OceanView.Model;
using OceanView.Model.Data;
using Interfaces = OceanView.Interfaces;

namespace OceanView.Dialog
{
    public class FrmCreateAlertCondition : FormBase
    {

        #region Private fields
        SensorManagement _sensorManagement;
        OutputPinManagement _pinManagement;

        /// <summary>
        /// Set from the number in front of the first colon of the selected field's text. TryParse
        /// leaves 0 when that text does not start with a number.
        /// </summary>
        private int _fieldindex;
        /// <summary>
        /// Same order as the cmbPortPin items, so CmdOkClick maps the combo index straight to a
        /// pin. Stays null when no pins are available.
        /// </summary>
        List<OutPortPin> _pins;

        /// <summary>
        /// The condition being edited, or null when creating a new one. Each cascade handler checks
        /// it to decide whether to preselect.
        /// </summary>
        readonly AlertCondition _loadCondition;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.ComboBox cmbSensor;
        private System.Windows.Forms.ComboBox cmbDataIdentifier;
        private System.Windows.Forms.ComboBox cmbDatafield;
        private System.Windows.Forms.ComboBox cmbCompareMethod;
        private System.Windows.Forms.TextBox txtTargetValue;
        private System.Windows.Forms.TextBox txtTargetValue2;
        private System.Windows.Forms.Label lblLower;
        private System.Windows.Forms.Label lblUpper;
        private System.Windows.Forms.CheckBox chkPin;
        private System.Windows.Forms.ComboBox cmbPortPin;
        private System.Windows.Forms.ComboBox cmbActiveState;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label2;
        #endregion

        public FrmCreateAlertCondition()
        {
            InitializeComponent();
        }

        public FrmCreateAlertCondition(AlertCondition condition)
        {
            _loadCondition = condition;
            InitializeComponent();
            Text = "Edit alert parameters";
        }

        private void FrmCreateAlertConditionLoad(object sender, EventArgs e)
        {
            // Services come first, then sensors (whose selection starts the cascade), then pins,
            // and finally the pin and name preselection, which needs the filled pin list.
            _sensorManagement = Context.GetService<SensorManagement>();
            _pinManagement = Context.GetService<OutputPinManagement>();
            FillSensorSelector();
            FillPinSelector();
            SelectFromLoadValue();
        }

        public sealed override string Text { get => base.Text; set => base.Text = value; }

        private void SelectFromLoadValue()
        {
            if (_loadCondition != null)
            {
                txtName.Text = _loadCondition.Name;
                if (_loadCondition.AlertPin != null)
                {
                    chkPin.Checked = true;
                    // Pins are matched by their display text "PortName.Pin"; for example, port "A"
                    // and pin 3 match the item "A.3". If several items match, the last one wins.
                    // If none matches, index 0 from FillPinSelector stays.
                    string pin = string.Format("{0}.{1}", _loadCondition.AlertPin.PortName, _loadCondition.AlertPin.Pin);

                    for (int i = 0; i < cmbPortPin.Items.Count; i++)
                    {
                        if (cmbPortPin.Items[i].ToString() == pin)
                        {
                            cmbPortPin.SelectedIndex = i;
                        }

                    }

                    // Index 0 is "High" and 1 is "Low", as the items are set in
                    // InitializeComponent.
                    if (_loadCondition.AlertPin.AlertState)
                    {
                        cmbActiveState.SelectedIndex = 0;
                    }
                    else
                    {
                        cmbActiveState.SelectedIndex = 1;
                    }
                }
            }

        }

        private void FillPinSelector()
        {
            List<OutPortPin> pins = _pinManagement.GetAvailablePins();

            // With no pins the checkbox is hidden and stays unchecked, so CmdOkClick never indexes
            // the null _pins.
            if (pins.Count == 0)
            {
                chkPin.Visible = false;
                return;
            }


            _pins = pins;
            // CmdOkClick indexes _pins by cmbPortPin.SelectedIndex, so the items added here must
            // keep the same order as _pins.
            foreach (OutPortPin pin in _pinManagement.GetAvailablePins())
            {
                this.cmbPortPin.Items.Add(pin);
            }
            cmbPortPin.SelectedIndex = 0;
            cmbActiveState.SelectedIndex = 0;

        }


        private void FillSensorSelector()
        {
            foreach (NmeaSensor sensor in _sensorManagement.Sensors)
            {
                cmbSensor.Items.Add(sensor);
            }

            if (_loadCondition != null)
            {
                string sid = _loadCondition.ValueIdentifier.SensorID;
                NmeaSensor loadsensor = _sensorManagement.GetSensorById(sid);
                // Setting SelectedItem raises SelectedIndexChanged, which starts the cascade that
                // preselects the stored dataset, field and method.
                cmbSensor.SelectedItem = loadsensor;
                
            }
            
        }

        private void CmbSensorSelectedIndexChanged(object sender, EventArgs e)
        {
            cmbDataIdentifier.Enabled = true;
            cmbDataIdentifier.Text = "Please select one...";
            cmbDataIdentifier.Items.Clear();

            // The sensor is looked up by combo index, which relies on the items being added in the
            // same order as Sensors.
            NmeaSensor sensor = _sensorManagement.Sensors[cmbSensor.SelectedIndex];

            if (sensor != null)
            {
                foreach (KeyValuePair<string, FieldCollection<ValueDescriptor>> dataset in sensor.DescriptorCollection)
                {
                    cmbDataIdentifier.Items.Add(dataset.Key);
                }
            }

            // In edit mode the stored dataset is preselected. Otherwise a single dataset is
            // selected automatically and the box is locked.
            if (_loadCondition != null)
            {
                cmbDataIdentifier.SelectedItem = _loadCondition.ValueIdentifier.DataIdentifier;
            }
            else
                if (cmbDataIdentifier.Items.Count == 1)
                {
                    cmbDataIdentifier.SelectedIndex = 0;
                    cmbDataIdentifier.Enabled = false;
                }

            if (Result != null)
            {
                // Result is set only by a successful OK, so this applies only when the sensor
                // changes after that.
                cmbDataIdentifier.SelectedItem = string.Format("Dataset {0}", Result.ValueIdentifier.DataIdentifier);
            }
        }

        private void CmbDatasetSelectedIndexChanged(object sender, EventArgs e)
        {
            cmbDatafield.Enabled = true;
            cmbDatafield.Text = "Please select one...";
            cmbDatafield.Items.Clear();

            // The selected dataset name is the key into sensor.GetDatasets().
            string selecteditem = cmbDataIdentifier.SelectedItem.ToString();

            NmeaSensor sensor = cmbSensor.SelectedItem as NmeaSensor;
            if (sensor != null) 
            {
                foreach (ValueDescriptor descriptor in sensor.GetDatasets()[selecteditem])
                {
                    cmbDatafield.Items.Add(descriptor);
                }
            }

            if (_loadCondition != null)
            {
                // A stored field index beyond the current field list falls back to 0, so
                // SelectedIndex cannot go out of range. The loaded condition itself is left as is.
                int fieldIndex = _loadCondition.ValueIdentifier.FieldIndex;
                if (fieldIndex>cmbDatafield.Items.Count-1)
                {
                    fieldIndex = 0;
                }

                cmbDatafield.SelectedIndex = fieldIndex;
                
            }
        }

        private void CmbDatafieldSelectedIndexChanged(object sender, EventArgs e)
        {
       
            cmbCompareMethod.Enabled = true;
            cmbCompareMethod.Text = "Please select one...";
            cmbCompareMethod.Items.Clear();
            // For example, a field shown as "3: Speed" gives _fieldindex 3.
            int.TryParse(cmbDatafield.SelectedItem.ToString().Split(new[] {":"}, StringSplitOptions.RemoveEmptyEntries)[0],out _fieldindex);

            foreach (CompareMethod method in Model.Helpers.EnumUtil.GetValues<CompareMethod>())
            {
                // Each enum value appears as its description text. CmdOkClick maps the chosen text
                // back to the enum value.
                cmbCompareMethod.Items.Add(AlertCondition.GetCompareMethodDescription(method));
            }

            if (_loadCondition != null)
            {
                cmbCompareMethod.SelectedItem = AlertCondition.GetCompareMethodDescription(_loadCondition.CompareMethod);
            }

        } 

        private void CmbCompareMethodSelectedIndexChanged(object sender, EventArgs e)
        {
            txtTargetValue.Enabled = true;
            txtTargetValue.Focus();
            // Only NotBetween shows the second value box and the lower and upper limit labels.
            if( cmbCompareMethod.SelectedItem.ToString() == AlertCondition.GetCompareMethodDescription(CompareMethod.NotBetween)
            )
            {
                txtTargetValue2.Visible = true;
                lblLower.Visible = true;
                lblUpper.Visible = true;
            }
            else
            {
                txtTargetValue2.Visible = false;
                lblLower.Visible = false;
                lblUpper.Visible = false;
            }

            if (_loadCondition != null)
            {
                // In edit mode both target values are written back as text. The second is written
                // only when it has a value.
                txtTargetValue.Text = string.Format("{0}",_loadCondition.TargetValue);
            }

            if (_loadCondition != null && _loadCondition.TargetValue2 != null)
            {
                txtTargetValue2.Text = string.Format("{0}", _loadCondition.TargetValue2);
            }
        }

        private void CmbPortPinSelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void ChkPinCheckStateChanged(object sender, EventArgs e)
        {
            if(chkPin.Checked)
            {
                cmbPortPin.Visible = true;
                cmbActiveState.Visible = true;
            }
            else
            {
                cmbPortPin.Visible = false;
                cmbActiveState.Visible = false;
            }

        }

        private void TxtTargetValueEnter(object sender, EventArgs e)
        {
            txtTargetValue.SelectAll();
        }

        private void TxtTargetValueMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            txtTargetValue.SelectAll();
        }

        private void CmdOkClick(object sender, EventArgs e)
        {
            // An empty name or "Default" asks for confirmation. Yes stores "Default"; No returns
            // and the dialog stays open.
            if(txtName.Text == string.Empty | txtName.Text =="Default")
            {
                if (System.Windows.Forms.MessageBox.Show("You have not assigned a name to this alert. If you continue the name will be set to \"Default\". Continue?", "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    txtName.Text = "Default";
                }
                else { return; }
            }
            double targetvalue;
            // The target value must parse as a double. If it does not, nothing is built and Result
            // is left as it was.
            if (double.TryParse(txtTargetValue.Text, out targetvalue) == false)
            {
                System.Windows.Forms.MessageBox.Show("Please ensure that all necessary parameters were set.");
                return;
            }

            // GreaterThan is used if no description matches the selected text.
            CompareMethod selectedmethod = CompareMethod.GreaterThan;
            foreach (CompareMethod method in Model.Helpers.EnumUtil.GetValues<CompareMethod>())
            {
                if (AlertCondition.GetCompareMethodDescription(method) == cmbCompareMethod.SelectedItem.ToString())
                {
                    selectedmethod = method;
                    break;
                }
            }

            AlertCondition condition;

            // The value identifier is built from the selected field descriptor, and the name comes
            // from the text box.
            condition = new AlertCondition(new Model.VelvaVio.ValueIdentifier(cmbDatafield.SelectedItem as ValueDescriptor), selectedmethod, targetvalue)
            {
                Name = txtName.Text

            };

            // NotBetween also needs the second value. A parse failure returns before Result is
            // set.
            if (condition.CompareMethod == CompareMethod.NotBetween
            )
            {
                double targetvalue2;
                if(double.TryParse(txtTargetValue2.Text,out targetvalue2) == false)
                {
                    System.Windows.Forms.MessageBox.Show("Please ensure that all necessary parameters were set.");
                    return;
                }
                condition.TargetValue2 = targetvalue2;
            }

            if (chkPin.Checked)
            {
                // The chosen pin gets AlertState true for "High" (index 0) and false for "Low".
                OutPortPin pin = _pins[cmbPortPin.SelectedIndex];
                condition.AlertPin = pin;
                if (cmbActiveState.SelectedIndex == 0)
                {
                    condition.AlertPin.AlertState = true;
                }
                else
                {
                    condition.AlertPin.AlertState = false;
                }
            }

            // Result is assigned only after every check has passed. Setting DialogResult closes a
            // modally shown dialog with OK.
            Result = condition;
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Null until OK succeeds.
        /// </summary>
        public AlertCondition Result { get; private set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmbActiveState = new System.Windows.Forms.ComboBox();
            this.cmbPortPin = new System.Windows.Forms.ComboBox();
            this.chkPin = new System.Windows.Forms.CheckBox();
            this.lblUpper = new System.Windows.Forms.Label();
            this.lblLower = new System.Windows.Forms.Label();
            this.txtTargetValue2 = new System.Windows.Forms.TextBox();
            this.txtTargetValue = new System.Windows.Forms.TextBox();
            this.cmbCompareMethod = new System.Windows.Forms.ComboBox();
            this.cmbDatafield = new System.Windows.Forms.ComboBox();
            this.cmbDataIdentifier = new System.Windows.Forms.ComboBox();
            this.cmbSensor = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.Location = new System.Drawing.Point(648, 104);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "Ok";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.CmdOkClick);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(729, 104);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmbActiveState
            // 
            this.cmbActiveState.FormattingEnabled = true;
            this.cmbActiveState.Items.AddRange(new object[] {
            "High",
            "Low"});
            this.cmbActiveState.Location = new System.Drawing.Point(683, 56);
            this.cmbActiveState.Name = "cmbActiveState";
            this.cmbActiveState.Size = new System.Drawing.Size(121, 21);
            this.cmbActiveState.TabIndex = 15;
            this.cmbActiveState.Visible = false;
            // 
            // cmbPortPin
            // 
            this.cmbPortPin.FormattingEnabled = true;
            this.cmbPortPin.Location = new System.Drawing.Point(556, 56);
            this.cmbPortPin.Name = "cmbPortPin";
            this.cmbPortPin.Size = new System.Drawing.Size(121, 21);
            this.cmbPortPin.TabIndex = 14;
            this.cmbPortPin.Visible = false;
            this.cmbPortPin.SelectedIndexChanged += new System.EventHandler(this.CmbPortPinSelectedIndexChanged);
            // 
            // chkPin
            // 
            this.chkPin.AutoSize = true;
            this.chkPin.Location = new System.Drawing.Point(466, 60);
            this.chkPin.Name = "chkPin";
            this.chkPin.Size = new System.Drawing.Size(65, 17);
            this.chkPin.TabIndex = 13;
            this.chkPin.Text = "Sets Pin";
            this.chkPin.UseVisualStyleBackColor = true;
            this.chkPin.CheckStateChanged += new System.EventHandler(this.ChkPinCheckStateChanged);
            // 
            // lblUpper
            // 
            this.lblUpper.AutoSize = true;
            this.lblUpper.Location = new System.Drawing.Point(277, 81);
            this.lblUpper.Name = "lblUpper";
            this.lblUpper.Size = new System.Drawing.Size(60, 13);
            this.lblUpper.TabIndex = 12;
            this.lblUpper.Text = "Upper Limit";
            this.lblUpper.Visible = false;
            // 
            // lblLower
            // 
            this.lblLower.AutoSize = true;
            this.lblLower.Location = new System.Drawing.Point(149, 81);
            this.lblLower.Name = "lblLower";
            this.lblLower.Size = new System.Drawing.Size(60, 13);
            this.lblLower.TabIndex = 11;
            this.lblLower.Text = "Lower Limit";
            this.lblLower.Visible = false;
            // 
            // txtTargetValue2
            // 
            this.txtTargetValue2.Location = new System.Drawing.Point(265, 57);
            this.txtTargetValue2.Name = "txtTargetValue2";
            this.txtTargetValue2.Size = new System.Drawing.Size(121, 20);
            this.txtTargetValue2.TabIndex = 10;
            this.txtTargetValue2.Text = "Target Value";
            this.txtTargetValue2.Visible = false;
            // 
            // txtTargetValue
            // 
            this.txtTargetValue.Enabled = false;
            this.txtTargetValue.Location = new System.Drawing.Point(138, 58);
            this.txtTargetValue.Name = "txtTargetValue";
            this.txtTargetValue.Size = new System.Drawing.Size(121, 20);
            this.txtTargetValue.TabIndex = 9;
            this.txtTargetValue.Text = "Target Value";
            this.txtTargetValue.Enter += new System.EventHandler(this.TxtTargetValueEnter);
            this.txtTargetValue.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TxtTargetValueMouseDoubleClick);
            // 
            // cmbCompareMethod
            // 
            this.cmbCompareMethod.Enabled = false;
            this.cmbCompareMethod.FormattingEnabled = true;
            this.cmbCompareMethod.Location = new System.Drawing.Point(11, 57);
            this.cmbCompareMethod.Name = "cmbCompareMethod";
            this.cmbCompareMethod.Size = new System.Drawing.Size(121, 21);
            this.cmbCompareMethod.TabIndex = 8;
            this.cmbCompareMethod.SelectedIndexChanged += new System.EventHandler(this.CmbCompareMethodSelectedIndexChanged);
            // 
            // cmbDatafield
            // 
            this.cmbDatafield.Enabled = false;
            this.cmbDatafield.FormattingEnabled = true;
            this.cmbDatafield.Location = new System.Drawing.Point(358, 31);
            this.cmbDatafield.Name = "cmbDatafield";
            this.cmbDatafield.Size = new System.Drawing.Size(446, 21);
            this.cmbDatafield.TabIndex = 6;
            this.cmbDatafield.SelectedIndexChanged += new System.EventHandler(this.CmbDatafieldSelectedIndexChanged);
            // 
            // cmbDataIdentifier
            // 
            this.cmbDataIdentifier.Enabled = false;
            this.cmbDataIdentifier.FormattingEnabled = true;
            this.cmbDataIdentifier.Location = new System.Drawing.Point(200, 31);
            this.cmbDataIdentifier.Name = "cmbDataIdentifier";
            this.cmbDataIdentifier.Size = new System.Drawing.Size(152, 21);
            this.cmbDataIdentifier.TabIndex = 4;
            this.cmbDataIdentifier.SelectedIndexChanged += new System.EventHandler(this.CmbDatasetSelectedIndexChanged);
            // 
            // cmbSensor
            // 
            this.cmbSensor.FormattingEnabled = true;
            this.cmbSensor.Location = new System.Drawing.Point(11, 31);
            this.cmbSensor.Name = "cmbSensor";
            this.cmbSensor.Size = new System.Drawing.Size(183, 21);
            this.cmbSensor.TabIndex = 3;
            this.cmbSensor.Text = "Please select one...";
            this.cmbSensor.SelectedIndexChanged += new System.EventHandler(this.CmbSensorSelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(236, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Generate a new alert message named";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(254, 5);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(203, 20);
            this.txtName.TabIndex = 16;
            this.txtName.Text = "Default";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label2.Location = new System.Drawing.Point(463, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 16);
            this.label2.TabIndex = 17;
            this.label2.Text = "if";
            // 
            // FrmCreateAlertCondition
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(825, 139);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.cmbActiveState);
            this.Controls.Add(this.cmbPortPin);
            this.Controls.Add(this.chkPin);
            this.Controls.Add(this.lblUpper);
            this.Controls.Add(this.lblLower);
            this.Controls.Add(this.txtTargetValue2);
            this.Controls.Add(this.txtTargetValue);
            this.Controls.Add(this.cmbCompareMethod);
            this.Controls.Add(this.cmbDatafield);
            this.Controls.Add(this.cmbDataIdentifier);
            this.Controls.Add(this.cmbSensor);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmCreateAlertCondition";
            this.Text = "Configure new alert condition";
            this.Load += new System.EventHandler(this.FrmCreateAlertConditionLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
