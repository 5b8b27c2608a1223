/*
 * Models one NMEA telegram, either parsed from a raw line or built from talker, message type and a
 * field list, and renders it back to sendable text. Parsing checks the '$' start, the trailing CR
 * LF and an optional "*hh" XOR checksum, and splits the fields into int, double, string or null.
 * Failures set IsValid to false, and some also raise TelegramErrorDetected. In both public data
 * constructors DataFields index 0 holds the "$" header, so data field n sits at index n. The
 * lookup methods index into DataFields after matching the origin sensor and message type.
 * GetSendableData returns the raw text for invalid telegrams and otherwise rebuilds the line.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Xml.Serialization;
using System.Globalization;

using OceanView.Interfaces;

using OceanView.Model.Data;
using OceanView.Model.VelvaVio;
namespace OceanView.Model
{
    public class NmeaTelegram : IDataContainer, IComparable<IDataContainer>
    {
        #region Fields and Properties
        /// <summary>
        /// The line as received, set only by the parsing constructor; it stays null for telegrams
        /// built from fields, which makes RawData rebuild the text instead.
        /// </summary>
        private readonly string _rawdata;
        private List<object> _dataFields = new List<object>();
        
        #endregion

        #region Constructors
        /// <summary>
        /// For derived telegrams that fill their own fields: marked valid without parsing, and
        /// SystemTimestamp keeps its default value.
        /// </summary>
        protected NmeaTelegram()
        {
            IsValid = true;
        }

        public NmeaTelegram(string rawdata)
        {
			SystemTimestamp = DateTime.Now;
            // Validity is checked, and fields decoded, during construction, before any handler can
            // subscribe, so errors here surface only through IsValid.
            IsValid = CheckValidity(rawdata);
            _rawdata = rawdata;
        }


        /// <summary>
        /// Example: talker "PS", type "DSS" and fields {1, 2} give DataFields ["$PSDSS", 1, 2].
        /// </summary>
        public NmeaTelegram(string talkerID, string messageType, List<object> dataFields, bool hasChecksum)
        {
            IsValid = true;
            TalkerID = talkerID;
            MessageType = messageType;
            SystemTimestamp = DateTime.Now;
            //insert protocol header as first element
            DataFields.Add(String.Format("${0}{1}", TalkerID, MessageType));
            DataFields.AddRange(dataFields);
            HasChecksum = hasChecksum;
        }
        #endregion
        #region Chksum calc

        /// <summary>
        /// XOR of every char after the first, so the input is expected to start with '$' and hold
        /// no "*" or line ending; for "$AB", 0x41 ^ 0x42 gives 0x03. The byte cast keeps only the
        /// low 8 bits of each char.
        /// </summary>
        public static byte calcChecksum(string input)
        {
            char[] chars = input.ToCharArray();
            byte crc = 0;

            for (int i = 1; i < chars.Length; i++)
            {
                crc ^= (byte)chars[i];
            }

           return crc;
        }
        #endregion Chksum calc
        #region events & delegates
        public event TelegramErrorDetectedDelegate TelegramErrorDetected;

        #region events & delegates
        public delegate void TelegramErrorDetectedDelegate(NmeaTelegram telegram, NmeaTelegramError error);
        #endregion
        #endregion events & delegates

        public void OnTelegramErrorDetected(NmeaTelegramError error)
        {
            IsValid = false;
            var handler = TelegramErrorDetected;
            if (handler != null) handler(this, error);
        }

        private bool CheckValidity(string telegram)
        {
            // Null or empty input is invalid without raising any error event.
            if (String.IsNullOrEmpty(telegram))
                return false;

            if (!telegram.StartsWith("$"))
            {
                OnTelegramErrorDetected(NmeaTelegramError.NoStartSign);
                return false;
            }
			if (!telegram.EndsWith("\r\n"))
            {
                OnTelegramErrorDetected(NmeaTelegramError.NoEndingSign);
                return false;
            }

            // Decoding runs before the checksum test, so DataFields are filled even when the
            // checksum later fails. Any exception, such as a first field shorter than three chars,
            // makes the telegram invalid with no event.
            try
            {
                DecodeTelegram(telegram);
            }
            catch (Exception )
            {
            
                return false;
            }

            if (telegram.Contains("*"))
            {
                HasChecksum = true;
               
                byte crc = 0;
                char[] chars = telegram.ToCharArray();
                // XORs the chars strictly between '$' and '*'; both delimiters are excluded.
                for (int i = 1; i < telegram.IndexOf("*"); i++)
                {
                    crc ^= (byte)chars[i];
                } 

                
                // Compares only when at least two chars follow '*'; "$AB*03\r\n" gives 0x03 on
                // both sides and passes. A bare "*\r\n" sends "\r\n" to Parse, which throws and
                // makes the telegram invalid.
                if (telegram.Length - telegram.IndexOf("*") > 2)
                {
                    try
                    {
                        if ((byte)(Int32.Parse(telegram.Substring(telegram.IndexOf("*") + 1, 2),
                            NumberStyles.AllowHexSpecifier)) != crc)
                        {
                            OnTelegramErrorDetected(NmeaTelegramError.InvalidChecksum);
                            return false;
                        }
                    }
                    catch 
                    {
                        return false;
                    }
                }
                    
            }

            return true;
        }

        /// <summary>
        /// Strips the checksum, then the line ending, and splits on commas. For talker "PS" the
        /// type is the three chars after "$PS" ("$PSDSS" gives "DSS"); for any other talker it is
        /// the whole first field including '$' ("$GPGGA").
        /// </summary>
        private void DecodeTelegram(string rawdata)
        {
             // rip off checksum and line endings
            if (rawdata.Contains("*"))
            {
                rawdata = (rawdata.Substring(0, rawdata.IndexOf("*")));
            }

			if (rawdata.Contains("\r\n"))
			{
				rawdata = (rawdata.Substring(0, rawdata.IndexOf("\r\n")));
			} 

            
            // '\r' and '\n' were already removed above, so in practice only commas split; two
            // adjacent commas give an empty string.
            string[] subString = rawdata.Split(new[] { ',', '\r', '\n' });
            TalkerID = subString[0].Substring(1, 2);
            if (TalkerID == "PS")
            {
                MessageType = subString[0].Substring(3, 3);
            }
            else
            {
                MessageType = subString[0];
            } 
   
            // Starts at index 0, so the header itself is stored first and positions match the
            // sentence's comma-separated fields.
            for (int index = 0; index < subString.Length; index++)
            {
                // An empty field is kept as null, so later fields keep their positions.
                if (subString[index] == String.Empty)
                {
                    DataFields.Add(null);
                }
                else
                {
                    int intResult;
                    // Ints are tried first, so "12" stays an int, "12.5" becomes a double read
                    // with a dot decimal separator, and "A" stays a string.
                    if (int.TryParse(subString[index], out intResult))
                    {
                        DataFields.Add(intResult);
                    }
                    else
                    {
                        double doubleResult;
                        if (double.TryParse(subString[index], NumberStyles.Float, CultureInfo.InvariantCulture, out doubleResult))
                        {
                            DataFields.Add(doubleResult);
                        }
                        else
                        {
                            DataFields.Add(subString[index]);
                        }

                    }

                }

            }
        }

        #region Data


        /// <summary>
        /// Each value lies between 0.0 and 99.9 in steps of 0.1, stored as float; the result always
        /// carries a checksum.
        /// </summary>
        public static NmeaTelegram CreateRandomizedTelegram(string talkerID, string messageType, int numberOfDataFields)
        {
            Random random = new Random();
            var dataFields = new List<object>();
            for (int i = 0; i < numberOfDataFields; i++)
            {
                dataFields.Add((random.Next(1000)) / 10f);
            }
            
            return new NmeaTelegram(talkerID, messageType, dataFields, true);
        }

        public string MessageType { get; set; }

        public List<object> DataFields
        {
            get { return _dataFields; }
            set { _dataFields = value; }
        }

        [XmlIgnore]
        public NmeaSensor Origin { get; set; }

		public string TalkerID { get; set; }
        public DateTime SystemTimestamp { get; set; }


        [XmlIgnore]
        public int ValueCount { get; private set; }

        /// <summary>
        /// Origin must be set, because its ID is read. FieldIndex counts the header as 0, so 1
        /// means the first data field.
        /// </summary>
        public virtual bool HasValue(ValueIdentifier identifier)
        {

            if (Origin.ID == identifier.SensorID
                && (DataFields.Count ) > identifier.FieldIndex && (MessageType == identifier.DataIdentifier))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares Origin with == and takes ValueIndex with the same counting as FieldIndex.
        /// </summary>
        public virtual bool HasValue(ValueDescriptor descriptor)
        {

            if (descriptor.Origin == Origin
                && (DataFields.Count ) > descriptor.ValueIndex && (MessageType == descriptor.DataIdentifier))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same test as HasValue(ValueIdentifier), written as Count - 1 &gt;= index. A null result
        /// means no match, but also an empty field, and the two cannot be told apart.
        /// </summary>
        public virtual object GetValue(ValueIdentifier identifier)
        {
            if (Origin.ID == identifier.SensorID
                && (DataFields.Count - 1) >= identifier.FieldIndex && (MessageType == identifier.DataIdentifier))
            {
                return DataFields[identifier.FieldIndex];
            }

            return null;
        }

        /// <summary>
        /// Returns the live list, so changes by the caller alter this telegram.
        /// </summary>
        public IList<object> GetValues()
        {
            return DataFields;
        }

        [XmlIgnore]
        public bool IsValid { get; protected set; }
         
        /// <summary>
        /// For built telegrams, joins the fields with commas and appends CR LF, without a checksum:
        /// ["$PSDSS", 1, 2.5] gives "$PSDSS,1,2.5\r\n". With no fields, Substring(0, -1) throws.
        /// </summary>
        public string RawData
        {
            get

            {
                if (this._rawdata != null) {
                    return _rawdata;
                }
                
                var stringBuilder = new StringBuilder();
                foreach (object datafield in DataFields)
                {
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0},", datafield);
                }
                
                string line = stringBuilder.ToString();
                // Removes the comma left after the last field.
                line = line.Substring(0, line.Length - 1);
                
                line += "\r\n";
                return line;
			}


        }

        public bool HasChecksum { get; set; }


        #endregion

        #region Methods
        #region Send


        /// <summary>
        /// Invalid telegrams are sent as received; for a built telegram that was marked invalid,
        /// that value is null.
        /// </summary>
        public virtual string GetSendableData()
        {
            if (!IsValid)
            {
                return _rawdata;
            }
            
            var sendData = new StringBuilder();
            
            // Parsed telegrams and those built from talker, type and fields already hold "$..." at
            // index 0. Others get the header added here, followed by a comma, because no comma is
            // put before index 0.
            if (!(DataFields[0].ToString().StartsWith("$")))
                sendData.AppendFormat("${0}{1},", this.TalkerID, this.MessageType);

            // Commas go only between fields: ["$PSDSS", 1, 2] gives "$PSDSS,1,2".
            for (int i = 0; i < DataFields.Count; i++)
            {
                if (i > 0)
                    sendData.Append(",");
                sendData.AppendFormat(CultureInfo.InvariantCulture, "{0}", DataFields[i]);
                
            }
          
            // The checksum covers every char after '$', matching the receive check; "$AB" gets
            // "*03", always two uppercase hex digits.
            if (HasChecksum)
            {
                var chars = sendData.ToString().ToCharArray();
                byte crc = 0;

                for (int i = 1; i < chars.Length; i++)
                {
                    crc ^= (byte)chars[i];
                    
                }

                sendData.Append(String.Format("*{0:X2}",crc));
            }
            

            sendData.Append("\r\n");
            
            return sendData.ToString();
        }
        #endregion Send

        #endregion Methods

        #region Comparison

        /// <summary>
        /// Orders by SystemTimestamp, oldest first; telegrams from the protected constructor keep
        /// the default timestamp and sort before all others.
        /// </summary>
        public int CompareTo(IDataContainer other)
        {
            return this.SystemTimestamp.CompareTo(other.SystemTimestamp); ;
        }

        #endregion
    }
}
