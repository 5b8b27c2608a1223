/*
 * Builds a test window that lists the serial-port output pins, which can be switched, and the
 * input pins, whose live state is shown, each with an editable alias. The constructor gets three
 * services from the application context, lays out one row per pin, opens closed but available
 * ports that carry registered input pins, and attaches OnInPinChangedState to their PinChanged
 * events. Clicks on a row's buttons are passed through the row object's delegate fields to the
 * form's handlers, which look up the pin by the hardware name stored on the button. Pin events
 * arrive on serial-port threads, and ring signals on a timer thread; these reach the labels
 * through setPinState and SetInputState. FormClosing detaches the handlers and closes each port
 * whose name is not in the dictionary returned by GetOpenPorts.
 */
using OceanView.Control;
using OceanView.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Timers;
using System.Windows.Forms;

namespace OceanView.Dialog
{

    /// <summary>
    /// Simple form for testing the general purpose input and output pins of the serial ports
    /// </summary>
    public class FrmGPIOtest : FormBase
    {

        /// <summary>
        /// Manager for the output pins of the workstation
        /// </summary>
        private readonly OutputPinManagement _portPinManager;

        /// <summary>
        /// Manager for the input pins of the workstation
        /// </summary>
        private readonly InputPinManagement _pinManagement;

        /// <summary>
        /// Data model for the serial ports on the workstation
        /// </summary>
        private readonly SerialPortManager _serialPortManager;

        /// <summary>
        /// Gap in pixels between columns and the row pitch; a row is 25 px high, so rows sit 30 px
        /// apart with a 5 px gap.
        /// </summary>
        private const int Spacing = 30;

        /// <summary>
        /// Constructor for this form
        /// </summary>
        /// <param name="Context">Application context</param>
        public FrmGPIOtest(IApplicationContext Context)
        {

            // If any service is missing, the constructor returns before any row, event hookup or
            // InitializeComponent call, so the form opens empty and has no FormClosing handler.
            _portPinManager = Context.GetService<OutputPinManagement>();
            if (_portPinManager == null)
            {
                return;
            }

            _pinManagement = Context.GetService<InputPinManagement>();
            if (_pinManagement == null)
            {
                return;
            }

            _serialPortManager = Context.GetService<SerialPortManager>();
            if (_serialPortManager == null)
            {
                return;
            }

            // FormClosing closes every port whose name is absent from this dictionary, so ports
            // opened by the input loop below are closed when the form closes.
            _openPorts = _serialPortManager.GetOpenPorts();
            Dictionary<string, SerialPort>
                        AvailablePorts = _serialPortManager.GetAvailablePorts(); // List all ports that are available at this point. Need to open them if their pins are registered!!

            // Rows start 15 px from the top and 30 px from the left; y grows by Spacing for each
            // headline and row.
            int x = Spacing;
            int y = 15;
            int width = 0;

            // Wraps setPinState so that OnTimedEvent, which runs on a timer thread, can clear the
            // ring label through the same path as the pin events.
            setinputStateHandler = new setinputStateDelegate(setPinState);

            // SerialPort eventhandling
            GP_OutputLineList = new Dictionary<string, GP_OutputPinLine>();
            GP_InputLineList = new Dictionary<string, GP_InputPinLine>();
            OutPortDict = new Dictionary<string, OutPortPin>();

            Headline_Outputs(x, ref y);

            // An output pin gets a row only if its port is already open or is listed as available;
            // other pins are not shown.
            foreach (OutPortPin pin in _portPinManager.GetAvailablePins())
            {
                if (_serialPortManager.GetPortByName(pin.PortName).IsOpen || AvailablePorts.ContainsKey(pin.PortName))
                {
                    string PortPin = pin.HardwareName();
                    // Keyed by the hardware name, which is also stored on the row's buttons;
                    // buttonToggle_Click uses it to find the pin again.
                    OutPortDict[PortPin] = pin;
                    GP_OutputPinLine gp = new GP_OutputPinLine(x, y, PortPin, pin.Alias);
                    gp.ToggleButtonEvent = new ToggleClickEventHandler(this.buttonToggle_Click);
                    gp.ApplyButtonEvent = new ToggleClickEventHandler(this.buttonApply_Click);
                    // The text box shows the alias held by the serial port manager, replacing
                    // pin.Alias passed to the row constructor.
                    gp.AliasName.Text = _serialPortManager.getPortPinAlias(PortPin);
                    GP_OutputLineList[PortPin] = gp;
                    Add(gp);
                    // gp.Width is a static maximum shared by all output rows, so this is the
                    // widest row built so far, not this row's own width.
                    width = gp.Width;
                    y += Spacing;
                }
            }

            // Adds 5 px before the input headline, so the input block is set slightly apart from
            // the outputs.
            Headline_Inputs(x, ref y);
            // find PortPin(s) that are used 
            RegisteredPinList = _pinManagement.GetRegisteredPins();
            // Keyed by hardware name, so a pin registered more than once gives only one row, the
            // last one listed.
            Dictionary<string, InPortPin>
                        RegisteredPinDict = new Dictionary<string, InPortPin>(); // List the required ports
            foreach (InPortPin pin in RegisteredPinList)
            {
                RegisteredPinDict[pin.HardwareName()] = pin;
            }

            foreach (KeyValuePair<string, InPortPin> kvp in RegisteredPinDict)
            {
                string alias = _serialPortManager.getPortPinAlias(kvp.Value.HardwareName());
                string PortPin = kvp.Value.HardwareName();
                try
                {
                    SerialPort port_ = _serialPortManager.GetPortByName(kvp.Value.PortName);

                    // A closed port is opened only if it is listed as available; a port that is
                    // neither open nor available gets no row, and a failed Open goes to the catch.
                    if (!port_.IsOpen && AvailablePorts.ContainsKey(kvp.Value.PortName))
                    {
                        port_.Open(); // need open in able to listen
                    }
                    // A row is added only when the port is open at this point, whether it was open
                    // before or was just opened above.
                    if (port_.IsOpen)
                    {
                        GP_InputPinLine gp = new GP_InputPinLine(x, y, PortPin, alias);
                        gp.ApplyButtonEvent = new ToggleClickEventHandler(this.buttonApplyInportAlias_Click);
                        gp.AliasName.Text = _serialPortManager.getPortPinAlias(PortPin);
                        GP_InputLineList[PortPin] = gp;
                        // The handler is added once per port, however many input pins it
                        // carries, so the single removal at FormClosing detaches it.
                        port_.PinChanged -= OnInPinChangedState;
                        port_.PinChanged += OnInPinChangedState;
                        Add(gp);
                        width = gp.Width;
                        y += Spacing;
                    }
                }
                catch
                {
                    // Any exception while getting or opening the port or building the row shows
                    // this message, and the loop goes on with the next pin.
                    MessageBox.Show("Could not open " + kvp.Value.PortName, "Error opening port");
                }
            }

            // Called after the rows are added; it sets ClientSize to a fixed size, and the lines
            // below then replace that with the computed width and height.
            this.InitializeComponent();

            // width is the line width of the pin lines (the static maximum), for example
            // 30 + 5 * (80 + 30) = 580 when x starts at 30. If there are no lines it stays 0.
            this.Width = width;
            // Leaves two spacings of room below the last row; with one output and one input row, y
            // = 15 + 30 + 30 + 5 + 30 + 30 = 140, so Height = 200.
            this.Height = y + Spacing*2;

        }


        /// <summary>
        /// Draws three 80 px column titles at the given y; x is passed by value and only moves
        /// within this method, while y is passed by reference and moves down one row for the
        /// caller.
        /// </summary>
        private void Headline_Outputs(int x, ref int y)
        {
            Label label = new Label();
            label.Text = "Output name";
            label.Left = x;
            label.Width = 80;
            label.Top = y;
            label.Height = 25;
            x += label.Width + Spacing;
            this.Controls.Add(label);

            label = new Label();
            label.Text = "Output state";
            label.Left = x;
            label.Width = 80;
            label.Top = y;
            label.Height = 25;
            x += label.Width + Spacing;
            this.Controls.Add(label);

            label = new Label();
            label.Text = "Alias";
            label.Left = x;
            label.Width = 80;
            label.Top = y;
            label.Height = 25;
            x += label.Width + Spacing;
            this.Controls.Add(label);

            y += Spacing;

        }

        /// <summary>
        /// Same layout as Headline_Outputs, but it first moves y down 5 px and uses the input
        /// titles.
        /// </summary>
        private void Headline_Inputs(int x, ref int y)
        {

            y += 5;
            Label label = new Label();
            label.Text = "Input name";
            label.Left = x;
            label.Width = 80;
            label.Top = y;
            label.Height = 25;
            x += label.Width + Spacing;
            this.Controls.Add(label);

            label = new Label();
            label.Text = "Input state";
            label.Left = x;
            label.Width = 80;
            label.Top = y;
            label.Height = 25;
            x += label.Width + Spacing;
            this.Controls.Add(label);

            label = new Label();
            label.Text = "Alias";
            label.Left = x;
            label.Width = 80;
            label.Top = y;
            label.Height = 25;
            x += label.Width + Spacing;
            this.Controls.Add(label);

            y += Spacing;
        }

        /// <summary>
        /// Adds an outputline to the GUI
        /// </summary>
        /// <param name="outputLine">outputPinLine to be added to the GUI</param>
        private void Add(GP_OutputPinLine outputLine)
        {
            this.Controls.Add(outputLine.HardwareName);
            this.Controls.Add(outputLine.ToggleButton);
            this.Controls.Add(outputLine.AliasName);
            this.Controls.Add(outputLine.AliasApplyButton);
            this.Controls.Add(outputLine.AliasResetButton);
        }

        /// <summary>
        /// Same as the output Add, with the input state label in place of the toggle button.
        /// </summary>
        private void Add(GP_InputPinLine inputLine)
        {
            this.Controls.Add(inputLine.HardwareName);
            this.Controls.Add(inputLine.InputState);
            this.Controls.Add(inputLine.AliasName);
            this.Controls.Add(inputLine.AliasApplyButton);
            this.Controls.Add(inputLine.AliasResetButton);
        }


        /// <summary>
        /// Event handler for click on output pin toggle button
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event arguments</param>
        private void buttonToggle_Click(object sender, EventArgs e)
        {
            sct_Button toggleButton = sender as sct_Button;

            OutPortPin pin = OutPortDict[toggleButton.ButtonName];
            pin.AlertState = true;
            if (toggleButton.Text == "ON")
            {
                toggleButton.Text = "OFF";
                _portPinManager.SetPin(pin);
            }
            else
            {
                toggleButton.Text = "ON";
                _portPinManager.UnsetPin(pin);
            }

        }


        /// <summary>
        /// Event handler for click on alias pin toggle button
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event arguments</param>
        private void buttonApply_Click(object sender, EventArgs e)
        {

            sct_Button aApplyResetButton = sender as sct_Button;

            try
            {
                if (aApplyResetButton.Text == "Apply")
                {
                    _serialPortManager.setPortPinAlias(aApplyResetButton.ButtonName, GP_OutputLineList[aApplyResetButton.ButtonName].AliasName.Text.ToString());
                }
                else if (aApplyResetButton.Text == "Reset")
                {
                    _serialPortManager.setPortPinAlias(aApplyResetButton.ButtonName, GP_OutputLineList[aApplyResetButton.ButtonName].HardwareName.Text.ToString());
                }
                GP_OutputLineList[aApplyResetButton.ButtonName].AliasName.Text = _serialPortManager.getPortPinAlias(aApplyResetButton.ButtonName);
                GP_OutputLineList[aApplyResetButton.ButtonName].AliasName.Refresh();

            }
            catch
            {
                MessageBox.Show(aApplyResetButton.ButtonName + " " + aApplyResetButton.Text, "Alias Button");
            }

        }

        /// <summary>
        /// Same as buttonApply_Click, but it finds the row in the input row dictionary.
        /// </summary>
        private void buttonApplyInportAlias_Click(object sender, EventArgs e)
        {

            sct_Button aApplyResetButton = sender as sct_Button;

            try
            {
                if (aApplyResetButton.Text == "Apply")
                {
                    _serialPortManager.setPortPinAlias(aApplyResetButton.ButtonName, GP_InputLineList[aApplyResetButton.ButtonName].AliasName.Text.ToString());
                }
                else if (aApplyResetButton.Text == "Reset")
                {
                    _serialPortManager.setPortPinAlias(aApplyResetButton.ButtonName, GP_InputLineList[aApplyResetButton.ButtonName].HardwareName.Text.ToString());
                }

                GP_InputLineList[aApplyResetButton.ButtonName].AliasName.Text = _serialPortManager.getPortPinAlias(aApplyResetButton.ButtonName);
                GP_InputLineList[aApplyResetButton.ButtonName].AliasName.Refresh();

            }
            catch
            {
                MessageBox.Show(aApplyResetButton.ButtonName + " " + aApplyResetButton.Text, "Alias Button");
            }

        }

        /// <summary>
        /// Names with no input row are ignored, for example "COM3." from a pin event that the
        /// switch does not handle; a row is updated only when the name matches the text that
        /// HardwareName() gave when the row was built.
        /// </summary>
        private void setPinState(string PinName, bool InputState)
        {
            if (GP_InputLineList != null)
            {
                if (GP_InputLineList.ContainsKey(PinName))
                {
                    GP_InputLineList[PinName].SetInputStateDelegate(InputState);
                }
            }

        }


        /// <summary>
        /// Button that carries the hardware name of its pin
        /// </summary>
        public class sct_Button : System.Windows.Forms.Button
        {
            /// <summary>
            /// Holds the hardware name of the pin the button belongs to, which the form's handlers
            /// use as the dictionary key.
            /// </summary>
            private string _ButtonName;
            public string ButtonName
            {
                get { return _ButtonName; }
                set { _ButtonName = value; }
            }
        }

        /// <summary>
        /// Structure for showing an input pin
        /// </summary>
        public class GP_InputPinLine
        {
            /// <summary>
            /// Set to SetInputState at the end of the constructor; the form calls the row through
            /// this field.
            /// </summary>
            public bool2voidDelegate SetInputStateDelegate;

            private const int Spacing = 30;
            private System.Windows.Forms.Label _HardwareName;
            private System.Windows.Forms.Label _InputState;
            private System.Windows.Forms.TextBox _AliasName;
            private sct_Button _AliasApplyButton;
            private sct_Button _AliasResetButton;

            /// <summary>
            /// Last state sent to the label; it starts false, matching the empty label text.
            /// </summary>
            private bool oldInputState;
            /// <summary>
            /// Static, so the size is shared by all input rows and keeps the largest value from any
            /// row built while the program runs; it starts at 20 by 50.
            /// </summary>
            private static int _width = 20;
            private static int _height = 50;

            /// <summary>
            /// Set by the form after construction; both alias buttons pass their clicks through it.
            /// </summary>
            public ToggleClickEventHandler ApplyButtonEvent;

            /// <summary>
            /// Construct the controls showing the state and alias of an input pin
            /// </summary>
            /// <param name="x">X starting location on owner's form</param>
            /// <param name="y">Y starting location on owner's form</param>
            /// <param name="HardwareName">Hardware name of the pin</param>
            /// <param name="Alias">Alias of the pin</param>
            public GP_InputPinLine(int x, int y, string HardwareName, string Alias)
            {
                _HardwareName = new System.Windows.Forms.Label();
                _HardwareName.Text = HardwareName;
                _HardwareName.Left = x;
                _HardwareName.Width = 80;
                _HardwareName.Top = y;
                _HardwareName.Height = 25;

                _InputState = new System.Windows.Forms.Label();
                _InputState.Text = "";
                _InputState.Left = _HardwareName.Left + _HardwareName.Width + Spacing;
                _InputState.Width = 80;
                _InputState.Top = y;
                _InputState.Height = 25;

                _AliasName = new System.Windows.Forms.TextBox();
                _AliasName.Text = Alias;
                _AliasName.Left = _InputState.Left + _InputState.Width + Spacing;
                _AliasName.Width = 80;
                _AliasName.Top = y;
                _AliasName.Height = 25;

                _AliasApplyButton = new sct_Button();
                _AliasApplyButton.Text = "Apply";
                _AliasApplyButton.ButtonName = HardwareName;
                _AliasApplyButton.Left = _AliasName.Left + _AliasName.Width + Spacing;
                _AliasApplyButton.Width = 80;
                _AliasApplyButton.Top = y;
                _AliasApplyButton.Height = 25;
                _AliasApplyButton.Click += new EventHandler(OnApplyButtonEvent);

                _AliasResetButton = new sct_Button();
                _AliasResetButton.Text = "Reset";
                _AliasResetButton.ButtonName = HardwareName;
                _AliasResetButton.Left = _AliasApplyButton.Left + _AliasApplyButton.Width + Spacing;
                _AliasResetButton.Width = 80;
                _AliasResetButton.Top = y;
                _AliasResetButton.Height = 25;
                _AliasResetButton.Click += new EventHandler(OnApplyButtonEvent);

                int w = _AliasResetButton.Left + _AliasResetButton.Width + Spacing;
                int h = _AliasResetButton.Bottom + Spacing;

                if (_width < w)
                {
                    _width = w;
                }
                if (_height < h)
                {
                    _height = h;
                }
                SetInputStateDelegate = SetInputState;
            }

            public void SetInputState(bool value)
            {

                // Repeated events with an unchanged value are ignored, so BeginInvoke is only used
                // when the displayed text really changes. The first call with false does nothing,
                // because oldInputState starts as false and the label starts empty.
                if (oldInputState != value)
                {
                    oldInputState = value;
                    if (oldInputState)
                    {
                        // BeginInvoke is needed because this is called from serial-port and
                        // timer threads; setting Text there directly would touch the control
                        // from a thread that does not own it. It does not wait for the UI
                        // thread, which may be closing the port and waiting for this thread.
                        _InputState.BeginInvoke(new MethodInvoker(delegate
                        {
                            _InputState.Text = "Key pressed";
                        }));
                    }
                    else
                    {
                        _InputState.BeginInvoke(new MethodInvoker(delegate
                        {
                            _InputState.Text = "";
                        }));
                    }
                }
            }


            public System.Windows.Forms.Label HardwareName
            {
                get { return _HardwareName; }
                // The empty setter discards the value, so the controls can only be replaced
                // through the backing fields.
                private set { }
            }

            public System.Windows.Forms.Label InputState
            {
                get { return _InputState; }
                private set { }
            }

            public System.Windows.Forms.TextBox AliasName
            {
                get { return _AliasName; }
                private set { }
            }

            public System.Windows.Forms.Button AliasApplyButton
            {
                get { return _AliasApplyButton; }
                private set { }
            }

            public System.Windows.Forms.Button AliasResetButton
            {
                get { return _AliasResetButton; }
                private set { }
            }

            public int Width
            {
                get { return _width; }
                private set { }
            }

            public int Height
            {
                get { return _height; }
                private set { }
            }

            /// <summary>
            /// Copies the delegate field before the null check, so a click before the form has set
            /// ApplyButtonEvent does nothing instead of throwing.
            /// </summary>
            private void OnApplyButtonEvent(object sender, EventArgs e)
            {
                ToggleClickEventHandler handler = this.ApplyButtonEvent;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }

            /// <summary>
            /// Removing a new delegate works because delegates compare equal by target and method,
            /// so this detaches the handlers added in the constructor.
            /// </summary>
            public void resetEventHandler()
            {
                AliasApplyButton.Click -= new EventHandler(OnApplyButtonEvent);
                AliasResetButton.Click -= new EventHandler(OnApplyButtonEvent);
            }

        }

        /// <summary>
        /// Structure for controlling an output pin
        /// </summary>
        public class GP_OutputPinLine
        {

            private System.Windows.Forms.Label _HardwareName;
            private sct_Button _ToggleButton;
            private System.Windows.Forms.TextBox _AliasName;
            private sct_Button _AliasApplyButton;
            private sct_Button _AliasResetButton;

            public ToggleClickEventHandler ToggleButtonEvent;
            public ToggleClickEventHandler ApplyButtonEvent;

            /// <summary>
            /// Static like the input row's size, but kept apart from it; both rows give the same
            /// width for the same x.
            /// </summary>
            private static int _width = 20;
            private static int _height = 50;

            /// <summary>
            /// Construct a pair of buttons for toggling a state 
            /// </summary>
            /// <param name="x">X starting location on owner's form</param>
            /// <param name="y">Y starting location on owner's form</param>
            /// <param name="HardwareName">Hardware name (might be different from common name)</param>
            /// <param name="Alias">Alias of the pin</param>
            public GP_OutputPinLine(int x, int y, string HardwareName, string Alias)
            {
                _HardwareName = new System.Windows.Forms.Label();
                _HardwareName.Text = HardwareName;
                _HardwareName.Left = x;
                _HardwareName.Width = 80;
                _HardwareName.Top = y;
                _HardwareName.Height = 25;

                _ToggleButton = new sct_Button();
                _ToggleButton.ButtonName = HardwareName;
                _ToggleButton.Text = "ON";
                _ToggleButton.Left = _HardwareName.Left + _HardwareName.Width + Spacing;
                _ToggleButton.Width = 80;
                _ToggleButton.Top = y;
                _ToggleButton.Height = 25;
                _ToggleButton.Click += new EventHandler(OnToggleButtonEvent);

                _AliasName = new System.Windows.Forms.TextBox();
                _AliasName.Text = Alias;
                _AliasName.Left = _ToggleButton.Left + _ToggleButton.Width + Spacing;
                _AliasName.Width = 80;
                _AliasName.Top = y;
                _AliasName.Height = 25;

                _AliasApplyButton = new sct_Button();
                _AliasApplyButton.Text = "Apply";
                _AliasApplyButton.ButtonName = HardwareName;
                _AliasApplyButton.Left = _AliasName.Left + _AliasName.Width + Spacing;
                _AliasApplyButton.Width = 80;
                _AliasApplyButton.Top = y;
                _AliasApplyButton.Height = 25;
                _AliasApplyButton.Click += new EventHandler(OnApplyButtonEvent);

                _AliasResetButton = new sct_Button();
                _AliasResetButton.Text = "Reset";
                _AliasResetButton.ButtonName = HardwareName;
                _AliasResetButton.Left = _AliasApplyButton.Left + _AliasApplyButton.Width + Spacing;
                _AliasResetButton.Width = 80;
                _AliasResetButton.Top = y;
                _AliasResetButton.Height = 25;
                _AliasResetButton.Click += new EventHandler(OnApplyButtonEvent);


                int w = _AliasResetButton.Left + _AliasResetButton.Width + Spacing;
                int h = _AliasResetButton.Bottom + Spacing;

                if (_width < w)
                {
                    _width = w;
                }
                if (_height < h)
                {
                    _height = h;
                }

            }

            /// <summary>
            /// Get the label for the hardware name
            /// </summary>
            public System.Windows.Forms.Label HardwareName
            {
                get { return _HardwareName; }
                private set { }
            }

            /// <summary>
            /// Get the toggle button for this pin
            /// </summary>
            public System.Windows.Forms.Button ToggleButton
            {
                get { return _ToggleButton; }
                private set { }
            }

            /// <summary>
            /// Get the text box for the alias of this pin
            /// </summary>
            public System.Windows.Forms.TextBox AliasName
            {
                get { return _AliasName; }
                private set { }
            }

            /// <summary>
            /// Get the apply button associated with the alias of this pin
            /// </summary>
            public System.Windows.Forms.Button AliasApplyButton
            {
                get { return _AliasApplyButton; }
                private set { }
            }

            /// <summary>
            /// Get the reset button associated with the alias of this pin
            /// </summary>
            public System.Windows.Forms.Button AliasResetButton
            {
                get { return _AliasResetButton; }
                private set { }
            }

            /// <summary>
            /// Get the width of the pin line
            /// </summary>
            public int Width
            {
                get { return _width; }
                private set { }
            }

            /// <summary>
            /// Get the height of the pin line
            /// </summary>
            public int Height
            {
                get { return _height; }
                private set { }
            }

            /// <summary>
            /// Copies the delegate field before the null check, so clicks before the form sets
            /// ToggleButtonEvent are ignored.
            /// </summary>
            private void OnToggleButtonEvent(object sender, EventArgs e)
            {
                ToggleClickEventHandler handler = this.ToggleButtonEvent;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }

            private void OnApplyButtonEvent(object sender, EventArgs e)
            {
                ToggleClickEventHandler handler = this.ApplyButtonEvent;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }

            /// <summary>
            /// Detaches all three click handlers added in the constructor; delegate equality by
            /// target and method makes the new instances match.
            /// </summary>
            public void resetEventHandler()
            {
                ToggleButton.Click -= new EventHandler(OnToggleButtonEvent);
                AliasApplyButton.Click -= new EventHandler(OnApplyButtonEvent);
                AliasResetButton.Click -= new EventHandler(OnApplyButtonEvent);
            }

        }

        /// <summary>
        /// Signature used by the rows to pass button clicks on to the form.
        /// </summary>
        public delegate void ToggleClickEventHandler(object sender, EventArgs e);

        public delegate void setinputStateDelegate(string PinName, bool InputState);
        /// <summary>
        /// Set in the constructor to setPinState and called from OnTimedEvent.
        /// </summary>
        private setinputStateDelegate setinputStateHandler;

        private Dictionary<string, GP_OutputPinLine> GP_OutputLineList;
        private Dictionary<string, GP_InputPinLine> GP_InputLineList;

        /// <summary>
        /// Maps hardware name to output pin, for the toggle handler.
        /// </summary>
        private Dictionary<string, OutPortPin> OutPortDict;
        private List<InPortPin> RegisteredPinList;
        /// <summary>
        /// Set in the constructor from GetOpenPorts; FormClosing closes ports whose names are
        /// absent from it.
        /// </summary>
        private Dictionary<string, SerialPort> _openPorts;

        /// <summary>
        /// One-shot timer that clears the ring indicator; it is created on the first ring.
        /// </summary>
        private System.Timers.Timer _RItimeout = null;
        /// <summary>
        /// Name of the pin that rang most recently; OnTimedEvent clears only this name.
        /// </summary>
        private string _RIpinname = null;

        private IContainer components = null;

        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread of System.Timers.Timer, not the UI thread; the label
            // update itself is marshalled by SetInputState through BeginInvoke.
            setinputStateHandler(_RIpinname, false);
        }

        /// <summary>
        /// The timer is created once with a 500 ms one-shot interval; after that, each ring stops
        /// and restarts it, so the label clears 500 ms after the last ring. Rings at 0 and 300 ms
        /// clear the label at 800 ms.
        /// </summary>
        private void startRITimeout()
        {
            if (_RItimeout == null)
            {
                _RItimeout = new System.Timers.Timer();
                _RItimeout.Interval = 500;
                _RItimeout.AutoReset = false;
                _RItimeout.Elapsed += OnTimedEvent;
            }
            else
            {
                _RItimeout.Stop();
            }
            _RItimeout.Start();
        }

        private void OnInPinChangedState(object sender, SerialPinChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                // PinChanged is raised on a serial-port worker thread and can still arrive after
                // the form is gone; without this check the BeginInvoke further down would target
                // disposed controls.
                return;
            }

            // The sender is the SerialPort that raised the event, and its name forms the first
            // part of the pin key.
            SerialPort port = sender as SerialPort;
            string thisportname = port.PortName;

            SerialPinChange typeofevent = e.EventType;
            bool eventnewvalue = false;
            string eventname = "";


            // CD, CTS and DSR read the line's current level from the port. SerialPort has no level
            // property for ring, so Ring is shown as true and the timeout sets it back to false.
            // Any other event type leaves the name empty.
            switch (typeofevent)
            {
                case SerialPinChange.CDChanged:
                    eventname = "Dcd";
                    eventnewvalue = port.CDHolding;
                    break;
                case SerialPinChange.CtsChanged:
                    eventname = "Cts";
                    eventnewvalue = port.CtsHolding;
                    break;
                case SerialPinChange.DsrChanged:
                    eventname = "Dsr";
                    eventnewvalue = port.DsrHolding;
                    break;
                case SerialPinChange.Ring:
                    eventname = "Ri";
                    eventnewvalue = true;
                    _RIpinname = string.Format("{0}.{1}", thisportname, eventname);
                    startRITimeout();
                    break;
                default:
                    break;
            }
            // Builds the key in "port.pin" form, for example "COM3" and Cts give "COM3.Cts".
            eventname = string.Format("{0}.{1}", thisportname, eventname);
            setPinState(eventname, eventnewvalue);
        }

        /// <summary>
        /// Undoes the constructor's hookups: the output rows lose their click handlers, and every
        /// port the manager knows loses OnInPinChangedState, including ports that never had it.
        /// </summary>
        private void FrmGPIOtest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // release the interrupt/eventhandler

            foreach (KeyValuePair<string, GP_OutputPinLine> kvp in GP_OutputLineList)
            {
                GP_OutputLineList[kvp.Key].resetEventHandler();
            }

            foreach (KeyValuePair<string, SerialPort> kvp in _serialPortManager.GetAllPorts())
            {
                kvp.Value.PinChanged -= new SerialPinChangedEventHandler(OnInPinChangedState);
                // Ports already open when the form was built stay open; others, such as ports this
                // form opened to listen, are closed.
                if (!_openPorts.ContainsKey(kvp.Value.PortName))
                {
                    kvp.Value.Close();
                }
            }
        }

        /// <summary>
        /// Disposes the designer container if one exists, then lets the base class dispose the form
        /// and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the form's title and default size and attaches FrmGPIOtest_FormClosing. It runs
        /// only when the constructor gets all three services.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(434, 450);
            this.Name = "FrmGPIOtest";
            this.Text = "GPIO Test";
            this.FormClosing += new FormClosingEventHandler(this.FrmGPIOtest_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
