/*
 * Turns one raw modem line into a return message object, chosen by its prefix: echo, OK, ERROR,
 * SBDI report or signal quality. Any other line becomes NonSupportedRawDataFormatMessage. A null
 * line throws NullReferenceException.
 */
namespace OceanView.Model.SatelliteModem.AtCommands
{
    public class SerialModemBaseMessageFactory
    {
        public IModemReturnMessage Produce(string rawDataString)
        {
            if (rawDataString.StartsWith("AT"))
            {
                return new EchoMessage(rawDataString);
            }
            if (rawDataString.StartsWith("OK"))
            {
                return new OkMessage(rawDataString);
            }
            if (rawDataString.StartsWith("ERROR"))
            {
                return new ErrorMessage(rawDataString);
            }
            // An SBDI or CSQ line that parses as incomplete does not return here. It falls through
            // the remaining checks and ends up as NonSupportedRawDataFormatMessage. Parse errors
            // inside the constructors still propagate.
            if (rawDataString.StartsWith("+SBDI:"))
            {
                var sbdiReportMessage = new SbdiReportMessage(rawDataString);
                if (sbdiReportMessage.MessageIsComplete)
                {
                    return sbdiReportMessage;
                }
            }
            if (rawDataString.StartsWith("+CSQ:"))
            {
                var signalQualityMessage = new SignalQualityMessage(rawDataString);
                if ((signalQualityMessage.IsComplete))
                {
                    return signalQualityMessage;
                }
            }
            return new NonSupportedRawDataFormatMessage(rawDataString);
        }
    }
}
