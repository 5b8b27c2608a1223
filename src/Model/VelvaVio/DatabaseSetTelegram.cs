/*
 * Models the DB1 telegram, which, unlike the other telegrams here, parses its own raw text and
 * builds several command strings. The raw constructor checks an optional trailing checksum, splits
 * off six comma fields, and keeps everything after them as one payload string. The parameter
 * constructor keeps sender and receiver in their own fields, because RequestString, Start, Clear,
 * ACK and NACK each clear DataFields and rebuild it from them. As a result, the list's content
 * depends on which builder ran last, and the property readers index into whatever list that is.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace OceanView.Model.VelvaVio
{
    public class DataBaseSetTelegram : VelvaVioTelegram
    {
        public string Payload
        {
            get { return _payload; }
        }

        private string _payload;

        public bool hasStartsign
        {
            get
            {
                // True when '$' appears anywhere in the payload; throws NullReferenceException if
                // the raw constructor returned on a bad checksum, since _payload then stays null.
                return _payload.IndexOf('$') >= 0;
            }
        }

        private readonly int RequestLength;
        private readonly int WriteLength;
        /// <summary>
        /// Kept apart from DataFields so the builders can rebuild the list after clearing it; on a
        /// parsed telegram these and both lengths stay zero.
        /// </summary>
        private readonly int Source;
        private readonly int Destination;
        /// <summary>
        /// Fifth field of RequestString, Start and Clear.
        /// </summary>
        private readonly int ProgrammNumber = 1;
        /// <summary>
        /// Fifth field of ACK; NACK sends "N" instead.
        /// </summary>
        private readonly string acknowledgeSign = "A";

        #region Constructors
        public DataBaseSetTelegram(string rawData)
        {
            TalkerID = "PS";
            MessageType = "DB1";
            // Only the raw constructor sets SystemTimestamp, to the local time of construction.
            SystemTimestamp = DateTime.Now;
            DataFields = new List<object>();
            // Rejects only a checksum that parses as two hex digits and differs from calcChecksum
            // of the text before '*'; DataFields then stays empty and _payload null. Two
            // unparsable characters skip the check, and fewer than two characters after '*' make
            // Substring throw ArgumentOutOfRangeException.
            if (rawData.Contains("*") && (Byte.TryParse(
                rawData.Substring(rawData.IndexOf("*") + 1, 2), System.Globalization.NumberStyles.HexNumber,
              CultureInfo.InvariantCulture, out byte Trailerchecksum)) &&
                calcChecksum(rawData.Substring(0, rawData.IndexOf("*"))) != Trailerchecksum)
            {
                // Die Prüfsumme ist falsch
                return;
            }
            int start = 0;
            int end = 0;
            // Each field is tried as Int32 first and then as double, as NmeaTelegram does, so
            // casts such as (int)DataFields[1] work on parsed data.
            for (int field = 0; field < 6; field++)
            {
                // Each of the six fields must end in a comma: with fewer than six commas IndexOf
                // returns -1 and Substring throws.
                end = rawData.IndexOf(',', start);
                string rawText = rawData.Substring(start, end - start);
                // Both parses use the current culture; a descriptor such as "$PSDB1" matches
                // neither and stays a string.
                if (Int32.TryParse(rawText, out int i))
                {
                    DataFields.Add(i);
                }
                else if (Double.TryParse(rawText, out double number))
                {
                    DataFields.Add(number);
                }
                else
                {
                    DataFields.Add(rawText);
                }

                start = end + 1;
            }
            // The payload runs from after the sixth comma to '*' or, failing that, to '\r', so it
            // may contain commas; with neither present, end is -1 and Substring throws. Example:
            // "$PSDB1,5,2,W,1,3,a,b\r\n" gives fields "$PSDB1", 5, 2, "W", 1, 3 and payload "a,b".
            end = rawData.IndexOf('*', start);
            if (end < 0)
            {
                end = rawData.IndexOf('\r', start);
            }
            _payload = rawData.Substring(start, end - start);
            // The payload becomes the seventh element, after the six parsed fields.
            DataFields.Add(_payload);
        }

        public DataBaseSetTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0)
        {
            TalkerID = "PS";
            MessageType = "DB1";
            DataFields = new List<object>();
            HasChecksum = hasChecksum;
            Source = sender;
            Destination = receiver;
            DataFields.Add(string.Format("${0}{1}", TalkerID, MessageType));
            // Destination goes to slot 1 and Source to slot 2, matching the receiver-then-sender
            // order every builder uses.
            DataFields.Add(Destination);
            DataFields.Add(Source);
            DataFields.Add("");
            // A request sends five fields, one more than the template: RequestString builds them
            // with the program number last.
            RequestLength = 5;
            // Four here; example: receiver 5 and sender 2 give "$PSDB1,5,2,W" from WriteString on
            // a fresh instance.
            WriteLength = DataFields.Count;
        }

        /// <summary>
        /// Replaces the fields with the read request: descriptor, receiver, sender, "R" and the
        /// program number, and sends those RequestLength fields.
        /// </summary>
        public string RequestString
        {
            get
            {
                // Clearing first discards any previous builder's fields and the parsed payload.
                DataFields.Clear();
                DataFields.Add(string.Format("${0}{1}", TalkerID, MessageType));
                DataFields.Add(Destination);
                DataFields.Add(Source);
                DataFields.Add("R");
                DataFields.Add(ProgrammNumber);
                // Example: receiver 5 and sender 2 give "$PSDB1,5,2,R,1", then the optional
                // checksum and CRLF.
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
                // Marks the telegram as a write and sends its first WriteLength fields; after
                // another builder has run, these are that builder's first fields.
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

        /// <summary>
        /// Start, Clear, ACK and NACK each replace the fields with the five they build and send
        /// those.
        /// </summary>
        public string Start
        {
            get
            {
                DataFields.Clear();
                // The descriptor carries a suffix after '[': "T" here, giving "$PSDB1[T,5,2,W,1"
                // for receiver 5 and sender 2.
                DataFields.Add(string.Format("${0}{1}[{2}", TalkerID, MessageType, "T"));
                DataFields.Add(Destination);
                DataFields.Add(Source);
                DataFields.Add("W");
                DataFields.Add(ProgrammNumber);
                StringBuilder datagrams = new StringBuilder();
                // A fixed count of five, not RequestLength, so Start sends all five fields it
                // built even on a parsed telegram.
                for (int field = 0; field < 5; field++)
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

        public string Clear
        {
            get
            {
                DataFields.Clear();
                // Same as Start except for the suffix "C".
                DataFields.Add(string.Format("${0}{1}[{2}", TalkerID, MessageType, "C"));
                DataFields.Add(Destination);
                DataFields.Add(Source);
                DataFields.Add("W");
                DataFields.Add(ProgrammNumber);
                StringBuilder datagrams = new StringBuilder();
                for (int field = 0; field < 5; field++)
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

        public string ACK
        {
            get
            {
                DataFields.Clear();
                // Suffix "A" and the acknowledge sign as fifth field: "$PSDB1[A,5,2,W,A" for
                // receiver 5 and sender 2.
                DataFields.Add(string.Format("${0}{1}[{2}", TalkerID, MessageType, "A"));
                DataFields.Add(Destination);
                DataFields.Add(Source);
                DataFields.Add("W");
                DataFields.Add(acknowledgeSign);
                StringBuilder datagrams = new StringBuilder();
                for (int field = 0; field < 5; field++)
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

        public string NACK
        {
            get
            {
                DataFields.Clear();
                // Same "[A" descriptor as ACK; only the fifth field, "N", tells the two apart.
                DataFields.Add(string.Format("${0}{1}[{2}", TalkerID, MessageType, "A"));
                DataFields.Add(Destination);
                DataFields.Add(Source);
                DataFields.Add("W");
                DataFields.Add("N");
                StringBuilder datagrams = new StringBuilder();
                for (int field = 0; field < 5; field++)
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
        #endregion Constructors

        #region Props
        public string Descriptor
        {
            // After a builder has run, slot 0 holds that builder's descriptor, such as "$PSDB1[T",
            // not the one first parsed.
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
                // Expects slot 4 as year-month-day text and slot 5 as hour:minute:second; a part
                // that fails TryParse becomes 0, and too few parts throw IndexOutOfRangeException.
                string[] dateSplits = DataFields[4].ToString().Split('-');
                string[] timeSplits = DataFields[5].ToString().Split(':');
                Int32.TryParse(dateSplits[0], out int year);
                Int32.TryParse(dateSplits[1], out int month);
                Int32.TryParse(dateSplits[2], out int day);
                Int32.TryParse(timeSplits[0], out int hour);
                Int32.TryParse(timeSplits[1], out int minute);
                Int32.TryParse(timeSplits[2], out int second);
                // DateTime rejects a zero month or day, or any out-of-range part, with
                // ArgumentOutOfRangeException.
                return new DateTime(year, month, day, hour, minute, second);
            }
            private set { }
        }

        public int OnTime
        {
            // Unboxing cast: throws InvalidCastException unless slot 6 holds a boxed int, and any
            // slot past the list's end throws ArgumentOutOfRangeException.
            get { return (int)DataFields[6]; }
            private set { }
        }

        public int totalIntervalTime
        {
            get { return (int)DataFields[7]; }
            private set { }
        }

        public int NumberOfIntervals
        {
            get { return (int)DataFields[8]; }
            private set { }
        }

        public int FinishAction
        {
            get { return (int)DataFields[9]; }
            private set { }
        }

        public int Port
        {
            get { return (int)DataFields[10]; }
            private set { }
        }

        public int ActiveIntervals
        {
            get { return (int)DataFields[11]; }
            private set { }
        }

        public string Channel
        {
            // Returned as text, so any element type works.
            get { return DataFields[12].ToString(); }
            private set { }
        }
        #endregion Props
    }
}
