/*
 * Modem reply for OK: keeps the raw line and returns a fixed readable text.
 */
namespace OceanView.Model.SatelliteModem.AtCommands
{
    public class OkMessage : IModemReturnMessage
    {
        public string RawDataString { get; set; }

        public OkMessage(string rawDataString)
        {
            RawDataString = rawDataString;
        }

        public string GetReadableText()
        {
            return "Modem returned OK - Command Acknowledged";
        }
    }
}
