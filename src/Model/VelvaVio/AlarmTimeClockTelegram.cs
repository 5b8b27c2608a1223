/*
 * Builds and reads ATC telegrams kept as one positional list of fields: descriptor, receiver,
 * sender, data direction, then the variable data. The builder constructor fills the four header
 * fields and at least one data field. RequestString and WriteString overwrite the direction field
 * with R or W, then join the first RequestLength or WriteLength fields with commas, an optional
 * checksum suffix and CR LF. The typed getters read fixed positions of the same list, so they
 * depend on both the field order and the stored object types. Both string getters write into
 * DataFields, so Datadirection reports whichever string was read last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;

namespace OceanView.Model.VelvaVio
{
    public class AlarmTimeClockTelegram : NmeaTelegram
    {
        /// <summary>
        /// Number of leading fields a request carries: the four header fields plus the first data
        /// field.
        /// </summary>
        private readonly int RequestLength;
        /// <summary>
        /// Field count captured at construction, so a write sends every field that existed then.
        /// </summary>
        private readonly int WriteLength;

        public AlarmTimeClockTelegram(String rawData)
            : base(rawData)
        {
            RequestLength = 5;
            // Counts whatever DataFields holds once the base constructor has run.
            WriteLength = DataFields.Count;
        }

        /// <summary>
        /// A null or empty Parameter adds a single 0, so index 4 always exists and a request can
        /// send five fields.
        /// </summary>
        public AlarmTimeClockTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = "ATC";
            DataFields = new List<Object>();

            this.HasChecksum = hasChecksum;

            //PSATC
            DataFields.Add(String.Format("${0}{1}", TalkerID, MessageType));
            // Receiver
            DataFields.Add(receiver);
            // Sender
            DataFields.Add(sender);
            // DataDirection
            DataFields.Add("");

            // Variable Data Fields

            if (Parameter != null && Parameter.Count > 0)
                DataFields.AddRange(Parameter);
            else
                DataFields.Add(0);
            // for R andW....
            RequestLength = 5;
            WriteLength = DataFields.Count;
        }

        public string RequestString
        {
            get
            {
                // Writes R into the shared list before joining, so this getter has a side effect.
                // With the default constructor the result is "$PSATC,0,0,R,0" followed by CR LF.
                DataFields[3] = "R";
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < RequestLength; i++)
                {
                    if (i > 0)
                        sb.Append(",");
                    // InvariantCulture keeps number formatting, such as the decimal point,
                    // independent of the machine's locale.
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0}", DataFields[i]);
                }
                if (HasChecksum)
                    sb.AppendFormat("*{0:X2}", calcChecksum(sb.ToString()));
                sb.Append("\r\n");

                return sb.ToString();
            }
            private set
            {

            }

        }
        public string WriteString
        {
            get
            {
                // Same layout as the request, but over all WriteLength fields and with W in the
                // direction slot.
                DataFields[3] = "W";
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < WriteLength; i++)
                {
                    if (i > 0)
                        sb.Append(",");
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0}", DataFields[i]);
                }
                if (HasChecksum)
                    sb.AppendFormat("*{0:X2}", calcChecksum(sb.ToString()));
                sb.Append("\r\n");

                return sb.ToString();
            }
            private set
            {

            }

        }

        public string Descriptor
        {
            get
            {
                return DataFields[0].ToString();
            }
            private set
            {

            }
        }

        public int Receiver
        {
            get
            {
                // Unboxing cast: it succeeds only when the field holds a boxed int, as the builder
                // constructor stores; any other type throws InvalidCastException.
                return (int)DataFields[1];
            }
            private set
            {

            }
        }

        public int Sender
        {
            get
            {
                return (int)DataFields[2];
            }
            private set
            {
            }
        }

        public string Datadirection
        {
            get
            {
                return DataFields[3].ToString();
            }
            private set
            {

            }
        }

        public DateTime Date
        {
            get
            {
                // Field 4 must read year-month-day and field 5 hour:minute:second, and fewer parts
                // throw IndexOutOfRangeException. A part that fails to parse becomes 0, and a zero
                // year, month or day makes the DateTime constructor throw
                // ArgumentOutOfRangeException. For example, "12:30:05" yields hour 12, minute 30
                // and second 5.
                String[] date = DataFields[4].ToString().Split('-');
                String[] time = DataFields[5].ToString().Split(':');
                int year, month, day, hour, minute, second;
                int.TryParse(date[0], out year);
                int.TryParse(date[1], out month);
                int.TryParse(date[2], out day);
                int.TryParse(time[0], out hour);
                int.TryParse(time[1], out minute);
                int.TryParse(time[2], out second);
                return new DateTime(year, month, day, hour, minute, second);
            }
            private set
            {

            }
        }

        public int mSec
        {
            get
            {
                // The default builder list has only five fields, so reading Date, mSec, Action or
                // Port on it throws ArgumentOutOfRangeException.
                return (int)DataFields[6];
            }
            private set
            {

            }
        }

        public int Action
        {
            get
            {
                return (int)DataFields[7];
            }
            private set
            {

            }
        }

        public int Port
        {
            get
            {
                return (int)DataFields[8];
            }
            private set
            {

            }
        }
        

    }

}
