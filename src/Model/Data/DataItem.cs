/*
 * Internal pair of a ValueIdentifier and an untyped value object.
 */
using OceanView.Model.VelvaVio;

namespace OceanView.Model.Data
{
    class DataItem
    {
        public ValueIdentifier SmartDiValueIdentifier { get; set; }

        public object Value { get; set; }
    }
}
