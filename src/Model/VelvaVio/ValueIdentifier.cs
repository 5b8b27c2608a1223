/*
 * Names one data value by three parts: sensor ID, data identifier string and field index. Equality
 * and hashing use those same three parts, so instances can act as value keys. Only these three
 * public properties are saved to XML. Dataset and Subformat are write-once helpers that rebuild
 * DataIdentifier in the form DS{dataset},{subformat}.
 */
using System.Xml.Serialization;

namespace OceanView.Model.VelvaVio
{
    public class ValueIdentifier
    {
        public string SensorID { get; set; }
        public string DataIdentifier { get; set; } // DSx,y for SoldeNia
        public int FieldIndex { get; set; }

        [XmlIgnore]
        private bool _setDatasetOnce = false;
        [XmlIgnore]
        private bool _setSubformatOnce = false;
        [XmlIgnore]
        private int _dataset = 0;
        /// <summary>
        /// Only the first assignment takes effect; later ones are ignored. Not saved, since it would
        /// rewrite the DataIdentifier read back from XML.
        /// </summary>
        [XmlIgnore]
        public int Dataset {
            get { return _dataset; }
            set {
                if (!_setDatasetOnce)
                {
                    _dataset = value;
                    // The current Subformat is used. For example, Dataset = 3 gives "DS3,0", and a
                    // later Subformat = 2 gives "DS3,2". A second assignment such as Dataset = 5
                    // is ignored.
                    DataIdentifier = string.Format("DS{0},{1}", value, Subformat);
                    _setDatasetOnce = true;
                }
            }
        }

        [XmlIgnore]
        private int _subformat = 0;
        [XmlIgnore]
        public int Subformat {
            get { return _subformat; }
            set {
                if (!_setSubformatOnce)
                {
                    _subformat = value;
                    DataIdentifier = string.Format("DS{0},{1}", Dataset, value);
                    _setSubformatOnce = true;
                }
            }
        }

        public ValueIdentifier()
        {
        }

        /// <summary>
        /// Dataset and Subformat are left untouched here. If either is set later, it replaces the
        /// DataIdentifier passed in.
        /// </summary>
        public ValueIdentifier(string sensorId, string dataIdentifier, int fieldIndex)
        {
            SensorID = sensorId;
            DataIdentifier = dataIdentifier;
            FieldIndex = fieldIndex;
        }

        public ValueIdentifier(Model.Data.ValueDescriptor descriptor)
        {
            SensorID = descriptor.Origin.ID;
            DataIdentifier = descriptor.DataIdentifier;
            FieldIndex = descriptor.ValueIndex;
        }

        public bool Equals(ValueIdentifier other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // The static object.Equals treats two null strings as equal, and it compares the
            // strings ordinally.
            return Equals(other.SensorID, SensorID) && Equals(other.DataIdentifier, DataIdentifier) && other.FieldIndex == FieldIndex;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact-type check means an instance of a subclass never equals a ValueIdentifier.
            if (obj.GetType() != typeof(ValueIdentifier)) return false;
            return Equals((ValueIdentifier)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses a multiply-by-397 and XOR mix, with null strings counting as 0. All three
                // parts have setters, so an instance must not change while it is a key in a hashed
                // collection.
                int result = (SensorID != null ? SensorID.GetHashCode() : 0);
                result = (result * 397) ^ (DataIdentifier != null ? DataIdentifier.GetHashCode() : 0);
                result = (result * 397) ^ FieldIndex;
                return result;
            }
        }

        public override string ToString()
        {
            // For example, sensor "S1" with "DS3,2" and field 4 gives "S1.DS3,2.4".
            return string.Format("{0}.{1}.{2}", SensorID, DataIdentifier, FieldIndex);
        }
    }
}
