/*
 * Reads PSBCD battery data telegrams, whose field positions depend on a configuration telegram,
 * and builds outgoing request lines. The parsing constructor lets the base class split the raw
 * line into DataFields, then setIndexes works out where the cell voltages, main values,
 * temperatures, warnings, signals and data pins begin. Each variable getter reads DataFields at
 * those computed offsets. While an offset is 0, the getter returns an empty list, 0, -1, -273.16,
 * an empty string or false. The second constructor assembles header fields for a request, which
 * RequestString joins with commas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;


namespace OceanView.Model.VelvaVio
{
    /// <summary>
    /// modified PSGCD
    /// e.g.$PSBCD,1,2,AA,2014-02-01,11:00:00,0,14.56,381,13.99,-23,71,2.76,2.76,2.76,2.76,2.76,2.76,2.76,2.76,2.76,2.76,2.76,2.76,2.76,10,27,31,0000,0000,0000,0000,,,,,1,1,1,99
    /// </summary>
    public class BatteryCellDataTelegram : VelvaVioTelegram, IHasBatteryManagementSystem
    {
        /// <summary>
        /// Combined with the talker ID "PS" to form the descriptor "$PSBCD".
        /// </summary>
        readonly string TelegramType = "BCD";
        /// <summary>
        /// Number of leading fields RequestString emits. Only the request constructor sets it, to
        /// 4, so for a parsed telegram it stays 0 and the request line holds no fields.
        /// </summary>
        readonly int RequestLength;
        readonly int WriteLength;

        /// <summary>
        /// Start offsets into DataFields, filled by setIndexes. A value of 0 means no layout has
        /// been set.
        /// </summary>
        private int _CellVoltageIndex;
        private int _VmainIndex;
        private int _TemperatureIndex;
        private int _WarningsIndex;
        private int _SignalsIndex;
        private int _DatapinsIndex;


        public BatteryCellDataTelegram(BatteryParameterConfigurationTelegram configTelegram,string rawData)
            : base(rawData)
        {
            
            // Without a config telegram the indexes stay 0, so the cell, temperature, warning,
            // signal and data getters return empty or default values.
            if(configTelegram != null)
            {
                // The Sender field alone picks which counts to use. A sender of 0 or above 128
                // uses nBlocksS voltages and the default of two temperatures; any other sender
                // uses nLayersS voltages and nTemp temperatures. Sender unboxes DataFields[2], so
                // that field must hold an int.
                if(Sender > 128 || Sender == 0)
                {
                    setIndexes(configTelegram.nBlocksS);
                }
                else
                {
                    setIndexes(configTelegram.nLayersS,configTelegram.nTemp);
                }
            }

        }

        /// <summary>
        /// Cell voltages start at field 9 and take nVoltages fields, followed by four main values,
        /// nTemperatures temperatures, four warning fields, four signal fields and then the data
        /// pins. Example: 13 voltages and 2 temperatures put the voltages at 9 to 21, Vmain at 22,
        /// the temperatures at 26 and 27, the warnings at 28, the signals at 32 and the data pins
        /// at 36.
        /// </summary>
        public void setIndexes(int nVoltages, int nTemperatures = 2)
        {
            _CellVoltageIndex = 9;
            _VmainIndex = _CellVoltageIndex + nVoltages;
            _TemperatureIndex = _VmainIndex + 4;
            _WarningsIndex = _TemperatureIndex + nTemperatures;
            _SignalsIndex = _WarningsIndex + 4;
            _DatapinsIndex = _SignalsIndex + 4;

        }

        /// <summary>
        /// Field order is descriptor, receiver, sender, then an empty direction slot, matching the
        /// getters at indexes 1 to 3. Parameters are appended after these, but only the first four
        /// fields go into a request.
        /// </summary>
        public BatteryCellDataTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = TelegramType;
            DataFields = new List<object>();
            HasChecksum = hasChecksum;
            DataFields.Add(String.Format("${0}{1}", TalkerID, MessageType));
            DataFields.Add(receiver);
            DataFields.Add(sender);
            DataFields.Add("");
            if (Parameter != null)
            {
                DataFields.AddRange(Parameter);
            }
            RequestLength = 4;
            WriteLength = DataFields.Count;
        }

        public string RequestString
        {
            get
            {
                // The direction letter is written into the shared field list, so Datadirection
                // returns "R" afterwards. DataFields must hold at least four entries.
                DataFields[3] = "R";
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < RequestLength; ++i)
                {
                    if (i > 0)
                    {
                        stringBuilder.Append(",");
                    }
                    // Invariant culture writes decimal numbers with a dot, whatever the machine's
                    // locale.
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}", DataFields[i]);
                }
                if (HasChecksum)
                {
                    // The checksum is calculated over the text built so far and appended after an
                    // asterisk as two uppercase hex digits.
                    stringBuilder.AppendFormat("*{0:X2}", NmeaTelegram.calcChecksum(stringBuilder.ToString()));
                }
                stringBuilder.Append("\r\n");
                return stringBuilder.ToString();
            }
            private set { }
        }

        public string WriteString
        {
            get
            {
                // This getter always returns null, so this telegram type yields no write line.
                return null;
            }
            private set { }
        }

        public string Descriptor
        {
            get { return DataFields[0].ToString(); }
            private set { }
        }

        /// <summary>
        /// Receiver and Sender unbox fields 1 and 2, so both must hold boxed ints; any other type
        /// throws InvalidCastException.
        /// </summary>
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
        /// Format and LDN unbox fields 4 and 5 as ints. A Format above 2 enables the signal and
        /// data pin getters.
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

        public DateTime Date
        {
            get
            {
                // Missing parts of the date or time fall back to 1970-01-01 00:00:00, and so
                // does a date part that fails to parse; a time part that fails to parse becomes 0.
                int year = 1970;
                int month = 1;
                int day = 1;
                int hour = 0;
                int minute = 0;
                int sec = 0;
                if (DataFields[6] != null)
                {
                    string[] date = DataFields[6].ToString().Split('-');
                    if (date.Length > 0)
                    {
                        year = Int32.TryParse(date[0], out int y) ? y : year;

                        if (date.Length > 1)
                        {
                            month = Int32.TryParse(date[1], out int m) ? m : month;
                            if (date.Length > 2)
                            {
                                day = Int32.TryParse(date[2], out int d) ? d : day;
                            }
                        }
                    }
                }

                if (DataFields[7] != null)
                {
                    string[] time = DataFields[7].ToString().Split(':');
                    if (time.Length > 0)
                    {
                        Int32.TryParse(time[0], out hour);
                        if (time.Length > 1)
                        {
                            Int32.TryParse(time[1], out minute);
                            if (time.Length > 2)
                            {
                                Int32.TryParse(time[2], out sec);
                            }
                        }
                    }
                }

                // DateTime throws ArgumentOutOfRangeException when a parsed part is out of range,
                // for example a month of 13.
                return new DateTime(year, month, day, hour, minute, sec);
            }
            private set { }
        }

        /// <summary>
        /// Unboxes field 8, which must hold an int.
        /// </summary>
        public int Runtime
        {
            get { return (int)DataFields[8]; }
            private set { }
        }

        public double Vmain
        {
            get { 
                // Vmain, Imain, SoC and Qmain occupy the four fields right after the last cell
                // voltage. Each getter unboxes its field, so Vmain, Imain and Qmain need doubles
                // and SoC needs an int.
                if(_VmainIndex > 0)
                {
                    return (double)DataFields[_VmainIndex]; 
                }

                return 0;
            }
            private set { }
        }

        public double Imain
        {
            get
            {
                if (_VmainIndex > 0){
                    return (double)DataFields[_VmainIndex + 1];
                }

                return 0;
            }
            private set { }
        }

        public int SoC
        {
            get
            {
                if (_VmainIndex > 0)
                {
                    return (int)DataFields[_VmainIndex + 2];
                }

                return 0;
            }
            private set { }
        }

        public double Qmain
        {
            get
            {
                if (_VmainIndex > 0)
                {
                    return (double)DataFields[_VmainIndex + 3];
                }

                return 0;
            }
            private set { }
        }

        public List<double> CellVoltages
        {
            get
            {
                List<double> list = new List<double>();
                if (_CellVoltageIndex > 0) { 
                    // The range ends just before _VmainIndex, so the list holds exactly the
                    // voltage count passed to setIndexes. Each field must hold a double.
                    for(int i = _CellVoltageIndex; i < _VmainIndex; i++)
                    {
                        list.Add((double)DataFields[i]);
                    }
                }
                return list;
             }
            private set { }
        }

        public double Vcellmin
        {
            get {
                // Each access rebuilds the CellVoltages list. With no voltages the result is -1,
                // and the same holds for Vcellmax.
                if (CellVoltages.Count > 0)
                {
                    return CellVoltages.Min(); 
                }
                return -1;
            }
            private set { }
        }

        public double Vcellmax
        {
            get
            {
                if (CellVoltages.Count > 0)
                {
                    return CellVoltages.Max();
                }
                return -1;
            }
            private set { }
        }

        public List<double> Temperature
        {
            get
            {
                List<double> list = new List<double>();
                if (_TemperatureIndex > 0)
                {
                    // Temperatures run from _TemperatureIndex up to, but not including, the first
                    // warning field, so the count matches nTemperatures.
                    for (int i = _TemperatureIndex; i < _WarningsIndex; i++)
                    {
                        list.Add((double)DataFields[i]);
                    }
                }
                return list;
            }
            private set { }
        }

        public double Tmin
        {
            get {
                // When no temperatures were read, Tmin and Tmax both return -273.16.
                if (Temperature.Count > 0)
                {
                    return Temperature.Min();

                }
                return -273.16;
            }
            private set { }
        }

        public double Tmax
        {
            get
            {
                if (Temperature.Count > 0)
                {
                    return Temperature.Max();
                }
                return -273.16;
            }
            private set { }
        }

        public string Warnings
        {
            get
            {
                 string value = "";
                 if (_WarningsIndex > 0)
                 {
                     // A field parsed as a number is padded to four digits, so "0012" stays
                     // "0012"; hex text such as "00A1" is kept as it is.
                     value = String.Format("{0:0000}", DataFields[_WarningsIndex]);
                 }
                 return value;
            }
            private set { }
        }

        public string Errors
        {
            get
            {
                string value = "";
                if (_WarningsIndex > 0)
                {
                    // Errors, extendedWarnings and extendedErrors read the three fields after
                    // Warnings, using the same four-digit formatting.
                    value = String.Format("{0:0000}", DataFields[_WarningsIndex+1]);
                }
                return value;
            }
            private set { }
        }

        public string extendedWarnings
        {
            get
            {
                string value = "";
                if (_WarningsIndex > 0)
                {
                    value = String.Format("{0:0000}",DataFields[_WarningsIndex + 2]);
                }
                return value;
            }
            private set { }
        }

        public string extendedErrors
        {
            get
            {
                string value = "";
                if (_WarningsIndex > 0)
                {
                    value = String.Format("{0:0000}", DataFields[_WarningsIndex + 3]);
                }
                return value;
            }
            private set { }
        }

        public bool Signal1
        {
            // The signal and data pin fields follow the warnings at the computed indexes, and are
            // read only when Format is above 2 and the layout is known. A signal arrives as a number.
            get { return Format > 2 && _SignalsIndex > 0 ? Convert.ToBoolean(DataFields[_SignalsIndex]) : false; }
            private set { }
        }

        public bool Signal2
        {
            // Convert.ToBoolean maps any nonzero number to true and 0 to false. Format is checked
            // first, so a Format field that is not an int throws before the index is checked.
            get { return Format > 2 && _SignalsIndex > 0 ? Convert.ToBoolean(DataFields[_SignalsIndex + 1]) : false; }
            private set { }
        }

        public bool Signal3
        {
            get { return Format > 2 && _SignalsIndex > 0 ? Convert.ToBoolean(DataFields[_SignalsIndex + 2]) : false; }
            private set { }
        }

        public bool Signal4
        {
            get { return Format > 2 && _SignalsIndex > 0 ? Convert.ToBoolean(DataFields[_SignalsIndex + 3]) : false; }
            private set { }
        }

        public double Data1
        {
            // Data pin fields are unboxed as doubles and return 0 when Format is 2 or less or no
            // layout is known.
            get { return Format > 2 && _DatapinsIndex > 0 ? (double)DataFields[_DatapinsIndex] : 0; }
            private set { }
        }

        public double Data2
        {
            get { return Format > 2 && _DatapinsIndex > 0 ? (double)DataFields[_DatapinsIndex + 1] : 0; }
            private set { }
        }

        public double Data3
        {
            get { return Format > 2 && _DatapinsIndex > 0 ? (double)DataFields[_DatapinsIndex + 2] : 0; }
            private set { }
        }

        public double Data4
        {
            get { return Format > 2 && _DatapinsIndex > 0 ? (double)DataFields[_DatapinsIndex + 3] : 0; }
            private set { }
        }
    }
}
