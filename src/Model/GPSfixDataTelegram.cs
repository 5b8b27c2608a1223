/*
 * Reads position and time from GGA and RMC NMEA sentences. The constructor picks the field indexes
 * for UTC, latitude and longitude from the message-type suffix. Other types keep -1, so the
 * getters return defaults: 360 for coordinates, 0 for UTC and null for Time. Static helpers
 * convert ddmm.mmmm text or degree/minute/second values to decimal degrees and compute spherical
 * distances. Unlike GPSDataTelegram, HasValue here requires an exact DataIdentifier match.
 */
using System;
using System.Globalization;
using OceanView.Model.Data;
using OceanView.Model.VelvaVio;

namespace OceanView.Model {
    class GPSfixDataTelegram : GenericDataTelegram {
        public const Double Earth_Radius = 6378.137; // WGS 84 Erdradius in Kilometer
        // ISO Nautisches Meilen
        public const Double KilometersPerNavalmile = 1.852;

        /// <summary>
        /// These are readonly, so the constructor is the only place that can set them.
        /// </summary>
        private readonly int LatitudeIndex = -1;
        private readonly int LongitudeIndex = -1;
        private readonly int UTCIndex = -1;

        public GPSfixDataTelegram(string rawData)
            : base(rawData) {
            DataIdentifier = String.Format("{0}", MessageType);
            // QUALITY $GP-GGA
            if (this.MessageType.EndsWith("GGA")) {
                UTCIndex = 1;
                LatitudeIndex = 2;
                LongitudeIndex = 4;
            }

            // POSITION $GP-RMC
            if (this.MessageType.EndsWith("RMC")) {
                UTCIndex = 1;
                LatitudeIndex = 3;
                LongitudeIndex = 5;
            }
        }

        public string DataIdentifier { get; protected set; }

        /// <summary>
        /// This requires an exact identifier match, not just a match on the last three characters.
        /// </summary>
        public override bool HasValue(ValueDescriptor descriptor) {
            if (descriptor.Origin.ID == this.Origin.ID &&
                this.DataIdentifier == descriptor.DataIdentifier &
                this.DataFields.Count > descriptor.ValueIndex) {
                return true;
            }
            return false;
        }

        public override bool HasValue(ValueIdentifier identifier) {
            if (this.Origin.ID == identifier.SensorID &&
                this.DataIdentifier == identifier.DataIdentifier &
                this.DataFields.Count > identifier.FieldIndex) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Takes the text before the first comma as the integer part of ddmm. Its last two digits
        /// are whole minutes; the rest, together with the comma fraction, is parsed with German
        /// rules, where the comma is the decimal separator. For example, "5130,5": degrees 51,
        /// minutes 30.5, result 51 + 0.305 / 0.6 = 51.508333. If the degree part fails to parse,
        /// TryParse leaves 0 rather than 360. If only the minutes fail, the bare degrees are
        /// returned. Fewer than two digits before the comma makes Substring throw.
        /// </summary>
        public static Double getHundredthDegrees(string input) {
            double returner = 360.0;


            int idx = input.IndexOf(',');
            if (idx < 0) {
                idx = input.Length;
            }

            string deg = input.Substring(0, idx - 2);
            if (double.TryParse(deg, NumberStyles.Number, CultureInfo.CreateSpecificCulture ("de-DE"), out returner)) {
                string mnts = input.Substring(idx - 2);
                double min = 0;
                if (double.TryParse(mnts, NumberStyles.Number, CultureInfo.CreateSpecificCulture("de-DE"), out min)) {
                    const double decimalization = 1 / 100d;
                    // Dividing by 100 and then by 0.6 equals dividing the minutes by 60.
                    min = min * decimalization;

                    const double temp = 0.6;

                    returner = returner + min / temp;
                }
            }
            return returner;
        }

        /// <summary>
        /// For example, 51°30'36" N gives 51 + (30 + 0.6) / 60 = 51.51. "S" and "W" negate the
        /// result.
        /// </summary>
        public static Double getHundredthDegrees(double degree, double minutes, double seconds, string CardinalPoint) {
            double returner = degree + (minutes + seconds / 60) / 60;
            if (CardinalPoint == "S" || CardinalPoint == "W") {
                returner = returner * -1;
            }
            return returner;
        }

        #region ErdumlaufAusrechnen
        public static Double degree2radianmeasure(Double input) {
            return ((Math.PI * input) / 180);
        }

        /// <summary>
        /// Returns the central angle in radians from the spherical law of cosines; the inputs are
        /// in degrees.
        /// </summary>
        public static Double getDistance(Double lat1, Double lon1, Double lat2, Double lon2) {
            Double Latitude1 = degree2radianmeasure(lat1);
            Double Longitude1 = degree2radianmeasure(lon1);
            Double Latitude2 = degree2radianmeasure(lat2);
            Double Longitude2 = degree2radianmeasure(lon2);

            return Math.Acos((Math.Sin(Latitude1) * Math.Sin(Latitude2)) + (Math.Cos(Latitude1) * Math.Cos(Latitude2) * Math.Cos(Longitude2 - Longitude1)));
        }

        public static Double getDistance_km(Double lat1, Double lon1, Double lat2, Double lon2) {
            // Radius times central angle, rounded to three decimals (metres). For example, 0.01
            // rad gives 63.781 km.
            return Math.Round(Earth_Radius * getDistance(lat1, lon1, lat2, lon2), 3);
        }

        public static Double getDistance_nm(Double lat1, Double lon1, Double lat2, Double lon2) {
            // The same arc divided by 1.852. For example, 0.01 rad gives 63.78137 / 1.852 = 34.44
            // nm after rounding to two decimals.
            return Math.Round((Earth_Radius * getDistance(lat1, lon1, lat2, lon2) / (KilometersPerNavalmile)), 2);
        }
        #endregion

        /// <summary>
        /// The field is unboxed as a Double, so it must already hold a double. It is printed with
        /// German formatting so its comma decimal matches what getHundredthDegrees parses. For
        /// example, 5130.5 becomes "5130,5" and then 51.508333. The hemisphere letter is read from
        /// the next field.
        /// </summary>
        public Double Latitude {
            get {
                double returner = 360.0;
                if (this.LatitudeIndex != -1) {
                    returner = getHundredthDegrees(((Double) this.DataFields[LatitudeIndex]).ToString(CultureInfo.CreateSpecificCulture ("de-DE")));
                    if (this.DataFields[LatitudeIndex + 1].ToString().ToUpper() == "S") returner = returner * -1;
                }
                return Math.Round(returner, 6);
            }
        }

        public Double Longitude {
            get {
                double returner = 360.0;
                if (this.LongitudeIndex != -1) {
                    returner = getHundredthDegrees(((Double)this.DataFields[LongitudeIndex]).ToString(CultureInfo.CreateSpecificCulture("de-DE")));
                    if (this.DataFields[LongitudeIndex + 1].ToString().ToUpper() == "W") returner = returner * -1;
                }
                return Math.Round(returner, 6);
            }
        }

        public Double UTC {
            get {
                double returner = 0;
                if (this.UTCIndex != -1) {
                    // A parse failure leaves 0. The string is parsed with the current culture.
                    Double.TryParse(DataFields[UTCIndex].ToString(), out returner);
                }
                return returner;
            }
        }

        /// <summary>
        /// Reads field 9 as ddmmyy and returns "yy-mm-dd"; for example "230394" gives "94-03-23".
        /// Only RMC carries a date there; GGA and other types give null.
        /// </summary>
        public string Date {
            get {
                string returner = null;
                if (this.MessageType.EndsWith("RMC")) {
                    // The parsed number is padded, so "091202" (parsed as 91202) keeps its zero.
                    string outingdate = String.Format("{0:000000}", DataFields[9]);
                    returner = outingdate.Substring(4, 2) + "-" + outingdate.Substring(2, 2) + "-" + outingdate.Substring(0, 2);
                }
                return returner;
            }
        }

        public string Time
        {
            get
            {
                string returner = null;
                if (this.UTCIndex != -1)
                {
                    // Padded as a number, keeping any fraction so that it is not rounded up
                    // into the seconds ("083559.50" stays 08:35:59).
                    string outingtime = string.Format("{0:000000.###}", DataFields[UTCIndex]);
                    returner = outingtime.Substring(0, 2) + ":" + outingtime.Substring(2, 2) + ":" + outingtime.Substring(4, 2);
                }
                return returner;
            }
        }

        /// <summary>
        /// Without a UTC field this returns the default DateTime. Otherwise hours, minutes and
        /// seconds are parsed in turn, each only if the previous part parsed. The date is today's
        /// local date, unless the sentence is RMC, where field 9 gives ddmmyy and years below 2000
        /// get 2000 added; for example, "230394" gives 23 March 2094. The DateTime constructor
        /// throws if any part is out of range.
        /// </summary>
        public DateTime UTCDateTime {
            get
            {
                DateTime returner = new DateTime();

                string DatingTiming = "";
                if (this.UTCIndex != -1) {
                    int jahr = System.DateTime.Now.Year;
                    int monat = System.DateTime.Now.Month;
                    int tag = System.DateTime.Now.Day;
                    DatingTiming = String.Format("{0:000000.###}", this.DataFields[UTCIndex]);
                    int stunden = 0;
                    int minuten = 0;
                    int sekunden = 0;
                    if (Int32.TryParse(DatingTiming.Substring(0, 2), out stunden)) {
                        if (Int32.TryParse(DatingTiming.Substring(2, 2), out minuten)) {
                            Int32.TryParse(DatingTiming.Substring(4, 2), out sekunden);
                        }
                    }
                    if (this.MessageType.EndsWith("RMC")) {
                        DatingTiming = String.Format ("{0:000000}", this.DataFields [9]);
                        Int32.TryParse (DatingTiming.Substring(0,2), out tag);
                        Int32.TryParse(DatingTiming.Substring(2, 2), out monat);
                        Int32.TryParse(DatingTiming.Substring(4, 2), out jahr);

                        if (jahr < 2000) jahr = jahr + 2000;
                    }
                    returner = new DateTime(jahr, monat, tag, stunden, minuten, sekunden);
                }
                return returner;
            }
        }

        public string Validity
        {
            get
            {
                // A GGA fix quality above 0 maps to "A", and 0 or below maps to "V". An unparsable
                // value falls through and ends with "".
                if (this.MessageType.EndsWith("GGA"))
                {
                    int fixQuality = 0;
                    if (Int32.TryParse(DataFields[6].ToString(), out fixQuality))
                    {
                        if (fixQuality > 0 ) return "A";
                        return "V";
                    }
                }

                if (this.MessageType.EndsWith("RMC"))
                {
                    // RMC carries its status letter directly in field 2, so it is returned
                    // unchanged.
                    return DataFields[2].ToString();
                }

                return "";
            }
        }
    }
}
