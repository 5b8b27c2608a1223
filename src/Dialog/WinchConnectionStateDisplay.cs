/*
 * Control that shows a sensor's name next to an icon and a status line describing its connection
 * state. Setting ConnectionState picks the icon and message: possible-loss timeouts count from 1
 * to 3 before the lost state is shown. An unknown state throws, and neither the display nor the
 * stored state changes. The parameterless constructor passes fixed base arguments and leaves
 * SensorID unset and the name label at its designer text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OceanView.Model;
using OceanView.Properties;

namespace OceanView.Dialog
{
    public class WinchConnectionStateDisplay : ConnectionStateDisplay
    {
        /// <summary>
        /// Backing field for ConnectionState, written only after the icon and status text have been
        /// updated for a known state.
        /// </summary>
        private ConnectionStates _connectionState;

        private IContainer components;
        private PictureBox pctSensorStateIcon;
        private Label lblSensorName;
        private Label lblSensorStatus;
        private Label WinchStateLabel;

        public WinchConnectionStateDisplay()
            : base("Winch", "")
        {
            InitializeComponent();
        }

        public WinchConnectionStateDisplay(string id, string sensorDescription): base(id, sensorDescription)
        {
            // Must run before IdentifierLabel is set, because it creates the name label that
            // setter writes to.
            InitializeComponent();
            SensorID = id;
            IdentifierLabel = sensorDescription;
        }

        public string SensorID { get; private set; }

        public string IdentifierLabel
        {
            // Write-only: the name is kept only as the label's text and cannot be read back here.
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
                        // Throwing here skips the assignment below, so the previous state stays
                        // stored and the icon and text are untouched.
                        throw new ArgumentOutOfRangeException("value");
                }
                _connectionState = value;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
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
        /// Docking is applied from the last added control to the first. The icon therefore docks
        /// left first, then the name, the status and the winch state label stack top-down beside
        /// it, as their designer locations at y 0, 20 and 37 show.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSensorName = new System.Windows.Forms.Label();
            this.lblSensorStatus = new System.Windows.Forms.Label();
            this.pctSensorStateIcon = new System.Windows.Forms.PictureBox();
            this.WinchStateLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pctSensorStateIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSensorName
            // 
            this.lblSensorName.AutoSize = true;
            this.lblSensorName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSensorName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSensorName.Location = new System.Drawing.Point(48, 0);
            this.lblSensorName.Margin = new System.Windows.Forms.Padding(0);
            this.lblSensorName.Name = "lblSensorName";
            this.lblSensorName.Padding = new System.Windows.Forms.Padding(2);
            this.lblSensorName.Size = new System.Drawing.Size(102, 20);
            this.lblSensorName.TabIndex = 1;
            this.lblSensorName.Text = "SensorName";
            // 
            // lblSensorStatus
            // 
            this.lblSensorStatus.AutoSize = true;
            this.lblSensorStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSensorStatus.Location = new System.Drawing.Point(48, 20);
            this.lblSensorStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblSensorStatus.Name = "lblSensorStatus";
            this.lblSensorStatus.Padding = new System.Windows.Forms.Padding(2);
            this.lblSensorStatus.Size = new System.Drawing.Size(74, 17);
            this.lblSensorStatus.TabIndex = 2;
            this.lblSensorStatus.Text = "SensorStatus";
            // 
            // pctSensorStateIcon
            // 
            this.pctSensorStateIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.pctSensorStateIcon.Location = new System.Drawing.Point(0, 0);
            this.pctSensorStateIcon.Name = "pctSensorStateIcon";
            this.pctSensorStateIcon.Size = new System.Drawing.Size(48, 54);
            this.pctSensorStateIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctSensorStateIcon.TabIndex = 0;
            this.pctSensorStateIcon.TabStop = false;
            // 
            // WinchStateLabel
            // 
            this.WinchStateLabel.AutoSize = true;
            this.WinchStateLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.WinchStateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WinchStateLabel.Location = new System.Drawing.Point(48, 37);
            this.WinchStateLabel.Margin = new System.Windows.Forms.Padding(0);
            this.WinchStateLabel.Name = "WinchStateLabel";
            this.WinchStateLabel.Padding = new System.Windows.Forms.Padding(2);
            this.WinchStateLabel.Size = new System.Drawing.Size(57, 17);
            this.WinchStateLabel.TabIndex = 3;
            this.WinchStateLabel.Text = "Tadaaaa!";
            // 
            // WinchConnectionStateDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.WinchStateLabel);
            this.Controls.Add(this.lblSensorStatus);
            this.Controls.Add(this.lblSensorName);
            this.Controls.Add(this.pctSensorStateIcon);
            this.Name = "WinchConnectionStateDisplay";
            this.Size = new System.Drawing.Size(48, 54);
            ((System.ComponentModel.ISupportInitialize)(this.pctSensorStateIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
