/*
 * Builds one NMEA-style sentence that sets a device's real-time clock from the given DateTime. The
 * fields are the talker and type, two zero fields, a W field, the date, the time and the
 * milliseconds. A checksum is added when it is enabled, and the sentence ends with CRLF.
 */
using System;
using System.Text;

namespace OceanView.Model.VelvaVio
{
    public class SetRealTimeClockTelegram : NmeaTelegram
    {
        private readonly DateTime _value;
        public SetRealTimeClockTelegram(DateTime value, bool hasChecksum)
        {
            _value = value;
            TalkerId = "PS";
            MessageType = "RTC";
            HasChecksum = hasChecksum;
        }

        protected string TalkerId { get; set; }

        public override string GetSendableData()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("$");
            sb.Append(TalkerId);
            sb.Append(MessageType);
            sb.Append(",");
            sb.Append("0" + "," + "0" + ",");
            sb.Append("W" + ",");
            sb.AppendFormat("{0:yyyy-MM-dd}", _value);
            sb.Append(",");
            sb.AppendFormat("{0:HH:mm:ss}", _value);
            sb.Append(",");
            // The "d" format on an int gives plain digits with no padding, so 5 ms is written as
            // "5", not "005".
            sb.AppendFormat("{0:d}", _value.Millisecond);

            if (HasChecksum == true)
            {
                // calcChecksum receives everything built so far, starting with the $. Its result
                // is written as * followed by two uppercase hex digits.
                sb.Append(string.Format("*{0:X2}", calcChecksum(sb.ToString())));
            }

            sb.Append("\r\n");
            return sb.ToString();
        }
    }
}
