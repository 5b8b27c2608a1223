/*
 * Builds BGD requests and reads battery data from BGD telegrams held as a positional field list.
 * The builder constructor puts the descriptor, receiver, sender and an empty direction first and
 * appends any given parameters. RequestString marks the list with R and sends only those four
 * header fields, while WriteString yields null. Every other getter reads one fixed index, from
 * Format at 4 through Data4 at 28, so a complete telegram has 29 fields. Fields 17 to 20 are
 * parsed from hexadecimal text by hexint2int; all others are unboxed directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;

namespace OceanView.Model.VelvaVio
{
    public class BatteryGeneralDataTelegram : VelvaVioTelegram, IHasBatteryManagementSystem
    {
        /// <summary>
        /// A request carries only the header, with no data fields.
        /// </summary>
        private readonly int RequestLength;
        private readonly int WriteLength;
        /// <summary>
        /// Message type code, used both for MessageType and in the descriptor, which becomes
        /// "$PSBGD".
        /// </summary>
        private readonly string TelegramType = "BGD";

        public BatteryGeneralDataTelegram(String rawData)
            : base(rawData)
        {
       }

        public BatteryGeneralDataTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = TelegramType;
            DataFields = new List<Object>();

            this.HasChecksum = hasChecksum;

            //PSBGD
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

            // for R andW....
            RequestLength = 4;
            // A null Parameter adds nothing here, since a request never goes beyond field 3.
            WriteLength = DataFields.Count;
        }

        public string RequestString
        {
            get
            {
                // Sets the shared direction field to R before joining, so Datadirection reports R
                // afterwards. With defaults the output is "$PSBGD,0,0,R" plus CR LF.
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
                // Always null: this class builds no write form for this telegram.
                return null;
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

        public int Format
        {
            get
            {
                // Direct unboxing; throws InvalidCastException if the field does not hold a boxed
                // int.
                return (int)DataFields[4];
            }
            private set
            {

            }
        }

        public int LDN
        {
            get
            {
                return (int)DataFields[5];
            }
            private set
            {

            }
        }

        public DateTime Date {
            get
            {
                  // Same date and time parsing as the other telegrams, but from fields 6 and 7.
                  // Malformed parts throw IndexOutOfRangeException, or ArgumentOutOfRangeException
                  // once zero values reach DateTime.
                  String[] date = DataFields[6].ToString().Split('-');
                String[] time = DataFields[7].ToString().Split(':');
                int year, month, day, hour, minute, second;
                int.TryParse(date[0], out year);
                int.TryParse(date[1], out month);
                int.TryParse(date[2], out day);
                int.TryParse(time[0], out hour);
                int.TryParse(time[1], out minute);
                int.TryParse(time[2], out second);
                return new DateTime(year,month,day,hour,minute,second);
            }
            private set
            {

            }
        }

        public int Runtime
        {
            get
            {
                return (int)DataFields[8];
            }
            private set
            {

            }
        }
        
        public double Vmain
        {
            get
            {
                // Needs a boxed double; a boxed int or a string here throws InvalidCastException,
                // even though the value is numeric.
                return (double)DataFields[9];
            }
            private set
            {

            }
        }
        
        public double Vmin {
            get
            {
                return (double)DataFields[10];
            }
            private set
            {

            }
        }

        public double Vmax
        {
            get
            {
                return (double)DataFields[11];
            }
            private set
            {

            }
        }
        
        public double Imain {
            get
            {
                return (double)DataFields[12];
            }
            private set
            {

            }
        }
        
        public int SoC
        {
            get
            {
                // SoC is read as an int while its neighbours are doubles, so the stored type must
                // match index by index.
                return (int)DataFields[13];
            }
            private set
            {

            }
        }
        
        public double Qmain {
            get
            {
                return (double)DataFields[14];
            }
            private set
            {

            }
        }
        
        public double Tmin
        {
            get
            {
                return (double)DataFields[15];
            }
            private set
            {

            }
        }
        
        public double Tmax {
            get
            {
                return (double)DataFields[16];
            }
            private set
            {

            }
        }
        
        public int Warnings
        {
        get
            {
                // Warning and error words go through hexint2int, so the stored object can be of
                // any type whose text is hexadecimal.
                return hexint2int(DataFields[17].ToString());
            }
            private set
            {

            }
        }
        
        public int Errors
        {
            get
            {
                return hexint2int(DataFields[18].ToString());
            }
            private set
            {

            }
        }
        
        public int extendedWarnings
        {
            get
            {
                return hexint2int(DataFields[19].ToString());
            }
            private set
            {

            }
        }
        
        public int extendedErrors
        {
            get
            {
                return hexint2int(DataFields[20].ToString());
            }
            private set
            {

            }
        }
        
        public bool Signal1
        {
            get
            {
                // Signal fields need boxed bools; text such as "1" or "true" does not unbox.
                return (bool)DataFields[21];
            }
            private set
            {

            }
        }
        
        public bool Signal2
        {
            get
            {
                return (bool)DataFields[22];
            }
            private set
            {

            }
        }
        
        public bool Signal3
        {
            get
            {
                return (bool)DataFields[23];
            }
            private set
            {

            }
        }
        
        public bool Signal4
        {
            get
            {
                return (bool)DataFields[24];
            }
            private set
            {

            }
        }

        public double Data1
        {
            get
            {
                return (double)DataFields[25];
            }
            private set
            {

            }
        }

        public double Data2
        {
            get
            {
                return (double)DataFields[26];
            }
            private set
            {

            }
        }

        public double Data3
        {
            get
            {
                return (double)DataFields[27];
            }
            private set
            {

            }
        }

        public double Data4 {
            get
            {
                // Index 28 is the highest one read, so a telegram with fewer than 29 fields throws
                // ArgumentOutOfRangeException here.
                return (double)DataFields[28];
            }
            private set
            {

            }
        }

        public int hexint2int(string inputString)
        {
            int hexResult;
            // Parses bare hex digits: "1F" gives 31, and "FFFFFFFF" gives -1 because the hex style
            // reads eight digits as a two's-complement int. Text that fails to parse, including
            // null, a 0x prefix or surrounding spaces, leaves 0.
            int.TryParse(inputString, System.Globalization.NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out hexResult);

            return hexResult;
        }


    }

}
