/*
 * A dialog to list, add, edit and remove triggered responses; each one pairs an input-pin trigger
 * with a send-telegram response. On load it gets the trigger and workspace services, and if either
 * is missing it posts a notification and closes. Otherwise it reads the file name for triggered
 * responses and takes the manager's list. Every change goes through the manager, then the whole
 * set is saved to that file and the list view is rebuilt. An edit unregisters the old entry and
 * registers the dialog's result in its place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Control.Services;
using OceanView.Model;

namespace OceanView.Dialog
{
    public partial class FrmTriggeredResponsesConfig : FormBase
    {
        private TriggeredResponsesManagement _triggerManager;
        /// <summary>
        /// Fetched once from GetAll at load; UpdateList reads only this reference and never calls
        /// GetAll again.
        /// </summary>
        private List<TriggeredResponse<InPortPin, SendTelegramResponse>> _currentTriggers;
        private string _triggeredResponsesFile;
        private WorkspaceManagement _workspaceManager;

        public FrmTriggeredResponsesConfig()
        {
            InitializeComponent();
        }

        private void FrmTriggeredResponsesConfigLoad(object sender, EventArgs e)
        {
            _triggerManager = Context.GetService<TriggeredResponsesManagement>();
            _workspaceManager = Context.GetService<WorkspaceManagement>();
            NotificationService notificationService = Context.GetService<NotificationService>();
            // Each check posts a notification and closes the form before the file name or the list
            // is read.
            if (_workspaceManager == null)
            {
                SystemNotification notification = new SystemNotification("Workspace Management not available.");
                notificationService.Notify(notification);
                Close();
                return;
            }

            if (_triggerManager == null)
            {
                SystemNotification notification = new SystemNotification("Trigger Management not available.");
                notificationService.Notify(notification);
                Close();
                return;
            }

            // This one file name is used by every save in this dialog.
            _triggeredResponsesFile = _workspaceManager.GetTriggeredResponsesFilename();

            if (_triggerManager != null)
            {
                _currentTriggers = _triggerManager.GetAll();
            }

            UpdateList();
        }

        private void UpdateList()
        {
            // BeginUpdate and EndUpdate hold off repainting while the list is cleared and filled
            // again.
            lstTriggers.BeginUpdate();
            lstTriggers.Items.Clear();
            foreach (var triggeredResponse in _currentTriggers)
            {
                // Each item wraps its triggered response; the edit and remove handlers get it back
                // through Content.
                TriggerListViewItem item = new TriggerListViewItem(triggeredResponse);
                lstTriggers.Items.Add(item);
            }

            lstTriggers.EndUpdate();
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        private void TsbAddTriggeredResponseClick(object sender, EventArgs e)
        {
            FrmEditPinTrigger dlg = new FrmEditPinTrigger(Context);
            // OK with a null Result is ignored: nothing is registered or saved.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                TriggeredResponse<InPortPin, SendTelegramResponse> trigger = dlg.Result;
                if (trigger != null)
                {
                    _triggerManager.RegisterTriggeredResponse(trigger);
                    _workspaceManager.SaveTriggeredResponses(_triggeredResponsesFile);
                    UpdateList();
                }
            }
        }

        private void TsbEditTriggerClick(object sender, EventArgs e)
        {
            if (lstTriggers.SelectedItems.Count == 0)
            {
                return;
            }

            // MultiSelect is off, so index 0 is the only selection. The as-cast gives null for any
            // other item type, and then nothing happens.
            TriggerListViewItem triggerItem = lstTriggers.SelectedItems[0] as TriggerListViewItem;
            if (triggerItem != null)
            {
                FrmEditPinTrigger dlg = new FrmEditPinTrigger(Context, triggerItem.Content);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    TriggeredResponse<InPortPin, SendTelegramResponse> trigger = dlg.Result;
                    if (trigger != null)
                    {
                        // The old entry is unregistered before the new one is registered, so both
                        // never exist together; the save runs after both steps.
                        _triggerManager.UnregisterTrigger(triggerItem.Content);
                        _triggerManager.RegisterTriggeredResponse(trigger);
                        _workspaceManager.SaveTriggeredResponses(_triggeredResponsesFile);
                        UpdateList();
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing; each button is handled by its own Click handler.
        /// </summary>
        private void TstTriggeredResponsesToolsItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void LstTriggersMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lstTriggers.SelectedItems.Count == 0)
            {
                return;
            }

            // Reuses the edit path, passing the mouse arguments as plain EventArgs; the edit
            // handler checks the selection again.
            TsbEditTriggerClick(sender, e);
        }

        private void TsbRemoveTriggerClick(object sender, EventArgs e)
        {
            if (lstTriggers.SelectedItems.Count == 0)
            {
                return;
            }

            // Only Yes removes and saves. No and Cancel leave the manager and the file unchanged,
            // but the list is rebuilt in every case.
            if (MessageBox.Show(
                    "Do you really want to remove this trigger?",
                    "Are you sure?",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                TriggerListViewItem triggerItem = lstTriggers.SelectedItems[0] as TriggerListViewItem;
                _triggerManager.UnregisterTrigger(triggerItem.Content);
                _workspaceManager.SaveTriggeredResponses(_triggeredResponsesFile);
            }

            UpdateList();
        }
    }
}
