/*
 * Wraps received DS0 to DS9 dataset telegrams and answers value lookups against them. The parsing
 * constructor derives a DataIdentifier from the message type and the fifth field. GetValue and
 * HasValue match a request by origin sensor, that identifier and a field index before they touch
 * the field list. The factory lets the parser pick this class by message type.
 */
using System;

namespace OceanView.Model.VelvaVio
{
    public class DatasetTelegram : VelvaVioTelegram
    {

        public DatasetTelegram(string rawdata) : base(rawdata)
        {
            if (DataFields.Count > 4)
            {
                // Joins type and subformat: "DS3" with a fifth field of 2 gives "DS3,2". With four
                // fields or fewer the identifier stays null, and no lookup with a non-null
                // identifier matches.
                DataIdentifier = $"{MessageType},{DataFields[4]}";
            }
        }

        public string DataIdentifier
        {
            get;
            protected set;
        }

        public override object GetValue(ValueIdentifier identifier)
        {
            // Count - 1 >= FieldIndex is the same bound as the Count > FieldIndex test in
            // HasValue. A miss on any condition returns null rather than throwing.
            if (Origin.ID == identifier.SensorID && DataIdentifier == identifier.DataIdentifier && DataFields.Count - 1 >= identifier.FieldIndex)
            {
                return DataFields[identifier.FieldIndex];
            }
            return null;
        }

        public override bool HasValue(Data.ValueDescriptor descriptor)
        {
            if (descriptor.Origin.ID == Origin.ID && DataIdentifier == descriptor.DataIdentifier && DataFields.Count > descriptor.ValueIndex)
            {
                return true;
            }
            return false;
        }

        public override bool HasValue(ValueIdentifier identifier)
        {
            if (Origin.ID == identifier.SensorID && DataIdentifier == identifier.DataIdentifier && DataFields.Count > identifier.FieldIndex)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sensor Identification
        /// </summary>
        public string SensorId { get; set; }

        public int Sender
        {
            get { return (int)DataFields[2]; }
            set { DataFields[2] = value; }
        }

        public int Receiver
        {
            get { return (int)DataFields[1]; }
            set { DataFields[1] = value; }
        }

        public char Direction
        {
            // Unboxes, so the field must hold a boxed char or this throws InvalidCastException.
            get { return (char)DataFields[3]; }
        }

        [Obsolete("Use DataIdentifier instead")]
        public int DatasetIndex
        {
            get
            {
                int i;
                // Takes the third character of the type, so "DS7" gives 7. A non-digit leaves 0,
                // and a type shorter than three characters throws.
                Int32.TryParse(MessageType.Substring(2, 1), out i);
                return i;
            }
        }

        [Obsolete("Use DataIdentifier instead")]
        public int Subformat
        {
            get { return (int)DataFields[4]; }
            set { DataFields[4] = value; }
        }
    }

    internal class DatasetTelegramFactory : ITelegramFactory
    {
        public bool CanCreate(string type)
        {
            // Exact, case-sensitive match on the ten types; anything else, such as "ds1" or
            // "DS10", is refused.
            if(type == "DS0" || 
                type == "DS1" || 
                type == "DS2" || 
                type == "DS3" || 
                type == "DS4" || 
                type == "DS5" || 
                type == "DS6" || 
                type == "DS7" || 
                type == "DS8" || 
                type == "DS9")
            {
                return true;
            }

            return false;
        }

        public NmeaTelegram Create(string rawData)
        {
            return new DatasetTelegram(rawData);
        }
    }
}
