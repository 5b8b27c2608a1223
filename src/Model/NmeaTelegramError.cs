namespace OceanView.Model
{
    /// <summary>
    /// Why a telegram is not valid.
    /// </summary>
    public enum NmeaTelegramError
    {
        NoStartSign,
        NoEndingSign,
        InvalidChecksum
    }
}
