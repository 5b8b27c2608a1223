/*
 * Represents the plain AT probe, sent as the text "AT" followed by a carriage return.
 */
namespace OceanView.Model.SatelliteModem.AtCommands
{
    public class AttentionCommand : IAtCommand
    {
        public string GetHumanReadableText()
        {
            return "Basic 'AT' call";
        }

        public string GetSendableAscii()
        {
            return "AT\r";
        }
    }
}
