/*
 * Models the BAL telegram. It is either parsed from raw text by the base class, or built from
 * receiver, sender and optional parameters into a field list whose first four slots are
 * descriptor, receiver, sender and direction. RequestString writes the direction into that list
 * and serializes the first four slots. The read-only properties index into the same list, so their
 * values depend on this layout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace OceanView.Model.VelvaVio
{
    public class BatteryBalancingStateTelegram : VelvaVioTelegram, IHasBatteryManagementSystem
    {
        #region Fields and Constructors
        /// <summary>
        /// Set only by the parameter constructor; a telegram parsed from raw data keeps zero for
        /// both.
        /// </summary>
        private readonly int RequestLength;
        private readonly int WriteLength;

        private readonly string TelegramType = "BAL";

        public BatteryBalancingStateTelegram(string rawData) : base(rawData) { }

        public BatteryBalancingStateTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = TelegramType;
            DataFields = new List<object>();
            HasChecksum = hasChecksum;
            DataFields.Add(string.Format("${0}{1}", TalkerID, MessageType));
            DataFields.Add(receiver);
            DataFields.Add(sender);
            // Direction placeholder; RequestString overwrites it with "R", which Datadirection
            // then returns.
            DataFields.Add("");
            if (Parameter != null) DataFields.AddRange(Parameter);
            RequestLength = 4;
            WriteLength = DataFields.Count;
        }
        #endregion Fields and Constructors

        #region Properties
        public string RequestString
        {
            get
            {
                // Example: receiver 5 and sender 2 give "$PSBAL,5,2,R", then, when HasChecksum is
                // set, "*" and calcChecksum of that text as uppercase hex of at least two digits,
                // then CRLF.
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
                return null;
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

        public string state
        {
            get { return DataFields[4].ToString(); }
            private set { }
        }

        public int Duration
        {
            // Unboxing cast: succeeds only if the sixth slot holds a boxed int, throws
            // InvalidCastException otherwise, and throws ArgumentOutOfRangeException when the list
            // is shorter.
            get { return (int)DataFields[5]; }
            private set { }
        }
        #endregion Properties
    }
}
