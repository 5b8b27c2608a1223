/*
 * Builds UDI read and write telegrams and reads a timed interval setting from UDI telegrams stored
 * as a positional field list. The header occupies fields 0 to 3 and the date and time fields 4 and
 * 5. The timing, action, port, active interval and channel values occupy fields 6 to 12.
 * RequestString and WriteString both overwrite field 3 with R or W before joining fields with
 * commas, an optional checksum and CR LF. The direction reported afterwards therefore depends on
 * which of the two was read last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;

namespace OceanView.Model.VelvaVio
{
    public class MicroDITelegram : NmeaTelegram
    {
        /// <summary>
        /// Five fields: the header plus the first data field.
        /// </summary>
        private readonly int RequestLength;
        private readonly int WriteLength;

        public MicroDITelegram(String rawData)
            : base(rawData)
        {
            RequestLength = 5;
            // Counts whatever DataFields holds after the base constructor, so a telegram made from
            // raw data is written with all of its fields.
            WriteLength = DataFields.Count;
        }

        /// <summary>
        /// A null or empty Parameter adds a single 0, so a request always has its fifth field.
        /// </summary>
        public MicroDITelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = "UDI";
            DataFields = new List<Object>();

            this.HasChecksum = hasChecksum;

            //PSUDI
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
                // With defaults the request is "$PSUDI,0,0,R,0" plus CR LF.
                DataFields[3] = "R";
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < RequestLength; i++)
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
        public string WriteString
        {
            get
            {
                // A Parameter list of n items gives 4 + n fields here; with three items, the write
                // has seven fields.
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
                // Both parts need three pieces, split by - and by :, and fewer pieces throw
                // IndexOutOfRangeException. A piece that fails to parse becomes 0, and a zero
                // month or day then makes DateTime throw ArgumentOutOfRangeException.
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

        public int OnTime
        {
            get
            {
                // Fields 6 to 11 must hold boxed ints; a string or any other numeric type throws
                // InvalidCastException.
                return (int)DataFields[6];
            }
            private set
            {

            }
        }

        public int totalIntervalTime
        {
            get
            {
                return (int)DataFields[7];
            }
            private set
            {

            }
        }

        public int NumberOfIntervals
        {
            get
            {
                return (int)DataFields[8];
            }
            private set
            {

            }
        }

        public int FinishAction
        {
            get
            {
                return (int)DataFields[9];
            }
            private set
            {

            }
        }

        public int Port
        {
            get
            {
                return (int)DataFields[10];
            }
            private set
            {

            }
        }

        public int ActiveIntervals
        {
            get
            {
                return (int)DataFields[11];
            }
            private set
            {

            }
        }

        public string Channel
        {
            get
            {
                // ToString accepts any stored type. Channel throws NullReferenceException only
                // when field 12 is null, and ArgumentOutOfRangeException when the list has fewer
                // than 13 fields.
                return DataFields[12].ToString();
            }
            private set
            {

            }
        }

    }

}
