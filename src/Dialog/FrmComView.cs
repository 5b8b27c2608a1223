/*
 * Shows communication traffic as text in a live window. The sensor-layer handler, and the telegram
 * handler when it is subscribed, wrap each event in a ComEntry and add it to a pending list under
 * the _key lock. A 500 ms timer takes that lock, writes every pending entry into the rich text box
 * with a header per origin and direction, then empties the list. The Load handler fetches the
 * services and hooks both the timer and the handler, so nothing is shown before it runs. The close
 * handler stops the timer and detaches the handlers again.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Model;

#endregion

namespace OceanView.Dialog
{
    /// <summary>
    /// Com view.
    /// </summary>
    public class FrmComView : FormBase
    {
        /// <summary>
        /// Entries received but not yet drawn. The event handlers fill it and each timer drain
        /// empties it, always while holding _key.
        /// </summary>
        private readonly List<ComEntry> _telegrams = new List<ComEntry>();
        /// <summary>
        /// The timer is enabled from construction, but its Tick is hooked only in the Load handler,
        /// so no tick does any work before Load.
        /// </summary>
        private readonly Timer _updateTimer = new Timer { Interval = 500, Enabled = true };
        private readonly object _key = new object();

        private SensorManagement _sensorManagement;
        private Ethernet.EthernetClientManagement _ethernetClientManagement;

        /// <summary>
        /// Set by the handlers whenever entries are waiting; a tick does nothing while it is false.
        /// </summary>
        private bool _update;

        /// <summary>
        /// Origin and direction of the last header written. An empty origin never equals a real
        /// entry's origin, so the next entry is forced to start a new header line.
        /// </summary>
        private string _lastOrigin = "";
        private string _lastDirection = "";

        /// <summary>
        /// When a 101st entry arrives before a tick, the oldest is dropped, so at most 100 entries
        /// wait at a time.
        /// </summary>
        private const int MaxEntries = 100;
        /// <summary>
        /// 25600 characters, used both as the box's MaxLength and as the trim limit in each tick.
        /// </summary>
        private const int MaxTextLength = (1024 * 25);

        private List<string> AllTelnetComNamesList = null;

        private System.ComponentModel.IContainer components = null;
        private ListView lstTelegrams;
        private ColumnHeader clhText;
        private RichTextBox rtbComView;

        public FrmComView()
        {
            InitializeComponent();
        }

        #region Eventhandling

        /// <summary>
        /// Detaches the layer-message handler from every Telnet connection named in the list. Any
        /// exception is swallowed, so closing the form carries on.
        /// </summary>
        private void ClearAllTelnetComNamesList()
        {
            try
            {
                if(AllTelnetComNamesList != null && AllTelnetComNamesList.Count > 0)
                {
                    foreach(string telnetcomname in AllTelnetComNamesList)
                    {
                        // ... de-register all TelnetCom giver name in list
                        _ethernetClientManagement.GetTelnetComByName(telnetcomname).LayerMessage -= SensorManagementOnLayerMessage;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Frm com view load.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void FrmComViewLoad(object sender, EventArgs e)
        {
            // Both services must be set here, because the close handler uses them to unsubscribe.
            _sensorManagement = Context.GetService<SensorManagement>();
            _ethernetClientManagement = Context.GetService<Ethernet.EthernetClientManagement>();

            _updateTimer.Tick += UpdateTimerOnTick;

            _sensorManagement.LayerMessage += SensorManagementOnLayerMessage;

            rtbComView.MaxLength = MaxTextLength;

            SetupListView();
        }

        private void SensorManagementOnLayerMessage(object sender, OceanView.Interfaces.ILayerMessageEventDelegateArgs args)
        {
            // Only serial-port events raised by a hardware layer are buffered; all other layer
            // messages are ignored.
            if (sender is OceanView.Model.IHardwareLayer && args is OceanView.Model.NMEAProtocolLayer.SerialPortEvent)
            {
                lock (_key)
                {
                    _telegrams.Add(new ComEntry((OceanView.Model.NMEAProtocolLayer.SerialPortEvent)args));
                    while (_telegrams.Count > MaxEntries)
                    {
                        _telegrams.RemoveAt(0);
                    }

                    _update = true;
                }
            }
        }

        /// <summary>
        /// Buffers NMEA telegrams with the same cap and flag as layer messages.
        /// </summary>
        private void SensorManagementOnSensorManagementTelegramReceived(object sender, NmeaTelegram telegram)
        {
            lock (_key)
            {
                _telegrams.Add(new ComEntry(telegram));
                while (_telegrams.Count > MaxEntries)
                {
                    _telegrams.RemoveAt(0);
                }

                _update = true;
            }
        }

        private void SetupListView()
        {
            lstTelegrams.GridLines = false;
            UpdateColumnWidth();
        }

        private void FrmComViewFormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer is stopped before the handlers are detached, so no tick runs while
            // teardown is in progress.
            _updateTimer.Stop();

            _updateTimer.Tick -= UpdateTimerOnTick;

            _sensorManagement.SensorTelegramReceived -= SensorManagementOnSensorManagementTelegramReceived;
            _sensorManagement.LayerMessage -= SensorManagementOnLayerMessage;

            ClearAllTelnetComNamesList();
        }

        private void UpdateTimerOnTick(object sender, EventArgs eventArgs)
        {
            lock (_key)
            {
                if (_update)
                {
                    // The box is trimmed before new text is appended. For example, 26000
                    // characters gives 400, and the first 400 characters are removed, leaving
                    // 25600.
                    int length = rtbComView.Text.Length - MaxTextLength;
                    if (length > 0)
                    {
                        rtbComView.Text = rtbComView.Text.Remove(0, length);
                    }

                    foreach (var tele in _telegrams)
                    {
                        // A new origin or direction starts a new line with a header, and so does
                        // an entry after one that ended with its line end. A piece without a line
                        // end is continued by the next entry from the same source.
                        if (_lastOrigin != tele.Origin || _lastDirection != tele.Direction)
                        {
                            InsertOriginAndDirectionId(tele);
                        }

                        string msg = tele.Message;

                        if (msg.Contains("\r"))
                        {
                            // The split uses CR, LF and NUL and drops empty pieces. The first
                            // piece continues the current line and each later piece gets its own
                            // header. For example, "A\r\nB\r\n" gives A, then a header, then B;
                            // because it ends with a line end, the origin is then cleared.
                            string[] splitted = msg.Split(new string[] { "\r", "\n" , "\0"}, StringSplitOptions.RemoveEmptyEntries);
                            if (splitted.Length > 0)
                            {
                                rtbComView.AppendText(splitted[0]);

                                for (int i = 1; i < splitted.Length; i++)
                                {
                                    InsertOriginAndDirectionId(tele);
                                    rtbComView.AppendText(splitted[i]);
                                }
                                if (msg.EndsWith("\r") || msg.EndsWith("\n"))
                                {
                                    _lastOrigin = "";
                                }
                            }
                            else
                            {
                                // A message made only of separators still writes an empty header
                                // line.
                                InsertOriginAndDirectionId(tele);
                            }
                        }
                        else
                        {
                            // Text without a carriage return is appended unchanged, including any
                            // bare LF.
                            rtbComView.AppendText(msg);
                        }
                    }

                    if (!Focused)
                    {
                        rtbComView.ScrollToCaret();
                    }

                    // Clearing happens under the same lock as the drawing, so no entry can arrive
                    // between the two steps and be lost.
                    _telegrams.Clear();
                    _update = false;
                }
            }
        }

        /// <summary>
        /// Writes a line break, the origin left-aligned in 6 characters, the direction and a space.
        /// For example, origin "COM1" and direction "RX" give "\r\nCOM1   RX ".
        /// </summary>
        private void InsertOriginAndDirectionId(ComEntry tele)
        {
            _lastOrigin = tele.Origin;
            _lastDirection = tele.Direction;
            rtbComView.AppendText(string.Format("\r\n{0,-6} {1} ", tele.Origin, tele.Direction));
        }

        /// <summary>
        /// Color.Empty keeps the current selection color. The message replaces the selection, and
        /// the caret then moves to the end of the text.
        /// </summary>
        private void AddMessageInternal(RichTextBox box, string message, Color color)
        {
            if (color != Color.Empty)
            {
                box.SelectionColor = color;
            }

            box.SelectedText = message;
            box.SelectionStart = box.Text.Length;
        }

        /// <summary>
        /// Colors every case-insensitive match. The search moves ahead by one character each time,
        /// so overlapping matches are colored too. At the end the caret returns to where it was and
        /// nothing stays selected.
        /// </summary>
        private static void HighlightPhrase(RichTextBox box, string phrase, Color color)
        {
            int keyindex = box.SelectionStart;
            string boxtext = box.Text;
            int index = 0;

            while ((index = boxtext.IndexOf(phrase, index, StringComparison.CurrentCultureIgnoreCase)) >= 0)
            {
                box.SelectionStart = index;
                box.SelectionLength = phrase.Length;
                box.SelectionColor = color;
                index++;
            }

            box.SelectionStart = keyindex;
            box.SelectionLength = 0;
        }

        private void LstTelegramsSizeChanged(object sender, EventArgs e)
        {
            UpdateColumnWidth();
        }

        private void UpdateColumnWidth()
        {
            // The column is set 22 pixels narrower than the list, and this is reapplied on every
            // resize.
            clhText.Width = (lstTelegrams.Width - 22);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmComView));
            this.lstTelegrams = new System.Windows.Forms.ListView();
            this.clhText = new System.Windows.Forms.ColumnHeader();
            this.rtbComView = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // lstTelegrams
            // 
            this.lstTelegrams.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clhText});
            this.lstTelegrams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstTelegrams.GridLines = true;
            this.lstTelegrams.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstTelegrams.Location = new System.Drawing.Point(0, 0);
            this.lstTelegrams.Name = "lstTelegrams";
            this.lstTelegrams.Size = new System.Drawing.Size(784, 162);
            this.lstTelegrams.TabIndex = 0;
            this.lstTelegrams.UseCompatibleStateImageBehavior = false;
            this.lstTelegrams.View = System.Windows.Forms.View.Details;
            this.lstTelegrams.Visible = false;
            this.lstTelegrams.SizeChanged += new System.EventHandler(this.LstTelegramsSizeChanged);
            // 
            // clhText
            // 
            this.clhText.Text = "Comm Data";
            // 
            // rtbComView
            // 
            this.rtbComView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbComView.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbComView.Location = new System.Drawing.Point(0, 0);
            this.rtbComView.Name = "rtbComView";
            this.rtbComView.Size = new System.Drawing.Size(784, 162);
            this.rtbComView.TabIndex = 1;
            this.rtbComView.Text = "";
            // 
            // FrmComView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 162);
            this.Controls.Add(this.rtbComView);
            this.Controls.Add(this.lstTelegrams);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 200);
            this.Name = "FrmComView";
            this.Text = "Communication Viewer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmComViewFormClosed);
            this.Load += new System.EventHandler(this.FrmComViewLoad);
            this.ResumeLayout(false);
        }
    }

    #endregion
}
