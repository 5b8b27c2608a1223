namespace OceanView.Interfaces
{
    /// <summary>
    /// Marks a sensor device.
    /// </summary>
    public interface ISensorDevice
    {
    }
}
