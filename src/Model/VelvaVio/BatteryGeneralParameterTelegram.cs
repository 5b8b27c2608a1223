/*
 * Models the BGP telegram, parsed from raw text by the base class or built from receiver, sender,
 * format, LDN and optional parameters. The field list holds descriptor, receiver, sender,
 * direction, format and LDN, followed by the parameters. RequestString and WriteString each
 * overwrite the direction slot in that shared list before serializing it, and the properties read
 * back from the same slots, with SoC and DoD mapping null to fallback numbers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace OceanView.Model.VelvaVio
{
    public class BatteryGeneralParameterTelegram : VelvaVioTelegram, IHasBatteryManagementSystem
    {
        #region Fields and Constructors
        /// <summary>
        /// Only the parameter constructor sets these; WriteLength freezes the field count at
        /// construction, so later additions are not written.
        /// </summary>
        private readonly int RequestLength;
        private readonly int WriteLength;

        private readonly string TelegramType = "BGP";

        public BatteryGeneralParameterTelegram(string rawData) : base(rawData) { }

        public BatteryGeneralParameterTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, int format = 0, int LDN = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = TelegramType;
            DataFields = new List<object>();
            HasChecksum = hasChecksum;
            DataFields.Add(string.Format("${0}{1}", TalkerID, MessageType));
            DataFields.Add(receiver);
            DataFields.Add(sender);
            DataFields.Add("");
            // Format and LDN take slots 4 and 5, so extra parameters start at slot 6, where SoC
            // and DoD read.
            DataFields.Add(format);
            DataFields.Add(LDN);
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
                // A request sends only descriptor, receiver, sender and "R"; format, LDN and
                // parameters are left out.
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
                DataFields[3] = "W";
                StringBuilder datagrams = new StringBuilder();
                for (int field = 0; field < WriteLength; field++)
                {
                    if (field > 0) datagrams.Append(",");
                    // A null field adds nothing, but its comma is still written and leaves an
                    // empty slot; example with parameters {null, 80}: "$PSBGP,5,2,W,0,0,,80".
                    if (DataFields[field] != null) datagrams.AppendFormat(CultureInfo.InvariantCulture, "{0}", DataFields[field]);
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

        public string Format
        {
            // Returned as text, unlike the int casts elsewhere, so any element type works.
            get { return DataFields[4].ToString(); }
            private set { }
        }

        public string LDN
        {
            get { return DataFields[5].ToString(); }
            private set { }
        }

        public int SoC
        {
            get
            {
                // -1 marks a missing SoC; the null check does not cover a list shorter than seven,
                // which throws ArgumentOutOfRangeException.
                if (DataFields[6] != null)
                    return (int)DataFields[6];
                else
                    return -1;
            }
            private set { }
        }

        public int DoD
        {
            get
            {
                // A null DoD reads as 0, so it cannot be told apart from a real zero.
                if (DataFields[7] != null)
                    return (int)DataFields[7];
                else
                    return 0;
            }
            private set { }
        }

        #endregion Properties
    }
}
