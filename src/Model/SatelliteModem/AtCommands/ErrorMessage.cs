/*
 * Modem reply for ERROR: keeps the raw line and returns a fixed readable text.
 */
namespace OceanView.Model.SatelliteModem.AtCommands
{
    public class ErrorMessage : IModemReturnMessage
    {
        public string RawDataString { get; set; }

        public ErrorMessage(string rawDataString)
        {
            RawDataString = rawDataString;
        }

        public string GetReadableText()
        {
            return "Modem returned ERROR - Command not acknowledged";
        }
    }
}
