namespace OceanView.Model.SatelliteModem.AtCommands
{
    /// <summary>
    /// Reported when the modem sends the command back because echo is on; SetEcho(false) in the
    /// init commands turns this off.
    /// </summary>
    public class EchoMessage : IModemReturnMessage
    {
        public string RawDataString { get; set; }

        /// <summary>
        /// Simple constructor that takes the rawDataString received
        /// </summary>
        public EchoMessage(string rawDataString)
        {
            RawDataString = rawDataString;
        }

        /// <summary>
        /// Returns the message so that the caller can display it
        /// </summary>
        public string GetReadableText()
        {
            return string.Format("Modem echoed command. Consider disabling echo if you don't want to receive any more echoes. RawData: {0}", RawDataString);
        }
    }
}
