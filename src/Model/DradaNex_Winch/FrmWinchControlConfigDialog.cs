/*
 * Lets the user switch winch communication on or off, choose the PLC protocol and a serial port,
 * and then applies those choices to the shared winch controller. The constructor gets its services
 * from the application context, fills the port list with a blank entry followed by the available
 * port names, and copies the controller's current state into the controls. The checkbox and
 * port-list handlers store the user's choices in fields and enable Apply. Apply starts or stops
 * communication, stores the resulting enabled state, informs the menu delegate and event
 * subscribers, and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OceanView.Model.DradaNex_Winch;
using OceanView.Control;
using System.IO.Ports;
using OceanView.Dialog;

namespace OceanView.Model.DradaNex_Winch
{
    public partial class FrmWinchControlConfigDialog : FormBase
    {
        private SerialPortManager _serialPortManagement = null;
        private SensorManagement _sensorManagement = null;
        private WinchControlClass _winchControlManagement = null;

        /// <summary>
        /// Only the checkbox handler changes this field, so it mirrors the checkbox. Apply reads it
        /// to decide whether to start or stop communication.
        /// </summary>
        private bool _winchEnabled = false;

        /// <summary>
        /// Keyed by port name. Only the keys are used here, to fill the port list.
        /// </summary>
        Dictionary<string, SerialPort> SerialPortList = null;

        /// <summary>
        /// Called from Apply with the final enabled state. If it is null, the call is skipped.
        /// </summary>
        public FrmMain.boolDelegate enableWinchToostripMenuItem = null;

        /// <summary>
        /// Only the layout is set up here, and the service fields stay null.
        /// </summary>
        public FrmWinchControlConfigDialog()
        {
            InitializeComponent();
        }
        
        public FrmWinchControlConfigDialog(IApplicationContext Context)
        {
            InitializeComponent();

            _serialPortManagement = Context.GetService<SerialPortManager>();
            _sensorManagement = Context.GetService<SensorManagement>();
            _winchControlManagement = Context.GetService<WinchControlClass>();

            SerialPortList = _serialPortManagement.GetAvailablePorts();

            SerialInterfacesComboBox.Items.Clear();
            // The blank first entry lets the user pick no port. Selecting it sets the stored port
            // name to an empty string, and Apply then skips StartCommunication.
            SerialInterfacesComboBox.Items.Add("");
            foreach (KeyValuePair<string, SerialPort> serialPortListItem in SerialPortList)
            {
                SerialInterfacesComboBox.Items.Add(serialPortListItem.Key);
            }

            // Changing Checked from false to true raises CheckedChanged, which sets _winchEnabled
            // and enables Apply. If the controller is disabled, no event fires and _winchEnabled
            // stays false.
            EnableWinchControlCheckBox.Checked = _winchControlManagement.Enabled;
            PLCSelectionGroupBox.Enabled = _winchControlManagement.Enabled;
            SerialInterfaceParameterGroupBox.Enabled = _winchControlManagement.Enabled;

            PLCMitsubitchiRadioButton.Checked = !_winchControlManagement.isQPLCprotocol;
            PLCSiemensRadioButton.Checked = _winchControlManagement.isQPLCprotocol;
            
            // Selecting the current port raises SelectedIndexChanged, so the open port becomes the
            // Apply default. The probe above leaves out the port the winch holds, so it is added.
            if (_winchControlManagement.SerialPort != null && _winchControlManagement.SerialPort.IsOpen)
            {
                if (!SerialInterfacesComboBox.Items.Contains(_winchControlManagement.SerialPort.PortName))
                    SerialInterfacesComboBox.Items.Add(_winchControlManagement.SerialPort.PortName);
                SerialInterfacesComboBox.SelectedItem = _winchControlManagement.SerialPort.PortName;
            }
        }

        private void EnableWinchControlCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The handler is wired only to EnableWinchControlCheckBox, so the cast does not fail.
            CheckBox checkBox = sender as CheckBox;
            PLCSelectionGroupBox.Enabled = checkBox.Checked;
            SerialInterfaceParameterGroupBox.Enabled = checkBox.Checked;
            _winchEnabled = checkBox.Checked;
            // Any toggle enables Apply, even one that returns the checkbox to its original state.
            WinchCtrlApplyButton.Enabled = true;
        }

        private void WinchCtrlApplyButton_Click(object sender, EventArgs e)
        {
            if (_winchEnabled == true)
            {
                _winchControlManagement.isQPLCprotocol = PLCSiemensRadioButton.Checked;
                // The port is opened with fixed settings: 9600 baud, no parity, 8 data bits and
                // one stop bit. The values typed into the parameter boxes are not read. If no port
                // is chosen, no new port is started, and the enabled state below depends on the
                // controller's existing port.
                if (_comboBoxSelectedIndexName != String.Empty)
                    _winchControlManagement.StartCommunication(new SerialPort(_comboBoxSelectedIndexName, 9600, Parity.None, 8, StopBits.One));
            }
            else
                _winchControlManagement.StopCommunication();

            // Stored after starting or stopping; enabled only with an open port, so no port or a
            // failed open does not show a stable connection.
            _winchControlManagement.Enabled = _winchEnabled && _winchControlManagement.SerialPort != null && _winchControlManagement.SerialPort.IsOpen;
            // The menu delegate is notified before the event, and both receive the same stored
            // value.
            if (enableWinchToostripMenuItem != null)
                enableWinchToostripMenuItem(_winchControlManagement.Enabled);
            OnWinchConfigChanged(new WinchConfigChanged(_winchControlManagement.Enabled));
            Close();
        }

        /// <summary>
        /// Holds the text of the last selected port-list item. It starts empty, so Apply does not
        /// start communication until a port has been chosen.
        /// </summary>
        private string _comboBoxSelectedIndexName = String.Empty;
        private void SerialInterfacesComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            // Selecting the blank entry gives an empty string here.
            _comboBoxSelectedIndexName = comboBox.SelectedItem.ToString();
            WinchCtrlApplyButton.Enabled = true;
        }

        public event WinchConfigChangedEventHandler WinchConfigChangedHandler;
        /// <summary>
        /// The usual raise pattern: the event fires only when at least one handler is attached.
        /// </summary>
        protected virtual void OnWinchConfigChanged(WinchConfigChanged e)
        {
            if (WinchConfigChangedHandler != null)
                WinchConfigChangedHandler(e);
        }
    }
}
