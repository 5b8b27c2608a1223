/*
 * A window that lists every notification held by the NotificationService as text, with a blank
 * line between entries. On load it gets the service, subscribes to NotificationReceived and draws
 * the list once. Each received notification redraws the whole list, and closing the window
 * unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using OceanView.Control.Services;

namespace OceanView.Dialog
{
    public partial class FrmNotificationDisplay : FormBase
    {
        private NotificationService _notificationService;
        /// <summary>
        /// Shared by all instances: raised in each constructor and lowered when a window closes.
        /// </summary>
        private static int _instanceCounter = 0;
        private readonly object _key = new object();


        public FrmNotificationDisplay()
        {
            InitializeComponent();
            _instanceCounter++;
        }

        private void NotificationServiceOnNotificationReceived(object sender, IOceanViewNotification notification)
        {
            UpdateNotifications();
        }

        private void UpdateNotifications()
        {
            // Notifications can arrive on another thread; Invoke re-runs this method on the UI
            // thread and waits for it to finish.
            if (InvokeRequired)
            {
                Invoke(new Action(UpdateNotifications));
                return;
            }

            // The lock is held while the service's list is read and the text box is rewritten.
            lock (_key)
            {
                List<IOceanViewNotification> notifications = _notificationService.Notifications;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < notifications.Count; i++)
                {
                    IOceanViewNotification notification = notifications[i];
                    // Each entry is the type name, a space, the message and two CRLFs, so entries
                    // such as "Error Disk full" are separated by an empty line.
                    sb.AppendFormat("{0} {1}\r\n\r\n", notification.NotificationTypeName, notification.Message);
                }

                rtbNotifications.Text = sb.ToString();
            }
        }

        private void FrmNotificationDisplayLoad(object sender, EventArgs e)
        {
            _notificationService = Context.GetService<NotificationService>();
            _notificationService.NotificationReceived += NotificationServiceOnNotificationReceived;
            UpdateNotifications();
            
        }

        private void FrmNotificationDisplayFormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribing here keeps the service from calling into a closed window.
            _notificationService.NotificationReceived -= NotificationServiceOnNotificationReceived;
            _instanceCounter--;
        }
    }
}
