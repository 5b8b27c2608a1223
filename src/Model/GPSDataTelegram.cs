/*
 * Holds GPS data as a VelvaVio telegram. It is built either from raw text or from a
 * GPSfixDataTelegram, which is converted into a fixed field list. Its HasValue checks match the
 * sensor ID and the last three characters of the data identifiers, and require the requested field
 * index to exist.
 */
using System;
using System.Collections.Generic;
using OceanView.Model.Data;
using OceanView.Model.VelvaVio;

namespace OceanView.Model {
    class GPSDataTelegram : VelvaVioTelegram {
        public GPSDataTelegram(string rawData)
            : base(rawData) {
        }

        /// <summary>
        /// For a non-GPSfixDataTelegram nothing is set, so DataFields and the identifiers keep
        /// whatever the base constructor gave them. For a fix telegram the field layout is: 0 the
        /// header "$PSDSG", 1–2 zeros, 3 "D", 4–5 zeros, 6 local date, 7 local time, 8 UTC, 9
        /// validity, 10 latitude, 11 longitude.
        /// </summary>
        public GPSDataTelegram(NmeaTelegram telegram) {
            GPSfixDataTelegram tel = telegram as GPSfixDataTelegram;
            if (tel != null) {
                TalkerID = "PS";
                MessageType = "DSG";
                DataIdentifier = String.Format("{0}", MessageType);
                // The timestamp and the date and time fields come from the local clock, not from
                // the GPS time carried in tel.UTC.
                SystemTimestamp = DateTime.Now;
                DataFields = new List<object>();
                DataFields.Add("$"+TalkerID+MessageType);
                DataFields.Add(0);
                DataFields.Add(0);
                DataFields.Add("D");
                DataFields.Add(0);
                DataFields.Add(0);
                DataFields.Add(String.Format("{0:yyyy-MM-dd}", DateTime.Now));
                DataFields.Add(string.Format("{0:HH:mm:ss}", DateTime.Now));
                DataFields.Add (tel.UTC);
                // Validity "A" becomes 1; any other value, including "V" or "", becomes 0.
                if (tel.Validity == "A") {
                    DataFields.Add (1);
                }
                else {
                    DataFields.Add (0);
                }
                DataFields.Add (tel.Latitude);
                DataFields.Add (tel.Longitude);

            }
        }

        public override bool HasValue (ValueIdentifier identifier)
        {
            string identifierType;
            var telType = DataIdentifier;
            if(Origin.ID == identifier.SensorID)
            {
                // Only the last three characters are compared, so for example "$PSDSG" matches an
                // identifier "DSG". An identifier shorter than three characters makes Substring
                // throw.
                telType = DataIdentifier.Substring (DataIdentifier.Length - 3);
                identifierType = identifier.DataIdentifier.Substring (identifier.DataIdentifier.Length - 3);
                if (DataFields.Count > identifier.FieldIndex && telType == identifierType)
                {
                    return true;
                }
            }
            return false;
        }

        public override bool HasValue (ValueDescriptor descriptor)
        {
            var telType = DataIdentifier;
            // Matches on origin ID, on the last three characters of the identifiers, and on
            // ValueIndex being below the field count.
            if(descriptor.Origin.ID == Origin.ID &&
                (telType.Substring(telType.Length - 3) == descriptor.DataIdentifier.Substring(descriptor.DataIdentifier.Length - 3)) &
                DataFields.Count > descriptor.ValueIndex)
            {
                return true;
            }
            return false;
        }
    }
}
