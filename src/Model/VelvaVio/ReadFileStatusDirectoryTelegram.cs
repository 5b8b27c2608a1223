/*
 * Builds the outgoing PSFSD read request: "$PSFSD,destination,source,R", an optional checksum and
 * CRLF. The destination and source strings are kept as given and are only formatted in
 * GetSendableData.
 */
namespace OceanView.Model.VelvaVio
{
    public class ReadFileStatusDirectoryTelegram : VelvaVioTelegram
    {
        private readonly string _source;
        private readonly string _destination;

        public ReadFileStatusDirectoryTelegram(string origin, string destination, string source, bool hasChecksum) : base(origin)
        {
            _source = source;
            HasChecksum = hasChecksum;
            _destination = destination;
            TalkerId = "PS";
            MessageType = "FSD";
        }

        protected string TalkerId { get; set; }

        /// <summary>
        /// Builds NMEA string
        /// </summary>
        /// <returns>NMEA string</returns>
        public override string GetSendableData()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("$");
            sb.Append(TalkerId);
            sb.Append(MessageType);
            sb.AppendFormat(",{0}", _destination);
            sb.AppendFormat(",{0}", _source);
            sb.Append(",R");

            if (HasChecksum)
            {
                char[] chars = sb.ToString().ToCharArray();
                byte checksum = 0;
                // XOR over every character after the leading '$', written as two uppercase hex
                // digits. The CRLF is appended after the checksum and stays out of it.
                for (int c = 1; c < chars.Length; c++)
                {
                    checksum ^= (byte)(chars[c]);
                }
                sb.Append(string.Format("*{0:X2}", checksum));
            }

            sb.Append("\r\n");
            return sb.ToString();
        }
    }
}
