/*
 * Wraps PSDBF database file status telegrams, either parsed from a received line or built for
 * sending. The parsing constructor joins every field from index 6 onward into Payload, and the
 * getters read the file number, name, date, time and size from fixed positions. The building
 * constructor fills in the header and parameters. RequestString and WriteString then render those
 * fields with direction letter R or W, plus an optional checksum.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace OceanView.Model.VelvaVio
{
    /// <summary>
    /// $PSDBF,1,2,R,1,abc,2014-02-01,11:00:00,1024,A
    /// </summary>
    public class DataBaseFileStatusTelegram : VelvaVioTelegram
    {
        /// <summary>
        /// The building constructor sets RequestLength to the header plus every parameter, which
        /// equals WriteLength. Both stay 0 for a parsed telegram.
        /// </summary>
        readonly int RequestLength;
        readonly int WriteLength;
        readonly int Source;
        readonly int Destination;
        readonly int ProgrammNumber = 1;
        string _payload;
        readonly string acknowledgeSign = "A";

        public DataBaseFileStatusTelegram(string rawData)
            : base(rawData)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Fields 6 onward are joined with commas using invariant culture. A line with fewer
            // than seven fields leaves Payload empty.
            int startField = 6;
            //for every non-standard data field
            for (int i = startField; i < DataFields.Count; ++i)
            {
                if (i > startField)
                {
                    stringBuilder.Append(",");
                }
                stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}", DataFields[i]);
            }
            _payload =  stringBuilder.ToString() ;
        }

        public string Payload { get { return _payload; } }

        /// <summary>
        /// True when a '$' appears anywhere in the payload; an empty payload gives false.
        /// </summary>
        public bool hasStartsign { get { return _payload.IndexOf('$') >= 0; } }

        /// <summary>
        /// Example: sender 1, receiver 2 and parameters 1 and "abc" give the request line
        /// "$PSDBF,2,1,R,1,abc" and the same write line with W in place of R, each ending in CR LF.
        /// </summary>
        public DataBaseFileStatusTelegram(bool hasChecksum = false, int sender = 0, int receiver = 0, List<Object> Parameter = null)
        {
            TalkerID = "PS";
            MessageType = "DBF";
            DataFields = new List<object>();
            HasChecksum = hasChecksum;
            Source = sender;
            Destination = receiver;
            DataFields.Add(String.Format("${0}{1}", TalkerID, MessageType));
            DataFields.Add(Destination);
            DataFields.Add(Source);
            DataFields.Add("");
            if (Parameter != null)
            {
                DataFields.AddRange(Parameter);
                RequestLength = 4 + Parameter.Count;
            }
            else
            {
                RequestLength = 4;
            }
            WriteLength = DataFields.Count;
        }

        public string RequestString
        {
            get
            {
                // The direction is written into the shared list, so whichever of RequestString or
                // WriteString ran last decides what Datadirection returns.
                DataFields[3] = "R";
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < RequestLength; ++i)
                {
                    if (i > 0)
                    {
                        stringBuilder.Append(",");
                    }
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}", DataFields[i]);
                }
                if (HasChecksum)
                {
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
                // Same layout as the request, using all WriteLength fields and the direction W.
                DataFields[3] = "W";
                StringBuilder stringBuilder = new StringBuilder();
                for (int i = 0; i < WriteLength; ++i)
                {
                    if (i > 0)
                    {
                        stringBuilder.Append(",");
                    }
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}", DataFields[i]);
                }
                if (HasChecksum)
                {
                    stringBuilder.AppendFormat("*{0:X2}", NmeaTelegram.calcChecksum(stringBuilder.ToString()));
                }
                stringBuilder.Append("\r\n");
                return stringBuilder.ToString();
            }
            private set { }
        }

        public string Descriptor
        {
            get { return DataFields[0].ToString(); }
            private set { }
        }

        /// <summary>
        /// Receiver and Sender unbox fields 1 and 2, so both must hold boxed ints.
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
        /// A field that is not an integer gives 0, and a null field throws on ToString.
        /// </summary>
        public int Filenumber
        {
            get {
                int number = 0;
                int.TryParse(DataFields[4].ToString(), out number);
                return number; }
            private set { }
        }

        public string Filename
        {
            get { return DataFields[5].ToString(); }
            private set { }
        }

        public DateTime Date
        {
            get
            {
                // A date or time with fewer than three parts throws IndexOutOfRangeException. An
                // unparsable part becomes 0, which DateTime rejects for year, month and day, while
                // hour, minute and second accept it.
                string[] date = DataFields[6].ToString().Split('-');
                int year; 
                Int32.TryParse(date[0],out year);
                int month; 
                Int32.TryParse(date[1],out month);
                int day; 
                Int32.TryParse(date[2],out day);
                
                string[] time = DataFields[7].ToString().Split(':');
                int hour; 
                Int32.TryParse(time[0],out hour);
                int minute; 
                Int32.TryParse(time[1],out minute);
                int sec; 
                Int32.TryParse(time[2],out sec);

                return new DateTime(year,month,day,hour,minute,sec) ; 
            }
            private set { }
        }

        public int size
        {
            get
            {
                // Same fallback as Filenumber: 0 when field 8 is not an integer.
                int number = 0;
                int.TryParse(DataFields[8].ToString(), out number);
                return number;
            }
            private set { }
        }

    }
}
