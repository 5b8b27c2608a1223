/*
 * A telegram whose data identifier is its message type, used to test whether it carries the value
 * a descriptor or identifier points at.
 */
using OceanView.Model.Data;
using OceanView.Model.VelvaVio;

namespace OceanView.Model
{
    class GenericDataTelegram : NmeaTelegram
    {

        public GenericDataTelegram(string rawData)
            : base(rawData)
        {
            DataIdentifier = string.Format("{0}", MessageType);
        }

        public string DataIdentifier
        {
            get;
            protected set;
        }

        public override bool HasValue(ValueDescriptor descriptor)
        {
            // Matches when the sender ID and data identifier agree and the index lies within the
            // fields; index 3 needs at least 4 fields.
            if ((descriptor.Origin.ID == this.Origin.ID) && (DataIdentifier == descriptor.DataIdentifier) && (this.DataFields.Count > descriptor.ValueIndex))
            { return true; }
            return false;
        }


        /// <summary>
        /// The same test, keyed by the identifier's SensorID and FieldIndex.
        /// </summary>
        public override bool HasValue(ValueIdentifier identifier)
        {
            if ((Origin.ID == identifier.SensorID) && (DataIdentifier == identifier.DataIdentifier) && (this.DataFields.Count > identifier.FieldIndex))
            { return true; }
            return false;
        }


    }

}
