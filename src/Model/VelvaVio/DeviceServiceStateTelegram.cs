/*
 * Handles PSDSS device service state telegrams in both directions. DeviceServiceStateTelegram
 * either parses a received line or builds an outgoing one. When parsing, it exposes the logical
 * device number, state and last change time from fixed positions. When building, it takes
 * receiver, sender and parameters and formats them as a read or write string.
 * ReadDeviceServiceStateTelegram builds only the read request for one logical device and computes
 * its checksum inline. RequestString and WriteString both rewrite the shared direction field, so
 * the last one read decides what Direction reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OceanView.Model.VelvaVio
{
    public class DeviceServiceStateTelegram : VelvaVioTelegram
    {
        /// <summary>
        /// The request sends the first five fields; the write sends however many fields the
        /// building constructor produced. The parsing constructor leaves both lengths at zero.
        /// </summary>
        private readonly int RequestLength;
        private readonly int WriteLength;

        public DeviceServiceStateTelegram(string rawdata) : base(rawdata)
        {
            if (DataFields.Count > 4)
            {
                // The identifier is the bare type, so all DSS telegrams from one sensor share it
                // and lookups tell values apart only by field index.
                DataIdentifier = $"{MessageType}";
            }
        }

        public DeviceServiceStateTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = "DSS";
            DataFields = new List<object>();
            HasChecksum = hasChecksum;

            DataFields.Add($"${TalkerID}{MessageType}");
            DataFields.Add(receiver);
            DataFields.Add(sender);
            DataFields.Add("");
            // A null or an empty list both fall back to the single parameter 55. That way the list
            // always has at least five entries, and the request's fifth index exists.
            if (Parameter != null && Parameter.Count > 0) DataFields.AddRange(Parameter);
            else DataFields.Add(55);

            RequestLength = 5;
            WriteLength = DataFields.Count;
        }

        public string RequestString
        {
            get
            {
                // With receiver 2, sender 1 and the default parameter the request reads
                // "$PSDSS,2,1,R,55" followed by CRLF.
                DataFields[3] = "R";
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < RequestLength; i++)
                {
                    if (i > 0) sb.Append(",");
                    sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0}", DataFields[i]);
                }

                if (HasChecksum)
                {
                    sb.AppendFormat("*{0:X2}", NmeaTelegram.calcChecksum(sb.ToString()));
                }
                sb.Append("\r\n");
                return sb.ToString();
            }
            private set { }
        }

        public string WriteString
        {
            get
            {
                DataFields[3] = "W";

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < WriteLength; i++)
                {
                    if (i > 0) sb.Append(",");
                    // Invariant culture keeps number formatting independent of the machine's
                    // regional settings.
                    sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0}", DataFields[i]);
                }

                if (HasChecksum)
                {
                    sb.AppendFormat("*{0:X2}", NmeaTelegram.calcChecksum(sb.ToString()));
                }
                sb.Append("\r\n");
                return sb.ToString();
            }
            private set { }
        }

        public string DataIdentifier
        {
            get;
            protected set;
        }

        public override object GetValue(ValueIdentifier identifier)
        {
            if(Origin.ID == identifier.SensorID && DataIdentifier == identifier.DataIdentifier && DataFields.Count - 1 >= identifier.FieldIndex)
            {
                return DataFields[identifier.FieldIndex];
            }
            return null;
        }

        public override bool HasValue(ValueIdentifier identifier)
        {
            if (Origin.ID == identifier.SensorID && DataIdentifier == identifier.DataIdentifier && DataFields.Count > identifier.FieldIndex)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sensor Identification
        /// </summary>
        public string SensorId { get; set; }

        public int Receiver
        {
            get { return (int)DataFields[1]; }
            set { DataFields[1] = value; }
        }

        public int Sender
        {
            get { return (int)DataFields[2]; }
            set { DataFields[2] = value; }
        }

        public char Direction
        {
            // The field holds the text "R" or "W" (from the line or the request builders); an
            // empty or missing direction gives '\0'.
            get { return Convert.ToString(DataFields[3]).FirstOrDefault(); }
        }

        public int LDN
        {
            // LDN and State unbox, so each field must hold a boxed int or the read throws
            // InvalidCastException.
            get { return (int)DataFields[4]; }
        }

        public int State
        {
            get { return ((int)DataFields[5]); }
        }

        public DateTime LastChange
        {
            get
            {
                // Both fields must hold strings. The date is split on '-' into year, month and
                // day, and the time on ':' into hour, minute and second.
                string Datestr = (string)DataFields[6];
                string Timestr = (string)DataFields[7];
                string[] TimestrArr = Timestr.Split(':');
                // A part that does not parse becomes 0, which the DateTime constructor rejects for
                // year, month or day with ArgumentOutOfRangeException. A date or time with fewer
                // than three parts throws IndexOutOfRangeException.
                int hour; Int32.TryParse(TimestrArr[0], out hour);
                int min; Int32.TryParse(TimestrArr[1], out min);
                int sec; Int32.TryParse(TimestrArr[2], out sec);

                string[] DatestrArr = Datestr.Split('-');
                int year, month, day;
                Int32.TryParse(DatestrArr[0], out year);
                Int32.TryParse(DatestrArr[1], out month);
                Int32.TryParse(DatestrArr[2], out day);

                return new DateTime(year, month, day, hour, min, sec);
            }
        }


        [Obsolete("Use DataIdentifier instead")]
        public int DatasetIndex
        {
            get
            {
                int i;
                // Takes the third character of "DSS", which is not a digit, so TryParse fails and
                // this returns 0.
                Int32.TryParse(MessageType.Substring(2, 1), out i);
                return i;
            }
        }

        public override bool HasValue(Data.ValueDescriptor descriptor)
        {
            if (descriptor.Origin.ID == Origin.ID && DataIdentifier == descriptor.DataIdentifier && DataFields.Count > descriptor.ValueIndex)
            {
                return true;
            }
            return false;
        }
    }

    public class ReadDeviceServiceStateTelegram : VelvaVioTelegram
    {
        /// <summary>
        /// Kept as text and written in the order destination, source, R, LDN, so destination takes
        /// the receiver position.
        /// </summary>
        private readonly string _source;
        private readonly string _destination;
        private readonly string _ldn;

        public ReadDeviceServiceStateTelegram(string origin, string destination, string source, string LDN, bool hasChecksum) : base(origin)
        {
            TalkerId = "PS";
            MessageType = "DSS";
            _source = source;
            _destination = destination;
            _ldn = LDN;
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
            sb.AppendFormat(",{0}", _destination);
            sb.AppendFormat(",{0}", _source);
            sb.Append(",R");
            sb.AppendFormat(",{0}", _ldn);

            if (HasChecksum)
            {
                char[] chars = sb.ToString().ToCharArray();
                byte checksum = 0;
                for (int c = 1; c < chars.Length; c++)
                {
                    // XOR of every character after the leading '$', cast to byte and written as
                    // two uppercase hex digits after '*'. The trailing CRLF is appended
                    // afterwards, so it is not part of the sum.
                    checksum ^= (byte)(chars[c]);
                }
                sb.Append(string.Format("*{0:X2}", checksum));
            }



            sb.Append("\r\n");
            return sb.ToString();
        }
    }
}
