using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace OceanView.Model.VelvaVio
{
    public class BatteryParameterConfigurationTelegram : VelvaVioTelegram, IHasBatteryManagementSystem
    {
        #region Fields and Constructors

        /// <summary>
        /// Static, so shared by every instance: any parsed BPC with at least 16 fields sets it
        /// true, enough for nTemp's slot 15, and nothing here sets it back to false.
        /// </summary>
        public static bool BatteryConfigurationOK;

        private readonly int RequestLength;
        private readonly int WriteLength;

        private readonly string TelegramType = "BPC";

        /// <summary>
        /// The count is checked after the base constructor has filled DataFields; a shorter
        /// telegram leaves the flag unchanged.
        /// </summary>
        public BatteryParameterConfigurationTelegram(string rawData) : base(rawData) { if (DataFields.Count >= 16) BatteryConfigurationOK = true; }

        public BatteryParameterConfigurationTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = TelegramType;
            DataFields = new List<object>();
            HasChecksum = hasChecksum;
            DataFields.Add(string.Format("${0}{1}", TalkerID, MessageType));
            DataFields.Add(receiver);
            DataFields.Add(sender);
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
                // With receiver 5 and sender 2 this gives "$PSBPC,5,2,R" plus the optional
                // checksum and CRLF; parameters never appear in a request.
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
                // Overwrites the direction, so Datadirection reads "W" afterwards until
                // RequestString sets "R" again.
                DataFields[3] = "W";
                StringBuilder datagrams = new StringBuilder();
                for (int field = 0; field < WriteLength; field++)
                {
                    if (field > 0) datagrams.Append(",");
                    // Parameters are formatted with the invariant culture, so a double such as 2.5
                    // is written with a point whatever the machine's locale.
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

        /// <summary>
        /// Slots 4 and 5 are read as int here, while BatteryGeneralParameterTelegram returns them
        /// as strings.
        /// </summary>
        public int Format
        {
            get { return (int)DataFields[4]; }
            private set { }
        }

        public int LDN
        {
            get { return (int)DataFields[5]; }
            private set { }
        }

        public double NormCapacity
        {
            get { return Convert.ToDouble(DataFields[6]); }
            private set { }
        }

        public double MaxDischargeCurrent
        {
            get { return Convert.ToDouble(DataFields[7]); }
            private set { }
        }

        public double MaxChargeCurrent
        {
            get { return Convert.ToDouble(DataFields[8]); }
            private set { }
        }

        public double upperLimitCellvoltage
        {
            get { return Convert.ToDouble(DataFields[9]); }
            private set { }
        }

        public double lowerLimitCellvoltage
        {
            get { return Convert.ToDouble(DataFields[10]); }
            private set { }
        }

        public int nCellsP
        {
            // Unlike the double properties, these unbox directly and throw InvalidCastException
            // unless the slot holds a boxed int.
            get { return (int)DataFields[11]; }
            private set { }
        }

        public int nLayersS
        {
            get { return (int)DataFields[12]; }
            private set { }
        }

        public int nBlocksS
        {
            get { return (int)DataFields[13]; }
            private set { }
        }

        public int nBatteriesP
        {
            get { return (int)DataFields[14]; }
            private set { }
        }

        public int nTemp
        {
            get { return (int)DataFields[15]; }
            private set { }
        }

        #endregion Properties
    }
}
