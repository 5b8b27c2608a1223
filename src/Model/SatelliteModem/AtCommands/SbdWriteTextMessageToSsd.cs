/*
 * Builds the AT+SBDWT command that writes a text message into the modem's send buffer.
 */
namespace OceanView.Model.SatelliteModem.AtCommands
{
    public class SbdWriteTextMessageToSsd : IAtCommand
    {
        public string Text120 { get; set; }

        public SbdWriteTextMessageToSsd(string text120)
        {
            Text120 = text120;
        }

        public string GetHumanReadableText()
        {
            return string.Format("SBD - Write Message to send buffer: {0}",Text120);
        }

        public string GetSendableAscii()
        {
            string text120 = Text120;
            // Only the first 120 characters are sent. The human-readable text still shows the full
            // string, and a null text throws NullReferenceException here.
            if (Text120.Length > 120)
            {
                text120 = Text120.Substring(0, 120);
            }
            //AT+SBDWT=This is a test, testing 1 2 3.
            return string.Format("{0}{1}{2}", "AT+SBDWT=", text120, "\r");
        }
    }
}
