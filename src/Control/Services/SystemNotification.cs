namespace OceanView.Control.Services
{
    /// <summary>
    /// A notification raised by the program itself, e.g. a missing service or port.
    /// </summary>
    public class SystemNotification : IOceanViewNotification
    {
        public SystemNotification(string message)
        {
            Message = message;
        }

        public string NotificationTypeName
        {
            get { return "System:"; }
        }

        public string Message { get; private set; }
    }
}
