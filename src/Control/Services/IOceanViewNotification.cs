namespace OceanView.Control.Services
{
    /// <summary>
    /// A message for the user; the notification display shows the type name before the message.
    /// </summary>
    public interface IOceanViewNotification
    {
        string NotificationTypeName { get; }
        string Message { get; }
    }
}
