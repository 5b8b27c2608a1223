/*
 * Parses a +CSQ reply into an integer signal quality.
 */
namespace OceanView.Model.SatelliteModem.AtCommands
{
    public class SignalQualityMessage : IModemReturnMessage
    {
        public int SignalQuality { get; set; }
        public bool IsComplete { get; set; }

        public SignalQualityMessage(string rawDataString)
        {
            // Example: "+CSQ:5\r" splits into "+CSQ" and "5", so SignalQuality is 5. A non-numeric
            // second token throws FormatException.
            var splittedMessageArray = rawDataString.Split(new[] { "\r", ":", " " }, System.StringSplitOptions.RemoveEmptyEntries);
            if (splittedMessageArray.Length < 2)
            {
                IsComplete = false;
                return;
            }
            SignalQuality = int.Parse(splittedMessageArray[1]);
            IsComplete = true;
        }

        public string GetReadableText()
        {
            return string.Format("Signal Quality: {0}", SignalQuality);
        }



    }
}
