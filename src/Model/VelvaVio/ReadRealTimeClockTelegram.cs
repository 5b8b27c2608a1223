/*
 * Covers the PSRTC real-time clock exchange. ReadRealTimeClockTelegram formats the read request
 * sent to a sensor, and RealTimeClockInfoReceivedTelegram parses the reply into a DateTime. The
 * two classes share nothing but the base type and the RTC message type.
 */
using System;

namespace OceanView.Model.VelvaVio
{
    /// <summary>
    /// PSRTC,Receiver,Sender,R
    /// </summary>
    public class ReadRealTimeClockTelegram : NmeaTelegram
    {
        private readonly string _source;
        private readonly string _destination;

        public ReadRealTimeClockTelegram(string origin, string destination, string source, bool hasChecksum) : base(origin)
        {
            _source = source;
            HasChecksum = hasChecksum;
            _destination = destination;
            TalkerId = "PS";
            MessageType = "RTC";
        }

        protected string TalkerId { get; set; }

        /// <summary>
        /// Builds NMEA string
        /// </summary>
        /// <returns>NMEA string</returns>
        public override string GetSendableData()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("$");
            sb.Append(TalkerId);
            sb.Append(MessageType);
            sb.AppendFormat(",{0}", _destination);
            sb.AppendFormat(",{0}", _source);
            sb.Append(",R");

            if (HasChecksum)
            {
                // The checksum comes from the base calcChecksum over the whole text built so far,
                // including the leading '$'. The other request builders here instead sum their
                // characters inline.
                sb.Append(string.Format("*{0:X2}", NmeaTelegram.calcChecksum(sb.ToString())));
            }

            sb.Append("\r\n");
            return sb.ToString();
        }
    }

    /// <summary>
    /// This telegram returns current real time clock info of sensor.
    /// </summary>
    public class RealTimeClockInfoReceivedTelegram : NmeaTelegram
    {
        public RealTimeClockInfoReceivedTelegram(string rawData) : base(rawData)
        {
            // RemoveEmptyEntries collapses empty fields, so a blank field shifts every later index
            // down by one. A trailing "*hh" checksum becomes one more entry after the ones read
            // here.
            string[] dataFields = rawData.Split(new[] { ',', '*', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // With fewer than seven entries nothing is parsed, and SensorTime stays
            // default(DateTime).
            if (dataFields.Length >= 7)
            {
                int year = 0, mon = 0, day = 0;
                int hh = 0, mm = 0, ss = 0;
                string strDate = dataFields[4]; //2007-08-31
                string strTime = dataFields[5]; //11:23:45
                // The seventh entry is passed as the millisecond argument, so it must parse to a
                // value from 0 to 999 or the DateTime constructor throws
                // ArgumentOutOfRangeException. A non-numeric value throws FormatException here.
                int subSec = Int32.Parse(dataFields[6]);
                string[] aryDate = strDate.Split('-');
                // A date with no '-' leaves year, month and day at 0, which the DateTime
                // constructor rejects. A date with two parts passes this check, but index 2 then
                // throws IndexOutOfRangeException.
                if (aryDate.Length > 1)
                {
                    year = Int32.Parse(aryDate[0]);
                    mon = Int32.Parse(aryDate[1]);
                    day = Int32.Parse(aryDate[2]);
                }
                string[] aryTime = strTime.Split(':');
                if (aryTime.Length > 1)
                {
                    hh = Int32.Parse(aryTime[0]);
                    mm = Int32.Parse(aryTime[1]);
                    ss = Int32.Parse(aryTime[2]);
                }
                SensorTime = new DateTime(year, mon, day, hh, mm, ss, subSec);
            }
        }

        /// <summary>
        /// Gets the sensor's time.
        /// </summary>
        public DateTime SensorTime { get; private set; }
    }


}
