/*
 * Shows alert messages in a tile list that a one-second timer rebuilds completely. With the first
 * radio button checked it lists AlertManagement's current alerts in the order returned; with the
 * second it lists the alert log sorted descending through ListViewItemComparer. Each message
 * becomes a list item through a factory keyed by the message's runtime type, filled in the Load
 * handler. The timer stops when the form closes.
 */
using System;
using System.Collections.Generic;
using OceanView.Control;
using System.Windows.Forms;

namespace OceanView.Dialog
{
    public partial class FrmAlertMessageDisplay : FormBase
    {
        private AlertMessageListViewItemFactory _factory;
        private AlertManagement _alertManagement;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so the first tick cannot run before the
        /// Load handler has filled the factory below.
        /// </summary>
        private readonly Timer _listUpdateTimer = new Timer { Interval = 1000 };
        private readonly object _key = new object();

        public FrmAlertMessageDisplay()
        {
            InitializeComponent();
        }

        private void FrmAlertMessageDisplayLoad(object sender, EventArgs e)
        {
            _alertManagement = Context.GetService<AlertManagement>();

            // Sorting takes effect through this comparer; Sorting = None drops it, so the log view
            // sets it again.
            LstAlerts.ListViewItemSorter = new ListViewItemComparer();
            LstAlerts.Sorting = SortOrder.Descending;

            _listUpdateTimer.Tick += ListUpdateTimerOnTick;
            _listUpdateTimer.Start();

            _factory = new AlertMessageListViewItemFactory();
            _factory.Methods.Add(typeof(TooHighAlertMessage), (m => new TooHighAlertListViewItem(m)));
            _factory.Methods.Add(typeof(TooLowAlertMessage), (m => new TooLowAlertListViewItem(m)));
            _factory.Methods.Add(typeof(IsEqualToAlertMessage), (m => new IsEqualAlertListViewItem(m)));
            _factory.Methods.Add(typeof(IsNotEqualToAlertMessage), (m => new IsNotEqualAlertListViewItem(m)));
            _factory.Methods.Add(typeof(IsOkAlertMessage), (m => new ReturnedToNormalAlertListViewItem(m)));
        }

        private void ListUpdateTimerOnTick(object sender, EventArgs eventArgs)
        {
            lock (_key)
            {
                List<AlertMessage> messages = new List<AlertMessage>();

                if (rdoCurrentState.Checked)
                {
                    // SortOrder.None keeps the items in the order GetCurrentAlerts returns.
                    LstAlerts.Sorting = SortOrder.None;
                    messages = _alertManagement.GetCurrentAlerts();
                }
                else if (rdoLog.Checked)
                {
                    LstAlerts.Sorting = SortOrder.Descending;
                    LstAlerts.ListViewItemSorter = new ListViewItemComparer();
                    messages = _alertManagement.GetAlertLog();
                }

                LstAlerts.BeginUpdate();
                LstAlerts.Items.Clear();

                foreach (AlertMessage m in messages)
                {
                    // The factory builds the item type registered for the message's type in the
                    // Load handler.
                    LstAlerts.Items.Add(_factory.Create(m));
                }

                LstAlerts.EndUpdate();
            }
        }

        private void AlertMessageDisplayFormClosing(object sender, FormClosingEventArgs e)
        {
            _listUpdateTimer.Stop();
        }

        private void ClearErrorListToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The view shows the cleared log on the next timer tick.
            _alertManagement.ClearLog();
        }

        /// <summary>
        /// Both radio buttons sit in the same container, so checking either one unchecks this one
        /// and raises this event; one handler thus refreshes at once for both views instead of
        /// waiting for the timer.
        /// </summary>
        private void RdoCurrentStateCheckedChanged(object sender, EventArgs e)
        {
            ListUpdateTimerOnTick(sender, e);
        }

        public void ExternalClose()
        {
            Close();
        }
    }
}
