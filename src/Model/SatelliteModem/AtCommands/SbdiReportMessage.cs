/*
 * Parses a +SBDI reply into its six numeric fields. MessageIsComplete records whether exactly that
 * many were present. When the reply is incomplete every number stays 0 and both statuses keep
 * their default values.
 */
namespace OceanView.Model.SatelliteModem.AtCommands
{
    public class SbdiReportMessage : IModemReturnMessage
    {
        public string RawDataString { get; private set; }

        public MoStatus MoStatus { get; private set; }
        public int MoMessageSequenceNumber { get; private set; }

        public MtStatus MtStatus { get; private set; }
        public int MtMessageSequenceNumber { get; private set; }

        public int MtLength { get; private set; }
        public int MtQueued { get; private set; }

        public bool MessageIsComplete { get; private set; }

        public SbdiReportMessage(string rawDataString)
        {
            RawDataString = rawDataString;

            // Example: "+SBDI: 1, 2, 0, 0, 0, 0\r\n" splits into "+SBDI" and six number tokens,
            // giving 7 parts. The leading spaces are left on the tokens but int.Parse accepts
            // them.
            var splittedMessage = rawDataString.Split(new[] { "\r", "\n", ":", "," }, System.StringSplitOptions.RemoveEmptyEntries);
            if (splittedMessage.Length == 7)
            {
                // A non-numeric token throws FormatException. Any integer is cast to the status
                // enums, even one the enum does not define.
                MoStatus = (MoStatus)int.Parse(splittedMessage[1]);
                MoMessageSequenceNumber = int.Parse(splittedMessage[2]);
                MtStatus = (MtStatus)int.Parse(splittedMessage[3]);
                MtMessageSequenceNumber = int.Parse(splittedMessage[4]);
                MtLength = int.Parse(splittedMessage[5]);
                MtQueued = int.Parse(splittedMessage[6]);

                MessageIsComplete = true;
            }
            else
            {
                MessageIsComplete = false;
            }
        }

        public string GetReadableText()
        {
            var stringBuilder = new System.Text.StringBuilder();
            stringBuilder.AppendLine("Sbdi Report Message");
            // Statuses are printed as their integer values, not as enum names.
            stringBuilder.AppendFormat("Mobile Originated(MO) Status: {0}\r\n", (int) MoStatus);
            stringBuilder.AppendFormat("MO Message Sequence Number: {0}\r\n", MoMessageSequenceNumber);
            stringBuilder.AppendFormat("Mobile Terminated(MT) Status: {0}\r\n", (int) MtStatus);
            stringBuilder.AppendFormat("MT Message Sequence Number: {0}\r\n", MtMessageSequenceNumber);
            stringBuilder.AppendFormat("MT Length: {0}\r\n", MtLength);
            stringBuilder.AppendFormat("MT Queued: {0}\r\n", MtQueued);

            return stringBuilder.ToString();
        }
    }
}
