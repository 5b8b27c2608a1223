using System.Collections.Generic;

namespace OceanView.Model.Helpers.SerializableClasses
{
    /// <summary>
    /// Saved form of a VelvaVio sensor: its name, the field names and units per data identifier,
    /// a SmartDi's configurations and a battery system's parameters.
    /// </summary>
    public class SerSensorV2
    {
        public SerSensorV2()
        {
            DatafieldIdentifiers = new SerializableDictionary<string, List<string>>();
            DatafieldUnits = new SerializableDictionary<string, List<string>>();
            BatteryParameter = new SerializableDictionary<string, object>();
        }

        public SerSensorV2(VelvaVioSensor sensor) : this()
        {
            CustomName = sensor.CustomName;
            ID = sensor.ID;
            DatafieldIdentifiers = sensor.GetDataFieldNames();
            DatafieldUnits = sensor.GetDataFieldUnits();

            var smartDi = sensor as SmartDi;
            if (smartDi != null)
                Configurations = smartDi.getConfigurations();

            // Without received battery parameters the dictionary stays empty.
            var batteryManagementSystem = sensor as BatteryManagementSystem;
            if (batteryManagementSystem != null && batteryManagementSystem.getBatteryParameters() != null)
                BatteryParameter = batteryManagementSystem.getBatteryParameters();
        }

        public string CustomName { get; set; }
        public string ID { get; set; }
        public SerializableDictionary<string, List<string>> DatafieldIdentifiers { get; set; }
        public SerializableDictionary<string, List<string>> DatafieldUnits { get; set; }
        public SerializableDictionary<string, string> Configurations { get; set; }
        public SerializableDictionary<string, object> BatteryParameter { get; set; }
    }
}
