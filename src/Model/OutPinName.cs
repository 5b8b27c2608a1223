namespace OceanView.Model
{
    /// <summary>
    /// Output pins of a serial port.
    /// </summary>
    public enum OutPinName
    {
        Dtr,
        Rts
    }
}
