/*
 * Builds the outgoing PSDSS write that sets one logical device to a given state, with receiver and
 * sender both 0. For LDN 5 and state 1 the text is "$PSDSS,0,0,W,5,1", followed by the optional
 * checksum and CRLF.
 */
using System.Text;

namespace OceanView.Model.VelvaVio
{
    public class SetDeviceServiceStateTelegram : NmeaTelegram
    {
        private readonly int _state;
        private readonly int _ldn;

        public SetDeviceServiceStateTelegram(int LDN, int state, bool hasChecksum)
        {
            _state = state;
            _ldn = LDN;
            TalkerId = "PS";
            MessageType = "DSS";
            HasChecksum = hasChecksum;
        }

        protected string TalkerId { get; set; }

        /// <summary>
        /// Builds NMEA string
        /// </summary>
        /// <returns>NMEA string</returns>
        public override string GetSendableData()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("$");
            sb.Append(TalkerId);
            sb.Append(MessageType);
            sb.Append(",0,0,W,");
            // The "d" format writes each int as plain decimal digits, with a leading '-' for
            // negative values.
            sb.AppendFormat("{0:d},", _ldn);
            sb.AppendFormat("{0:d}", _state);

            if (HasChecksum)
            {
                char[] chars = sb.ToString().ToCharArray();
                byte checksum = 0;
                for (int c = 1; c < chars.Length; c++)
                {
                    // XOR of every character after '$', written as two uppercase hex digits.
                    checksum ^= (byte)(chars[c]);
                }
                sb.Append(string.Format("*{0:X2}", checksum));
            }

            sb.Append("\r\n");
            return sb.ToString();
        }
    }
}
