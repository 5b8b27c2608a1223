namespace OceanView.Model.Helpers.SerializableClasses
{
    /// <summary>
    /// Saved form of a virtual sensor: its name, formula and unit.
    /// </summary>
    public class VirtualSensorSaver
    {
        public VirtualSensorSaver()
        {
        }

        public VirtualSensorSaver(VirtualSensor sensor)
        {
            CustomName = sensor.CustomName;
            Formula = sensor.infixFormula;
            Unit = sensor.Unit;
        }

        public string CustomName { get; set; }
        public string Formula { get; set; }
        public string Unit { get; set; }
    }
}
