namespace OceanView
{
    /// <summary>
    /// How deep a sensor tree is built.
    /// </summary>
    public enum TreeDepth
    {
        Sensor,
        Datasets,
        Descriptors,
        Level_1 = Datasets,
        Level_2 = Descriptors
    }
}
