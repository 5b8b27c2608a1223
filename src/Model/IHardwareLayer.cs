namespace OceanView.Model
{
    /// <summary>
    /// Marks the layer that talks to the port itself (serial or TCP).
    /// </summary>
    public interface IHardwareLayer
    {
    }
}
