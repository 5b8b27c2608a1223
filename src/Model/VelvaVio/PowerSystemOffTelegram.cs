/*
 * Models the PSO telegram, parsed from raw text by the base class or built from receiver, sender
 * and optional parameters. Unlike the other builders here, its request includes one field beyond
 * the direction, taken from the first parameter or a default 0. RequestString and WriteString
 * overwrite the direction slot in the shared list before serializing it. The properties read date,
 * time, delay and port from later slots of that list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace OceanView.Model.VelvaVio
{
    public class PowerSystemOffTelegram : VelvaVioTelegram
    {
        #region Fields and Constructors
        private readonly int RequestLength;
        /// <summary>
        /// Assigned only in the parameter constructor; zero on a parsed telegram.
        /// </summary>
        private readonly int WriteLength;

        public PowerSystemOffTelegram(string rawData) : base(rawData) { }

        public PowerSystemOffTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = "PSO";
            DataFields = new List<object>();
            HasChecksum = hasChecksum;
            DataFields.Add(string.Format("${0}{1}", TalkerID, MessageType));
            DataFields.Add(receiver);
            DataFields.Add(sender);
            DataFields.Add("");
            // Without parameters, a single 0 fills slot 4, which RequestString sends as its fifth
            // field.
            if (Parameter != null) DataFields.AddRange(Parameter);
            else DataFields.Add(0);
            RequestLength = 5;
            WriteLength = DataFields.Count;
        }
        #endregion Fields and Constructors

        #region Properties
        public string RequestString
        {
            get
            {
                // Example without parameters, receiver 5 and sender 2: "$PSPSO,5,2,R,0", plus the
                // optional checksum and CRLF.
                DataFields[3] = "R";
                StringBuilder datagrams = new StringBuilder();
                for (int field = 0; field < RequestLength; field++)
                {
                    if (field > 0) datagrams.Append(",");
                    datagrams.AppendFormat(CultureInfo.InvariantCulture, "{0}", DataFields[field]);
                }
                if (HasChecksum)
                {
                    datagrams.AppendFormat("*{0:X2}", calcChecksum(datagrams.ToString()));
                }
                datagrams.Append("\r\n");
                return datagrams.ToString();
            }
            private set { }
        }

        public string WriteString
        {
            get
            {
                // The same example as a write gives "$PSPSO,5,2,W,0"; every field present at
                // construction is sent, since WriteLength was counted then.
                DataFields[3] = "W";
                StringBuilder datagrams = new StringBuilder();
                for (int field = 0; field < WriteLength; field++)
                {
                    if (field > 0) datagrams.Append(",");
                    datagrams.AppendFormat(CultureInfo.InvariantCulture, "{0}", DataFields[field]);
                }
                if (HasChecksum)
                {
                    datagrams.AppendFormat("*{0:X2}", calcChecksum(datagrams.ToString()));
                }
                datagrams.Append("\r\n");
                return datagrams.ToString();
            }
            private set { }
        }

        public string Descriptor
        {
            get { return DataFields[0].ToString(); }
            private set { }
        }

        public int Receiver
        {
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

        public DateTime Date
        {
            get
            {
                // Slot 4 is split on '-' into year, month and day, and slot 5 on ':' into hour,
                // minute and second; unparsable parts become 0 and missing ones throw
                // IndexOutOfRangeException.
                string[] dateSplits = DataFields[4].ToString().Split('-');
                string[] timeSplits = DataFields[5].ToString().Split(':');
                Int32.TryParse(dateSplits[0], out int year);
                Int32.TryParse(dateSplits[1], out int month);
                Int32.TryParse(dateSplits[2], out int day);
                Int32.TryParse(timeSplits[0], out int hour);
                Int32.TryParse(timeSplits[1], out int minute);
                Int32.TryParse(timeSplits[2], out int second);
                // A zero month or day, or any out-of-range part, makes DateTime throw
                // ArgumentOutOfRangeException.
                return new DateTime(year, month, day, hour, minute, second);
            }
            private set { }
        }

        public int Delay
        {
            // Delay and Port unbox slots 6 and 7, so each must hold a boxed int or the read
            // throws.
            get { return (int)DataFields[6]; }
            private set { }
        }

        public int Port
        {
            get { return (int)DataFields[7]; }
            private set { }
        }
        #endregion Properties
    }
}
