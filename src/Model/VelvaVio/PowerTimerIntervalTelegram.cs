/*
 * Pairs a factory for the exact type code PTI with the PTI telegram class it creates from raw
 * text. The telegram builds read and write strings from a positional field list and reads timer
 * settings back from fixed indexes. Date and time sit at 4 and 5; the timing, action, port and
 * interval values at 6 to 11; the channel at 12. Both string getters write R or W into field 3 of
 * that shared list before joining the fields with commas, an optional checksum and CR LF.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;

namespace OceanView.Model.VelvaVio
{
    class PowerTimerIntervalTelegramFactory : ITelegramFactory
    {

        public bool CanCreate(String type)
        {
            // Exact, case-sensitive match; any other code returns false.
            if (type == "PTI")
            {
                return true;
            }

            return false;
        }

        public NmeaTelegram Create(String rawData)
        {
            return new PowerTimerIntervalTelegram(rawData);
        }
    }

    public class PowerTimerIntervalTelegram : VelvaVioTelegram
    {
        private readonly int RequestLength;
        private readonly int WriteLength;

        public PowerTimerIntervalTelegram(String rawData)
            : base(rawData)
        {
        }

        public PowerTimerIntervalTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = "PTI";
            DataFields = new List<Object>();

            this.HasChecksum = hasChecksum;

            //PSPTI
            DataFields.Add(String.Format("${0}{1}", TalkerID, MessageType));
            // Receiver
            DataFields.Add(receiver);
            // Sender
            DataFields.Add(sender);
            // DataDirection
            DataFields.Add("");

            // Variable Data Fields

            if (Parameter != null)
                DataFields.AddRange(Parameter);
            else
                DataFields.Add(0);
        
           // for R andW....
           RequestLength = 5;
            // Only a null Parameter gets the default 0; an empty list adds nothing and leaves four
            // fields.
            WriteLength = DataFields.Count;
        }

        public string RequestString
        {
            get
            {
                // Default builder output: "$PSPTI,0,0,R,0" plus CR LF.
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
                // Sends every field that existed at construction, with W as direction; for
                // defaults this is "$PSPTI,0,0,W,0".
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
                // Expects year-month-day in field 4 and hour:minute:second in field 5. A piece
                // that fails to parse becomes 0, so DateTime throws ArgumentOutOfRangeException
                // for a zero year, month or day. Missing pieces throw IndexOutOfRangeException.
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
                // The unboxing cast succeeds only for a boxed int and otherwise throws
                // InvalidCastException. The same holds for fields 7 to 11.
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
                // Works for any stored type, but it needs at least 13 fields, which the default
                // builder list of five does not have.
                return DataFields[12].ToString();
            }
            private set
            {

            }
        }



    }

}
