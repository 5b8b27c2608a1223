using System;
using System.Windows.Forms;
using OceanView.Dialog;

namespace OceanView.Model.DradaNex_Winch
{
    public partial class FrmWinchDialog : FormBase
    {
        #region Constructor

        /// <summary>
        /// This is set only by the context constructor. It is the single target for speed and stop
        /// commands.
        /// </summary>
        private WinchControlClass _winchControlManagement;

        /// <summary>
        /// Initialize a new instance of the FrmWinchDialog class.
        /// </summary>
        /// <param name="Context">The application context providing the winch control service.</param>
        public FrmWinchDialog(IApplicationContext Context)
        {
            InitializeComponent();

            // The service instance is shared through the application context. This dialog reads
            // from it and sends commands to it but does not create it.
            _winchControlManagement = Context.GetService<WinchControlClass>();
            // From here on until the dialog closes, every data event from the winch service
            // refreshes all fields through DialogUpdateHandler.
            _winchControlManagement.DataRecievdHandler += new WinchEventHandler(DialogUpdateHandler);
            // The window title carries the serial port name, so several winch dialogs can be told
            // apart.
            Text = "Winch Control - " + _winchControlManagement.SerialPort?.PortName;
            // The fields are filled once from the service's current values, so the dialog does not
            // show the designer's placeholder texts until the first data event.
            updateDialogFields(_winchControlManagement.Tension,
                                _winchControlManagement.CableSpeeed,
                                _winchControlManagement.CableLength,
                                _winchControlManagement.WinchControl,
                                _winchControlManagement.WinchRunningState,
                                _winchControlManagement.EmergencyStopsState,
                                _winchControlManagement.ThermistorErrorState,
                                _winchControlManagement.ProfibusErrorState,
                                _winchControlManagement.ResetWireLengthState,
                                _winchControlManagement.AinErrorState,
                                _winchControlManagement.AoutErrorState,
                                _winchControlManagement.LevelWindInManualeState,
                                _winchControlManagement.FaultLevelWindPositionState,
                                _winchControlManagement.haulState);
        }

        /// <summary>
        /// Initialize a new instance of the FrmWinchDialog class.
        /// </summary>
        public FrmWinchDialog()
        {
            // This constructor attaches no winch service and subscribes to no events, so the
            // fields keep their designer texts.
            InitializeComponent();
        }
        #endregion Constructor    

        /// <summary>
        /// The winch service outlives this dialog, so its data event is left when the dialog closes.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_winchControlManagement != null)
                _winchControlManagement.DataRecievdHandler -= DialogUpdateHandler;
            base.OnFormClosed(e);
        }

        #region Public Functions

        /// <summary>
        /// This function is called when ever there is an update in the labels in the Winch Control Dialog.
        /// </summary>
        private void DialogUpdateHandler(object sender, WinchEventArgs e)
        {
            // The values carried by the event are passed in the same order as the constructor's
            // initial fill, so both paths show the same fields.
            updateDialogFields(e.Tension,
                              e.CableSpeeed,
                              e.CableLength,
                              e.WinchControl,
                              e.WinchRunningState,
                              e.EmergencyStopsState,
                              e.ThermistorErrorState,
                              e.ProfibusErrorState,
                              e.ResetWireLengthState,
                              e.AinErrorState,
                              e.AoutErrorState,
                              e.LevelWindInManualeState,
                              e.FaultLevelWindPositionState,
                              e.haulState);
        }

        /// <summary>
        /// The Cross Threading safe method for enabling the WinchRemoteControlGroupBox.
        /// </summary>
        private void enableWinchRemoteControlGroupBox(bool state)
        {
            // Invoking on a disposed control throws, so updates that arrive after the form is
            // closed are dropped here.
            if (this.IsDisposed) return;
            // Data events can arrive on a thread other than the UI thread, so the call is
            // marshalled to the thread that created the control.
            if (WinchRemoteControlGroupBox.InvokeRequired)
            {
                bool2voidDelegate Safe = new bool2voidDelegate(enableWinchRemoteControlGroupBox);
                // Invoke is synchronous: the calling thread waits until the UI thread has applied
                // the value. This means a busy UI thread delays the data source that raised the
                // event.
                Invoke(Safe, new object[] { state });
            }
            else
            {
                // This line is reached only on the UI thread, either directly or through the
                // Invoke above.
                WinchRemoteControlGroupBox.Enabled = state;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the winch control radio button local.
        /// </summary>
        private void setWinchControlradioButtonLocal(bool state)
        {
            if (this.IsDisposed) return;
            if (WinchControlradioButtonLocal.InvokeRequired)
            {
                bool2voidDelegate Safe = new bool2voidDelegate(setWinchControlradioButtonLocal);
                Invoke(Safe, new object[] { state });
            }
            else
            {
                WinchControlradioButtonLocal.Checked = state;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the winch control radio button remote.
        /// </summary>
        private void setWinchControlradioButtonRemote(bool state)
        {
            if (this.IsDisposed) return;
            if (WinchControlradioButtonRemote.InvokeRequired)
            {
                bool2voidDelegate Safe = new bool2voidDelegate(setWinchControlradioButtonRemote);
                Invoke(Safe, new object[] { state });
            }
            else
            {
                WinchControlradioButtonRemote.Checked = state;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the winch control radio button PC.
        /// </summary>
        private void setWinchControlradioButtonPC(bool state)
        {
            if (this.IsDisposed) return;
            if (WinchControlradioButtonPC.InvokeRequired)
            {
                bool2voidDelegate Safe = new bool2voidDelegate(setWinchControlradioButtonPC);
                Invoke(Safe, new object[] { state });
            }
            else
            {
                WinchControlradioButtonPC.Checked = state;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the Tension Text Box
        /// </summary>
        private void setTensionTextBox(string text)
        {
            if (this.IsDisposed) return;
            if (TensionTextBox.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setTensionTextBox);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                TensionTextBox.Text = text;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the Cable length text box
        /// </summary>
        private void setCableLengthTextBox(string text)
        {
            if (this.IsDisposed) return;
            if (CableLengthTextBox.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setCableLengthTextBox);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                CableLengthTextBox.Text = text;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the CableWindSpeedTextBox text box
        /// </summary>
        private void setCableWindSpeedTextBox(string text)
        {
            if (this.IsDisposed) return;
            if (CableWindSpeedTextBox.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setCableWindSpeedTextBox);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                CableWindSpeedTextBox.Text = text;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the WinchMovementLabel text box
        /// </summary>
        private void setWinchMovementLabel(string text)
        {
            if (this.IsDisposed) return;
            if (WinchMovementLabel.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setWinchMovementLabel);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                WinchMovementLabel.Text = text;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the EmergencyStopStateLabel text box
        /// </summary>
        private void setEmergencyStopStateLabel(string text)
        {
            if (this.IsDisposed) return;
            if (EmergencyStopStateLabel.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setEmergencyStopStateLabel);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                EmergencyStopStateLabel.Text = text;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the TermisteStateLabel text box
        /// </summary>
        private void setTermisteStateLabel(string text)
        {
            if (this.IsDisposed) return;
            if (TermisteStateLabel.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setTermisteStateLabel);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                TermisteStateLabel.Text = text;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the ProfibusStateLabel text box
        /// </summary>
        private void setProfibusStateLabel(string text)
        {
            if (this.IsDisposed) return;
            if (ProfibusStateLabel.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setProfibusStateLabel);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                ProfibusStateLabel.Text = text;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the ResetWireLengthLabel text box
        /// </summary>
        private void setResetWireLengthLabel(string text)
        {
            if (this.IsDisposed) return;
            if (ResetWireLengthLabel.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setResetWireLengthLabel);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                ResetWireLengthLabel.Text = text;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the AinStateLabel text box
        /// </summary>
        private void setAinStateLabel(string text)
        {
            if (this.IsDisposed) return;
            if (AinStateLabel.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setAinStateLabel);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                AinStateLabel.Text = text;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the setAoutStateLabel text box
        /// </summary>
        private void setAoutStateLabel(string text)
        {
            if (this.IsDisposed) return;
            if (AoutStateLabel.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setAoutStateLabel);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                AoutStateLabel.Text = text;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the setLevelWindInManualLabel text box
        /// </summary>
        private void setLevelWindInManualLabel(string text)
        {
            if (this.IsDisposed) return;
            if (LevelWindInManualLabel.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setLevelWindInManualLabel);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                LevelWindInManualLabel.Text = text;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the CableWindDirectionLabel text box
        /// </summary>
        private void setCableWindDirectionLabel(string text)
        {
            if (this.IsDisposed) return;
            if (CableWindDirectionLabel.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setCableWindDirectionLabel);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                CableWindDirectionLabel.Text = text;
            }
        }

        /// <summary>
        /// The Cross Threading safe method for setting the FaultLevelWindPositionLabel text box
        /// </summary>
        private void setFaultLevelWindPositionLabel(string text)
        {
            if (this.IsDisposed) return;
            if (FaultLevelWindPositionLabel.InvokeRequired)
            {
                string2voidDelegate Safe = new string2voidDelegate(setFaultLevelWindPositionLabel);
                Invoke(Safe, new object[] { text });
            }
            else
            {
                FaultLevelWindPositionLabel.Text = text;
            }
        }
        #endregion  Public Functions   

        #region Private Functions
        /// <summary>
        /// This delegate enables cros-thread operation by invoking the 
        /// original thread that creates the control
        /// </summary>
        private delegate void updateDialogFieldsDelegate(double tension,
                                                            double CableSpeeed,
                                                            int CableLength,
                                                            int WinchControl,
                                                            bool WinchRunningState,
                                                            bool EmergencyStopsState,
                                                            bool ThermistorErrorState,
                                                            bool ProfibusErrorState,
                                                            bool ResetWireLengthState,
                                                            bool AinErrorState,
                                                            bool AoutErrorState,
                                                            bool LevelWindInManualeState,
                                                            bool FaultLevelWindPositionState,
                                                            int haulState);
        #endregion Private Functions

        #region Dialog field updates
        /// <summary>
        /// Updates the fields with the newest information from the Winch control.
        /// </summary>
        private void updateDialogFields(double tension, 
                                        double CableSpeeed, 
                                        int CableLength, 
                                        int WinchControl, 
                                        Boolean WinchRunningState,
                                        Boolean EmergencyStopsState,
                                        Boolean ThermistorErrorState,
                                        Boolean ProfibusErrorState,
                                        Boolean ResetWireLengthState,
                                        Boolean AinErrorState,
                                        Boolean AoutErrorState,
                                        Boolean LevelWindInManualeState,
                                        Boolean FaultLevelWindPositionState,
                                        int haulState)
        {
            // This check avoids starting a round of updates after the form has closed. Each setter
            // checks again, because the form can close between calls.
            if (this.IsDisposed) return;
            // If any setter throws, the remaining fields in this call are skipped and keep their
            // previous values until the next update.
            try
            {
                // Tension uses the default double formatting, so it shows as many digits as the
                // value carries, unlike the speed field.
                setTensionTextBox(tension.ToString());
                setCableLengthTextBox(CableLength.ToString());
                // The line speed is shown with exactly one decimal. For example 2 shows as "2.0"
                // and 12.34 as "12.3", using the current culture's separator.
                setCableWindSpeedTextBox(String.Format("{0:0.0}", CableSpeeed));
                // Control mode 0 is local, 1 is remote and 2 is PC. Only PC mode enables the
                // remote control group. Any other value leaves the radio buttons and the group
                // exactly as the previous update set them.
                switch (WinchControl)
                {
                    case 0:
                        // The radio buttons have AutoCheck switched off in the designer, so
                        // checking one does not clear the others. All three are therefore set
                        // explicitly in every branch.
                        setWinchControlradioButtonLocal(true);
                        setWinchControlradioButtonRemote(false);
                        setWinchControlradioButtonPC(false);
                        // Disabling the group also disables the stop button inside it. Commands
                        // from this dialog are only possible while the winch reports PC control.
                        enableWinchRemoteControlGroupBox(false);
                        break;
                    case 1:
                        setWinchControlradioButtonLocal(false);
                        setWinchControlradioButtonRemote(true);
                        setWinchControlradioButtonPC(false);
                        enableWinchRemoteControlGroupBox(false);
                        break;
                    case 2:
                        setWinchControlradioButtonLocal(false);
                        setWinchControlradioButtonRemote(false);
                        setWinchControlradioButtonPC(true);
                        enableWinchRemoteControlGroupBox(true);
                        break;
                    default:
                        break;
                }

                // The running state always writes one of two texts, so this label is never blank
                // after an update.
                setWinchMovementLabel(WinchRunningState ? "Winch started" : "Winch stopped");
                // A cleared flag writes an empty string, which replaces the designer's placeholder
                // text such as "Ain OK". With no faults present, these labels show nothing.
                setEmergencyStopStateLabel(EmergencyStopsState ? "Emergency stop activated" : "");
                setTermisteStateLabel(ThermistorErrorState ? "Termistor Failure" : "");
                setProfibusStateLabel(ProfibusErrorState ? "Profibus error" : "");
                setResetWireLengthLabel(ResetWireLengthState ? "Reset wire length" : "");
                setAinStateLabel(AinErrorState ? "Ain error" : "");
                setAoutStateLabel(AoutErrorState ? "Aout error" : "");
                setLevelWindInManualLabel(LevelWindInManualeState ? "level wind in manual" : "");
                setFaultLevelWindPositionLabel(FaultLevelWindPositionState ? "Fault level wind position" : "");

                // haulState 1 shows haul in and 2 shows pay out. A value of 0, or any unknown
                // value, clears the label rather than keeping an old direction.
                switch (haulState)
                {
                    case 0:
                        setCableWindDirectionLabel("");
                        break;
                    case 1:
                        setCableWindDirectionLabel("haul in");
                        break;
                    case 2:
                        setCableWindDirectionLabel("pay out");
                        break;
                    default:
                        setCableWindDirectionLabel("");
                        break;
                }
            }catch(Exception) { /*Do nothing - Debugger not catch*/ }
        }
        #endregion

        #region Button handlers
        /// <summary>
        /// Starts hauling in the cable at the entered speed (sent as a negative speed).
        /// </summary>
        private void HaulInButton_Click(object sender, EventArgs e)
        {
            float velocity = 0;
            // A text that does not parse leaves every control as it was and sends no command. The
            // parse follows the current culture, so the decimal separator depends on the machine's
            // regional settings.
            if (float.TryParse(CableWindSpeedRCTextBox.Text, out velocity))
            {
                // While a speed command is active, the entry box and both direction buttons are
                // locked and only the stop button is offered. This way a second direction can only
                // be chosen after a stop.
                WinchStopButton.Enabled = true;
                WinchStopButton.Visible = true;
                CableWindSpeedRCTextBox.Enabled = false;
                HaulInButton.Enabled = false;
                PayOutButton.Enabled = false;
                
                // Hauling in is always sent as a negative speed, whatever sign the operator typed.
                // For example "2.5" and "-2.5" both become -2.5, and "0" is sent as 0.
                if (velocity > 0)
                {
                    velocity = -velocity;
                }
                _winchControlManagement.setCableSpeed(velocity);
            }
        }

        /// <summary>
        /// Starts paying out the cable at the entered speed (sent as a positive speed).
        /// </summary>
        private void PayOutButton_Click(object sender, EventArgs e)
        {
            float velocity = 0;
            if (float.TryParse(CableWindSpeedRCTextBox.Text, out velocity))
            {
                WinchStopButton.Enabled = true;
                WinchStopButton.Visible = true;
                CableWindSpeedRCTextBox.Enabled = false;
                HaulInButton.Enabled = false;
                PayOutButton.Enabled = false;
                // Paying out is always sent as a positive speed. For example "-3" and "3" both
                // become 3, so the button alone decides the direction.
                if (velocity < 0)
                {
                    velocity = -velocity;
                }
                _winchControlManagement.setCableSpeed(velocity);
                
            }
        }

        /// <summary>
        /// Stops the winch by setting the winch speed to 0.
        /// </summary>
        private void WinchStopButton_Click(object sender, EventArgs e)
        {
            // Stopping undoes the lock set by the haul in and pay out handlers and hides the stop
            // button again. The speed box keeps its last text so it can be reused.
            HaulInButton.Enabled = true;
            PayOutButton.Enabled = true;
            CableWindSpeedRCTextBox.Enabled = true;
            WinchStopButton.Visible = false;
            _winchControlManagement.StopWinch();
        }

        /// <summary>
        /// Sets the cable length counter of the winch to 0.
        /// </summary>
        private void ResetCableLengthButton_Click(object sender, EventArgs e)
        {
            _winchControlManagement.resetCableLength();
        }
        #endregion
    }
}
