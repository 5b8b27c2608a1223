/*
 * Represents the signal-quality query, sent as "AT+CSQ" followed by a carriage return for the
 * modem.
 */
namespace OceanView.Model.SatelliteModem.AtCommands
{
    public class CheckSignalQuality : IAtCommand
    {
        public string GetHumanReadableText()
        {
            return "Request Signal Strength call";
        }

        public string GetSendableAscii()
        {
            return "AT+CSQ\r";
        }
    }
}
