namespace OceanView.Model.SatelliteModem
{
    /// <summary>
    /// A reply of the modem.
    /// </summary>
    public interface IModemReturnMessage
    {
        string GetReadableText();
    }
}
