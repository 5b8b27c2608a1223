namespace OceanView.Model.Helpers.SerializableClasses
{
    /// <summary>
    /// Saved port and timeout of the watchdog.
    /// </summary>
    public class SerWatchdogConfig
    {
        public PortConfig PortConfig { get; set; }
        public int Timeout { get; set; }
    }
}
