using System.Collections.Generic;

namespace OceanView.Control.Services
{
    /// <summary>
    /// Keeps every notification of this run, in the order received, and tells listeners of each
    /// new one. NotificationReceived is raised on the thread that calls Notify.
    /// </summary>
    public class NotificationService
    {
        public delegate void NotificationReceivedDelegate(object sender, IOceanViewNotification notification);

        public event NotificationReceivedDelegate NotificationReceived;

        public NotificationService()
        {
            Notifications = new List<IOceanViewNotification>();
        }

        public List<IOceanViewNotification> Notifications { get; private set; }

        public void Notify(IOceanViewNotification notification)
        {
            Notifications.Add(notification);
            var handler = NotificationReceived;
            if (handler != null) handler(this, notification);
        }
    }
}
