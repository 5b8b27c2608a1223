/*
 * Shows one status row per connection, plus an optional winch row, in a panel that a 1000 ms timer
 * refreshes. On each tick UpdateModel works on the list of ConnectionStateDisplay rows: it drops
 * and disposes every row when the sensor count or row count has changed, refreshes or creates the
 * winch row from the winch service's flags, then refreshes or creates one row per sensor by
 * matching SensorID. UpdateView then puts the list into pnlContent on the UI thread, clearing the
 * panel first only when the row count differs from the count it last placed. The three counters
 * hold the state shared between ticks.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Model;
using OceanView.Model.DradaNex_Winch;

namespace OceanView.Dialog
{
    public partial class ConnectionsDisplay : UserControl
    {
        /// <summary>
        /// Rows in the order they were created: the winch row, when present, comes first, followed
        /// by sensor rows in the order of the Sensors collection.
        /// </summary>
        private readonly List<ConnectionStateDisplay> _connectionStateDisplays = new List<ConnectionStateDisplay>();
        private readonly SensorManagement _sensorManagement;
        private readonly WinchControlClass _winchControlManagement;
        private readonly Timer _updateTimer = new Timer { Interval = 1000 };
        /// <summary>
        /// Row count recorded at the end of the last UpdateModel, compared with the list at the
        /// start of the next one.
        /// </summary>
        private int _currentConnectionCount;
        /// <summary>
        /// Sensor count at the last UpdateModel; a change, for example from 3 to 4 sensors, causes
        /// a full rebuild of the rows.
        /// </summary>
        private int _previousSensorCount;
        /// <summary>
        /// Row count that UpdateView last put into the panel, so that it clears pnlContent only
        /// when the count changes.
        /// </summary>
        private int _connectionStateDisplaysCount;

        public IApplicationContext Context { get; set; }

        public ConnectionsDisplay(IApplicationContext context)
        {
            InitializeComponent();
            Context = context;
            // Both services are read once here and used on every tick, so the context must already
            // hold them when the control is built.
            _sensorManagement = Context.GetService<SensorManagement>();
            _winchControlManagement = Context.GetService<WinchControlClass>();

            _updateTimer.Tick += UpdateTimerOnTick;
            // The first refresh comes one interval (1000 ms) after construction; until then the
            // panel is empty.
            _updateTimer.Start();
        }

        private void UpdateTimerOnTick(object sender, System.EventArgs eventArgs)
        {
            UpdateModel();
        }

        private void UpdateModel()
        {
            var sensors = _sensorManagement.Sensors;
            // Any change in either count discards every row, so the rows are rebuilt from scratch
            // and in order rather than patched in place.
            if (_currentConnectionCount != _connectionStateDisplays.Count || _previousSensorCount != sensors.Count)
            {
                // The dropped rows are disposed, which also takes them off the panel.
                _connectionStateDisplays.ForEach(row => row.Dispose());
                _connectionStateDisplays.Clear();
            }

            var winchConnectionStateDisplay = _connectionStateDisplays.Find(x => x.SensorID == "Winch");

            if (_winchControlManagement.Enabled == false)
            {
                // The row is taken out of the list only and stays undisposed; UpdateView then sees
                // a smaller count and clears the panel.
                if (winchConnectionStateDisplay != null) _connectionStateDisplays.Remove(winchConnectionStateDisplay);
            }
            else
            {
                var identifierLabel = "Winch - N/A";
                if (_winchControlManagement.SerialPort != null)
                {
                    identifierLabel = string.Format("Winch - {0} ({1}baud)", _winchControlManagement.SerialPort.PortName, _winchControlManagement.SerialPort.BaudRate);
                }

                if (winchConnectionStateDisplay != null)
                {
                    winchConnectionStateDisplay.IdentifierLabel = identifierLabel;
                }
                else
                {
                    winchConnectionStateDisplay = new ConnectionStateDisplay("Winch", identifierLabel) { Dock = DockStyle.Top };
                    _connectionStateDisplays.Add(winchConnectionStateDisplay);
                }

                // Checks run in fixed priority: emergency stop, then each error flag, then the
                // communication state; only the first match sets the row.
                if (_winchControlManagement.EmergencyStopsState)
                {
                    winchConnectionStateDisplay.ConnectionState = ConnectionStates.PossibleLoss;
                    winchConnectionStateDisplay.StatusLabel = "EMERGENCY STOP!";
                }
                else if (_winchControlManagement.AinErrorState)
                {
                    winchConnectionStateDisplay.ConnectionState = ConnectionStates.PossibleLoss;
                    winchConnectionStateDisplay.StatusLabel = "Analog Input ERROR!";
                }
                else if (_winchControlManagement.AoutErrorState)
                {
                    winchConnectionStateDisplay.ConnectionState = ConnectionStates.PossibleLoss;
                    winchConnectionStateDisplay.StatusLabel = "Analog Output Error!";
                }
                else if (_winchControlManagement.ThermistorErrorState)
                {
                    winchConnectionStateDisplay.ConnectionState = ConnectionStates.PossibleLoss;
                    winchConnectionStateDisplay.StatusLabel = "Termistor Error!";
                }
                else if (_winchControlManagement.ProfibusErrorState)
                {
                    winchConnectionStateDisplay.ConnectionState = ConnectionStates.PossibleLoss;
                    winchConnectionStateDisplay.StatusLabel = "Profibus Error!";
                }
                else if (_winchControlManagement.CommunicationError != ConnectionStates.Ok)
                {
                    // The status text is left as it is here, so the row keeps whatever text it
                    // showed before.
                    winchConnectionStateDisplay.ConnectionState = _winchControlManagement.CommunicationError;
                }
                else
                {
                    winchConnectionStateDisplay.ConnectionState = ConnectionStates.Ok;
                    // Builds the status text. For example, running, 120 m, isQPLCprotocol true,
                    // tension 350, speed 12.34 and haulState 1 give "Started, 120 m, 350 kg, 12.3
                    // m/min haul in".
                    var statusBuilder = new System.Text.StringBuilder();
                    if (_winchControlManagement.WinchRunningState)
                        statusBuilder.Append("Started");
                    else
                        statusBuilder.Append("Stopped");

                    statusBuilder.Append(", ");
                    statusBuilder.AppendFormat("{0} m", _winchControlManagement.CableLength);

                    if (_winchControlManagement.isQPLCprotocol)
                    {
                        statusBuilder.Append(", ");
                        statusBuilder.AppendFormat("{0} kg", _winchControlManagement.Tension);
                    }
                    statusBuilder.Append(", ");
                    statusBuilder.AppendFormat("{0:0.0} m/min", _winchControlManagement.CableSpeeed);

                    if (_winchControlManagement.haulState == 1) //haul in
                        statusBuilder.Append(" haul in");

                    if (_winchControlManagement.haulState == 2) //payout
                        statusBuilder.Append(" pay out");
                    
                    winchConnectionStateDisplay.StatusLabel = statusBuilder.ToString();
                }
            }

            foreach (var sensor in sensors)
            {
                var identifierLabel = sensor.descriptionText;
                // Rows are matched by sensor ID, so a sensor that keeps its ID keeps its row and
                // only has its text and state refreshed.
                var connectionStateDisplay = _connectionStateDisplays.Find(x => x.SensorID == sensor.ID);
                if (connectionStateDisplay != null)
                {
                    connectionStateDisplay.IdentifierLabel = identifierLabel;
                    connectionStateDisplay.ConnectionState = sensor.ConnectionState;
                }
                else
                {
                    var newConnectionStateDisplay = new ConnectionStateDisplay(sensor.ID, identifierLabel);
                    newConnectionStateDisplay.ConnectionState = sensor.ConnectionState;
                    newConnectionStateDisplay.Dock = DockStyle.Top;
                    _connectionStateDisplays.Add(newConnectionStateDisplay);
                }
            }

            // Both counts are saved after the winch and sensor updates, so changes made during
            // this tick do not trigger a rebuild on the next one.
            _previousSensorCount = sensors.Count;
            _currentConnectionCount = _connectionStateDisplays.Count;
            UpdateView();
        }

        private void UpdateView()
        {
            // Calls from another thread are re-run on the control's thread through Invoke, which
            // blocks until the update has finished.
            if (InvokeRequired)
            {
                var updateViewInvoker = new MethodInvoker(UpdateView);
                Invoke(updateViewInvoker);
                return;
            }
            if (_connectionStateDisplaysCount != _connectionStateDisplays.Count)
            {
                pnlContent.Controls.Clear();
                _connectionStateDisplaysCount = _connectionStateDisplays.Count;
            }

            // Every row is added on every refresh; after a clear this puts them back in list
            // order.
            foreach (var connectionStateDisplay in _connectionStateDisplays)
            {
                pnlContent.Controls.Add(connectionStateDisplay);
            }
            Invalidate();
        }


        private void pctTopFrame_MouseDown(object sender, MouseEventArgs e)
        {

        }
    }
}
