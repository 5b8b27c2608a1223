/*
 * Holds one communication log line: its origin, its text and a direction arrow. It is built either
 * from a serial port event or from an NMEA telegram.
 */
using OceanView.Model;
using OceanView.Model.Helpers;
using static OceanView.Model.NMEAProtocolLayer;

namespace OceanView.Dialog
{
    internal class ComEntry
    {
        private const string InboundString = "<-";
        private const string OutboundString = "->";

        public ComEntry(SerialPortEvent args)
        {
            Origin = args.PortName;
            Message = StringUtils.ByteArrayToString(args.Data);
            Direction = args.Inbound ? InboundString : OutboundString;
        }

        public ComEntry(NmeaTelegram telegram)
        {
            // Telegrams are always marked inbound, and the talker ID stands where a port name
            // would be.
            Origin = telegram.TalkerID;
            Message = telegram.RawData;
            Direction = InboundString;
        }

        public string Origin { get; private set; }

        public string Message { get; private set; }

        public string Direction { get; private set; }
    }
}
