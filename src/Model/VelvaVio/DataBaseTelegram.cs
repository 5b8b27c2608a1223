/*
 * Builds the fixed five-field DB command telegrams: start, stop, clear, acknowledge and negative
 * acknowledge. Each command getter rewrites every field of the shared list (descriptor with
 * suffix, receiver, sender, W and one value), then joins them with commas, an optional checksum
 * and CR LF. Because of this, no call order is required. The list keeps the last command's values
 * afterwards, and Descriptor, Datadirection and OnOff then report those values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;

namespace OceanView.Model.VelvaVio
{
    public class DataBaseTelegram : VelvaVioTelegram
    {
        private readonly int RequestLength;
        private readonly int WriteLength;
        /// <summary>
        /// Source and Destination are set only by the builder constructor; a telegram made from raw
        /// data keeps 0 for both. Every command writes them back into fields 2 and 1.
        /// </summary>
        private readonly int Source;
        private readonly int Destination;
        /// <summary>
        /// Sent as the value field of the Clear command.
        /// </summary>
        private readonly int ProgrammNumber = 1;

        public DataBaseTelegram(String rawData)
            : base(rawData)
        {
        }

        public DataBaseTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0)
        {
            TalkerID = "PS";
            MessageType = "DB";
            DataFields = new List<Object>();

            this.HasChecksum = hasChecksum;

            Source = sender;
            Destination = receiver;

            //PSDB
            DataFields.Add(String.Format("${0}{1}", TalkerID, MessageType));
            // Receiver
            DataFields.Add(Destination);
            // Sender
            DataFields.Add(Source);
            // DataDirection
            DataFields.Add("");
            // Variable Data Fields: on/off, 0 until Start; every command overwrites it.

            DataFields.Add(0);

            // for R andW....
            RequestLength = 5;
            WriteLength = DataFields.Count;
        }

        public string Start
        {
            get
            {
                // The descriptor gains a T suffix, giving "$PSDBT". With sender 2 and receiver 5,
                // this getter returns "$PSDBT,5,2,W,1" and CR LF.
                DataFields[0] = String.Format("${0}{1}{2}", TalkerID, MessageType, "T");
                DataFields[1] = Destination;
                DataFields[2] = Source;
                DataFields[3] = "W";
                DataFields[4] = 1;
                StringBuilder sb = new StringBuilder();
                // Exactly five fields are joined, so the list needs at least five entries; with
                // fewer, the assignments above throw ArgumentOutOfRangeException.
                for (int i = 0; i < 5; i++)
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
        public string Stop
        {
            get
            {
                DataFields[0] = String.Format("${0}{1}{2}", TalkerID, MessageType, "T");
                DataFields[1] = Destination;
                DataFields[2] = Source;
                DataFields[3] = "W";
                // Same T descriptor as Start; only the value 0 distinguishes Stop, for example
                // "$PSDBT,5,2,W,0".
                DataFields[4] = 0;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 5; i++)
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
        public string Clear
        {
            get
            {
                // C suffix, with the program number 1 as the value: "$PSDBC,5,2,W,1" for sender 2
                // and receiver 5.
                DataFields[0] = String.Format("${0}{1}{2}", TalkerID, MessageType, "C");
                DataFields[1] = Destination;
                DataFields[2] = Source;
                DataFields[3] = "W";
                DataFields[4] = ProgrammNumber;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 5; i++)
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
        public string ACK
        {
            get
            {
                DataFields[0] = String.Format("${0}{1}{2}", TalkerID, MessageType, "A");
                DataFields[1] = Destination;
                DataFields[2] = Source;
                DataFields[3] = "W";
                // ACK and NACK share the A descriptor and differ only in this text value, A or N.
                DataFields[4] = "A";
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 5; i++)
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

        public string NACK
        {
            get
            {
                DataFields[0] = String.Format("${0}{1}{2}", TalkerID, MessageType, "A");
                DataFields[1] = Destination;
                DataFields[2] = Source;
                DataFields[3] = "W";
                DataFields[4] = "N";
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < 5; i++)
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
       
        public int OnOff
        {
            get
            {
                // After ACK or NACK this field holds a string, so the unboxing cast throws
                // InvalidCastException until Start, Stop or Clear stores an int again.
                return (int)DataFields[4];
            }
            private set
            {

            }
        }

    }

}
