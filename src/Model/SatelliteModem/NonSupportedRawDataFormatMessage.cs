/*
 * Wraps a received line that the message factory could not interpret, keeping the raw text for
 * display.
 */
namespace OceanView.Model.SatelliteModem
{
    public class NonSupportedRawDataFormatMessage : IModemReturnMessage
    {
        public string RawData { get; set; }

        public NonSupportedRawDataFormatMessage(string rawData)
        {
            RawData = rawData;
        }

        public string GetReadableText()
        {
            return string.Format("Non supported raw data. Message Factory could not interpret data. RawData: {0}", RawData); 
        }

        
    }
}
