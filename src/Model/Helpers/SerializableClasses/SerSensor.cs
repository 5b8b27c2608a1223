using OceanView.Model.Data;

namespace OceanView.Model.Helpers.SerializableClasses
{
    /// <summary>
    /// Old sensor file format, with field names and units keyed by data set and field number. Only
    /// read to convert it to SerSensorV2.
    /// </summary>
    public class SerSensor
    {
        public string CustomName { get; set; }
        public string ID { get; set; }
        public StringDataSetCollection DatafieldIdentifiers { get; set; }
        public StringDataSetCollection DatafieldUnits { get; set; }
    }
}
