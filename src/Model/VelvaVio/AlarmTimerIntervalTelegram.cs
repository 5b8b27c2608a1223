/*
 * Builds and reads PSATI telegrams over the field list held in the base NmeaTelegram. The building
 * constructor lays out the fields in this order: header, receiver, sender, a direction placeholder
 * and then the parameters. It also fixes how many of those fields each outgoing string uses.
 * RequestString and WriteString both overwrite the direction field before formatting, so whichever
 * was read last decides what Datadirection returns. The typed getters read fixed positions of the
 * same list.
 */
using System;
using System.Collections.Generic;

namespace OceanView.Model.VelvaVio
{
    public class AlarmTimerIntervalTelegram : NmeaTelegram
    {
        /// <summary>
        /// Number of leading fields a read request sends: header, receiver, sender, direction and
        /// the first parameter. Only the building constructor sets these two lengths; the parsing
        /// constructor leaves both at zero.
        /// </summary>
        private readonly int RequestLength;
        private readonly int WriteLength;

        public AlarmTimerIntervalTelegram(string rawData) : base(rawData)
        {
        }

        public AlarmTimerIntervalTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = "ATI";
            DataFields = new List<object>();
            HasChecksum = hasChecksum;

            DataFields.Add($"${TalkerID}{MessageType}");
            DataFields.Add(receiver);
            DataFields.Add(sender);
            DataFields.Add("");
            // A null list gives the single parameter 0. Otherwise the given values follow in order
            // and are read back as Seconds, milliSeconds, Action and Port.
            if (Parameter != null) DataFields.AddRange(Parameter);
            else DataFields.Add(0);

            RequestLength = 5;
            // WriteLength counts every field present at this point, so a write sends all
            // parameters; with receiver 3, sender 1 and no parameters it gives "$PSATI,3,1,W,0".
            WriteLength = DataFields.Count;
        }

        public string RequestString
        {
            get
            {
                // Sets the direction in the shared list before formatting. With receiver 3, sender
                // 1 and no parameters the result is "$PSATI,3,1,R,0" followed by CRLF.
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
                    // Each value is turned to text with its own ToString, so a null parameter
                    // throws NullReferenceException here.
                    sb.AppendFormat("{0}", DataFields[i].ToString());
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

        public int Receiver
        {
            // The getters unbox, so the field must hold a boxed int or they throw
            // InvalidCastException. A position past the end of the list throws
            // ArgumentOutOfRangeException.
            get { return (int)DataFields[1]; }
            private set { }
        }

        public int Sender
        {
            get { return (int)DataFields[2]; }
            private set { }
        }

        public string Datadirection
        {
            get { return DataFields[3].ToString(); }
            private set { }
        }

        public int Seconds
        {
            get { return (int)DataFields[4]; }
            private set { }
        }

        public int milliSeconds
        {
            get { return ((int)DataFields[5]); }
            private set { }
        }

        public int Action
        {
            get { return (int)DataFields[6]; }
            private set { }
        }

        public int Port
        {
            get { return ((int)DataFields[7]); }
            private set { }
        }
    }
}
