/*
 * Base telegram for VelvaVio data, with DataIdentifier set to the message type. Values are matched
 * by sensor ID, data identifier and a field index that lies within range.
 */
using OceanView.Model.Data;
using OceanView.Model.VelvaVio;

namespace OceanView.Model
{
    /// <summary>
    /// Basic class for all derived by the VelvaVio standard
    /// </summary>
    public class VelvaVioTelegram : NmeaTelegram
    {
        public VelvaVioTelegram()
        { }
        public VelvaVioTelegram(string rawdata) : base(rawdata)
        {
            // Only this constructor sets DataIdentifier; the parameterless one leaves it null.
            DataIdentifier = string.Format("{0}", MessageType);
        }
        public string DataIdentifier { get; protected set; }
        public override object GetValue(ValueIdentifier identifier)
        {
            if (Origin.ID == identifier.SensorID)
            {
                try
                {
                    // Compares only the last three characters of each identifier. An identifier
                    // shorter than three characters makes Substring throw, and the catch turns
                    // that into null.
                    if ((DataIdentifier.Substring(DataIdentifier.Length - 3) == identifier.DataIdentifier.Substring(identifier.DataIdentifier.Length - 3))
                        & ((DataFields.Count - 1) >= identifier.FieldIndex))
                    {
                        return DataFields[identifier.FieldIndex];
                    }
                }
                catch { return null; }
            }
            return null;
        }

        public override bool HasValue(ValueDescriptor descriptor)
        {
            // Unlike GetValue, the descriptor's identifier must match in full, and the index must
            // be within the field count.
            if ((descriptor.Origin.ID == Origin.ID) && (DataIdentifier == descriptor.DataIdentifier) & (DataFields.Count > descriptor.ValueIndex))
            {
                return true;
            }
            return false;
        }

        public override bool HasValue(ValueIdentifier identifier)
        {
            if ((Origin.ID == identifier.SensorID) && (DataIdentifier == identifier.DataIdentifier) & (DataFields.Count > identifier.FieldIndex))
            {
                return true;
            }
            return false;
        }
    }
}
