namespace OceanView.Model.SatelliteModem
{
    /// <summary>
    /// A command sent to the modem.
    /// </summary>
    public interface IAtCommand
    {
        string GetHumanReadableText();
        string GetSendableAscii();
    }
}
