/*
 * Models the DPA telegram, parsed from raw text by the base class or built from receiver, sender
 * and optional parameters. The field list begins with descriptor, receiver, sender and a direction
 * slot. RequestString and WriteString each set that slot before serializing, and the properties
 * read from the same list. Unlike the battery telegrams, it does not implement
 * IHasBatteryManagementSystem.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace OceanView.Model.VelvaVio
{
    public class DeviceParameterAdressTelegram : VelvaVioTelegram
    {
        #region Fields and Constructors
        /// <summary>
        /// Set only by the parameter constructor; WriteLength is the field count at that point, so
        /// all parameters supplied at construction are written.
        /// </summary>
        private readonly int RequestLength;
        private readonly int WriteLength;

        private readonly string TelegramType = "DPA";

        public DeviceParameterAdressTelegram(string rawData) : base(rawData) { }

        public DeviceParameterAdressTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = TelegramType;
            DataFields = new List<object>();
            HasChecksum = hasChecksum;
            DataFields.Add(string.Format("${0}{1}", TalkerID, MessageType));
            DataFields.Add(receiver);
            DataFields.Add(sender);
            DataFields.Add("");
            // The first parameter lands in slot 4, which DeviceAddress reads.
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
                // Example: receiver 5 and sender 2 give "$PSDPA,5,2,R"; parameters are never part
                // of a request.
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
                // Example with parameters {7}: "$PSDPA,5,2,W,7", then "*" and the hex checksum
                // when HasChecksum is set, then CRLF.
                DataFields[3] = "W";
                StringBuilder datagrams = new StringBuilder();
                for (int field = 0; field < WriteLength; field++)
                {
                    if (field > 0) datagrams.Append(",");
                    // A null parameter formats as an empty slot between its commas.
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
            // Reads "R" or "W" after a builder has run, the empty placeholder before that, or the
            // parsed text on a parsed telegram.
            get { return DataFields[3].ToString(); }
            private set { }
        }

        public int DeviceAddress
        {
            // Unboxing cast: throws InvalidCastException unless slot 4 is a boxed int, and
            // ArgumentOutOfRangeException when no parameter was supplied.
            get { return (int)DataFields[4]; }
            private set { }
        }
        #endregion Properties
    }
}
