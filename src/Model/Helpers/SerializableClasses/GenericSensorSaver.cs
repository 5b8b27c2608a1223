using OceanView.Model.Data;

namespace OceanView.Model.Helpers.SerializableClasses
{
    /// <summary>
    /// Saved form of a generic NMEA sensor: its name and value descriptors.
    /// </summary>
    public class GenericSensorSaver
    {
        public GenericSensorSaver()
        {
        }

        public GenericSensorSaver(NmeaSensor sensor)
        {
            CustomName = sensor.CustomName;
            Descriptors = sensor.DescriptorCollection;
        }

        public string CustomName { get; set; }
        public DataGroupCollection Descriptors { get; set; }
    }
}
