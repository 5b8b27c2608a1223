/*
 * Builds one pin-triggered telegram response from user input. On load it lists every input pin of
 * each serial port as a trigger source and every sensor as a message target, and it fills in any
 * OldTrigger that was set. On Ok it checks the source, the target and the NMEA message, then
 * stores a new TriggeredResponse in Result and closes the dialog. The context must supply
 * SerialPortManager and SensorManagement.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

using OceanView.Control;
using OceanView.Model;

namespace OceanView.Dialog
{
    public partial class FrmEditPinTrigger : Form
    {
        readonly IApplicationContext _context;

        /// <summary>
        /// Combo box item that pairs a port name with an input pin. ToString gives the shown text
        /// "PortName.PinName".
        /// </summary>
        internal class Pin : IEquatable<Pin>
        {
            public string PortName { get; set; }
            public InPortPin.InPinName PinName { get; set; }

            public Pin(string portName, InPortPin.InPinName pinName)
            {
                this.PortName = portName;
                this.PinName = pinName;
            }
            /// <summary>
            /// Implements IEquatable for this custom class so that we can use Contains.
            /// </summary>
            /// <param name="other"></param>
            /// <returns></returns>
            public bool Equals(Pin other)
            {
                // FillSourcesBox passes null here when there is no old trigger, so this returns
                // false instead of throwing.
                if (other == null) return false;

                if (other.PortName == this.PortName && other.PinName == this.PinName) return true;
                return false;
            }
            public override string ToString()
            {
                return String.Format("{0}.{1}", PortName, PinName);
            }
        }


        /// <summary>
        /// Read only in the Load handler, so it must be set before the form is shown if it is to
        /// prefill the controls.
        /// </summary>
        public TriggeredResponse<InPortPin, SendTelegramResponse> OldTrigger { get; set; }

        /// <summary>
        /// Stays null unless CmdOkClick gets past all three checks.
        /// </summary>
        public TriggeredResponse<InPortPin, SendTelegramResponse> Result { get; private set; }

        public FrmEditPinTrigger(IApplicationContext context)
        {
            _context = context;
            InitializeComponent();
        }

        public FrmEditPinTrigger(IApplicationContext context, TriggeredResponse<InPortPin, SendTelegramResponse> oldTrigger)
        {
            this.OldTrigger = oldTrigger;
            _context = context;
            InitializeComponent();
        }

        private void CmdOkClick(object sender, EventArgs e)
        {
            // pick up our NMEA serial ports...
            SerialPortManager pm = _context.GetService< OceanView.Control.SerialPortManager>();

            // This is null when the user typed text or chose nothing, because the cast with as
            // then fails.
            Pin source = cmbTriggerSource.SelectedItem as Pin;
            if (source == null)
            {
                MessageBox.Show("No valid source selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // High is checked in the designer, so the default target state is true; Low gives
            // false.
            bool state = rdoTargetHigh.Checked;
            InPortPin trigger = new InPortPin(pm.GetPortByName(source.PortName), source.PinName, state);

            OceanView.NmeaSensor sensor = cmbMessageTarget.SelectedItem as OceanView.NmeaSensor;
            if (sensor == null)
            {
                MessageBox.Show("No valid target selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Force the user to use the correct ending...
            string msg = txtMessage.Text.Replace("\r\n", "");
            // All CRLF pairs are removed and then exactly one is appended, so "text\r\n\r\n"
            // becomes "text\r\n". A lone \r or \n is kept.
            msg = String.Format("{0}\r\n", msg);
            NmeaTelegram reply = new NmeaTelegram(msg);
            // Each failed check returns without setting DialogResult, so the dialog stays open for
            // correction.
            if (reply.IsValid == false)
            {
                MessageBox.Show("Please specify a message that adheres to the NMEA format.  Support for arbitrary messages will be added in a future version.", "Message format error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SendTelegramResponse response = new SendTelegramResponse(sensor.ID, reply);

            this.Result = new TriggeredResponse<InPortPin, SendTelegramResponse>(trigger, response);

            // The Ok button has no DialogResult of its own, so setting it here is what closes a
            // modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void FrmEditPinTriggerLoad(object sender, EventArgs e)
        {

            // Both lists must be filled before the old state is applied, because each fill method
            // also preselects the old source or target.
            FillSourcesBox();
            FillTargetsBox();

            if (this.OldTrigger != null)
            {
                if (this.OldTrigger.Trigger.TargetState == true)
                {
                    this.rdoTargetHigh.Checked = true;
                }
                else
                {
                    this.rdoTargetLow.Checked = true;
                }
                // The old message is shown as sendable data; CmdOkClick normalizes its line ending
                // again on save.
                txtMessage.Text = this.OldTrigger.Response.Content.GetSendableData();
            }
        }

        private void FillTargetsBox()
        {
            SensorManagement sm = _context.GetService<OceanView.Control.SensorManagement>();

            foreach (OceanView.NmeaSensor sensor in sm.Sensors)
            {
                cmbMessageTarget.Items.Add(sensor);
            }

            if (this.OldTrigger != null)
            {
                OceanView.NmeaSensor oldSensor = sm.GetSensorById(this.OldTrigger.Response.TargetSensorID);
                if (oldSensor != null)
                {
                    // Items.Contains compares items with NmeaSensor's Equals, so the old target is
                    // selected only when the list holds an equal sensor.
                    if (cmbMessageTarget.Items.Contains(oldSensor))
                    {
                        cmbMessageTarget.SelectedItem = oldSensor;
                    }
                }
            }
        }

        private void FillSourcesBox()
        {
            Pin oldSource = null;
            if (this.OldTrigger != null)
            {
                oldSource = new Pin(OldTrigger.Trigger.PortName, OldTrigger.Trigger.Pin);
            }

            SerialPortManager pm = _context.GetService<OceanView.Control.SerialPortManager>();
            Dictionary<string, SerialPort> ports = pm.GetAllPorts();
            foreach (var port in ports.Values)
            {
                // Adds one item per port and enum value, for example 2 ports and 3 pin values give
                // 6 items.
                foreach (var pin in Enum.GetValues(typeof(InPortPin.InPinName)))
                {
                    Pin source = new Pin(port.PortName, (InPortPin.InPinName)pin);
                    cmbTriggerSource.Items.Add(source);
                    // Pin.Equals compares the port name and the pin, so the item that matches the
                    // old trigger is selected.
                    if (source.Equals(oldSource))
                    {
                        cmbTriggerSource.SelectedItem = source;
                    }
                }
            }
        }
    }
}
