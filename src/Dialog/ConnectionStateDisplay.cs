/*
 * A status tile for one sensor: a bold name line and a status line stacked on top, with an icon
 * docked to the left. The constructor lays out the controls, keeps the id and writes the
 * description into the name label. Setting ConnectionState picks the icon and status text for that
 * state and then stores it. The three possible-loss states count timeouts from 1 / 3 to 3 / 3
 * before Lost.
 */
using System;
using System.Windows.Forms;
using OceanView.Model;
using OceanView.Properties;

namespace OceanView.Dialog
{
    public partial class ConnectionStateDisplay : UserControl
    {
        private ConnectionStates _connectionState;

        /// <summary>
        /// InitializeComponent must run first because the IdentifierLabel setter writes to
        /// lblSensorName, which is null until the designer code creates it.
        /// </summary>
        public ConnectionStateDisplay(string id, string sensorDescription)
        {
            InitializeComponent();
            SensorID = id;
            IdentifierLabel = sensorDescription;
        }

        public string SensorID { get; private set; }

        /// <summary>
        /// Write-only: reading the name back means reading the label itself.
        /// </summary>
        public string IdentifierLabel
        {
            set { lblSensorName.Text = value; }
        }

        public string StatusLabel
        {
            set { lblSensorStatus.Text = value; }
        }

        public ConnectionStates ConnectionState
        {
            get { return _connectionState; }

            set
            {
                // An undefined enum value throws before anything is assigned, so the icon, the
                // text and the stored state all keep their previous values.
                switch (value)
                {
                    case ConnectionStates.Ok:
                        pctSensorStateIcon.Image = Resources.check;
                        StatusLabel = "Connection stable.";
                        break;
                    case ConnectionStates.PossibleLoss:
                        pctSensorStateIcon.Image = Resources.attention;
                        StatusLabel = "Possible connection loss - Timeout 1 / 3";
                        break;
                    case ConnectionStates.PossibleLossStrike1:
                        pctSensorStateIcon.Image = Resources.attention;
                        StatusLabel = "Possible connection loss - Timeout 2 / 3";
                        break;
                    case ConnectionStates.PossibleLossStrike2:
                        pctSensorStateIcon.Image = Resources.attention;
                        StatusLabel = "Possible connection loss - Timeout 3 / 3";
                        break;
                    case ConnectionStates.Lost:
                        pctSensorStateIcon.Image = Resources.close_delete;
                        StatusLabel = "Connection lost.";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("value");
                }

                // The state is stored only after the icon and text are set, so the getter always
                // matches what is shown.
                _connectionState = value;
            }
        }
    }
}
