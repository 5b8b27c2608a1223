namespace OceanView.Model
{
    /// <summary>
    /// Creates the telegram class for one or more message types.
    /// </summary>
    public interface ITelegramFactory
    {
        bool CanCreate(string type);
        NmeaTelegram Create(string rawData);
    }
}
