/*
 * Describes a sensor value by its origin sensor, data identifier and field index. The origin is
 * excluded from XML serialization. ToString and PointsToSameAs both read the origin.
 */
using OceanView.Model.VelvaVio;
using System.Xml.Serialization;

namespace OceanView.Model.Data
{
    [System.Obsolete("Start replacing by ValueIdentifier. 01.07.15")]
    public class ValueDescriptor
    {
        [XmlIgnore] public NmeaSensor Origin { get; set; }

        public string DataIdentifier { get; set; }

        public int ValueIndex { get; set; }

        public string Name { get; set; }
        public string Unit { get; set; }

        public override string ToString()
        {
             // Origin is not serialized, so a descriptor read back from XML shows its name alone.
             if (Origin == null) return Name;
             return string.Format("{0}.{1}", Origin.CustomName,Name);
        }

        /// <summary>
        /// All three parts must match: sensor ID against Origin.ID, the data identifier, and the
        /// field index against ValueIndex. Origin is read with ?. so a descriptor without an origin
        /// does not throw here.
        /// </summary>
        public bool PointsToSameAs(ValueIdentifier identifier)
        {
            var sensorId = identifier.SensorID;
            var dataIdentifier = identifier.DataIdentifier;
            var fieldIndex = identifier.FieldIndex;
            if (sensorId == Origin?.ID && dataIdentifier == DataIdentifier && fieldIndex == ValueIndex)
                return true;
            return false;
        }


    }
}
