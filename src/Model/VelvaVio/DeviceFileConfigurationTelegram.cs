/*
 * Builds DFC read and write telegrams and reads an LDN value and a configuration file name from a
 * positional field list. The builder constructor lays out the descriptor, receiver, sender and an
 * empty direction, followed by the given parameters or the single value 55. RequestString sends
 * the first five fields with R as direction. WriteString sends all fields present at construction
 * with W.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;

namespace OceanView.Model.VelvaVio
{
    public class DeviceFileConfigurationTelegram : VelvaVioTelegram
    {
        private readonly int RequestLength;
        private readonly int WriteLength;

        public DeviceFileConfigurationTelegram(String rawData)
            : base(rawData)
        {
        }

        public DeviceFileConfigurationTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = "DFC";
            DataFields = new List<Object>();

            this.HasChecksum = hasChecksum;

            //PSDFC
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
                DataFields.Add(55);
           
          // Five fields put the first data value, the one read back as LDN, into a request.
          RequestLength = 5;
            WriteLength = DataFields.Count;
        }

        public string RequestString
        {
            get
            {
                // Side effect on the shared list: Datadirection reports R after this call. With
                // defaults the result is "$PSDFC,0,0,R,55" plus CR LF.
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
                // Joins WriteLength fields; reading this after RequestString turns the direction
                // back to W.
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

        public int LDN
        {
            get
            {
                return (int)DataFields[4];
            }
            private set
            {

            }
        }

        public string ConfigFilename
        {
            get
            {
                // Field 5 exists only when at least two parameters were given, or the raw list has
                // six or more fields. Otherwise this throws ArgumentOutOfRangeException.
                return DataFields[5].ToString();
            }
            private set
            {

            }
        }


    }

}
