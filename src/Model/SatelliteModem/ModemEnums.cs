namespace OceanView.Model.SatelliteModem
{
    /// <summary>
    /// Flow control of the modem's serial line; the number is sent after AT&amp;K.
    /// </summary>
    public enum SerialModemFlowControl
    {
        Disabled = 0
    }

    public enum ModemState
    {
        Idle,
        Working,
        Reconnecting
    }

    /// <summary>
    /// Mobile originated status of a +SBDI report.
    /// </summary>
    public enum MoStatus
    {
        NoMessageToSend = 0,
        SentSuccessfully = 1,
        ErrorWhileSending = 2
    }

    /// <summary>
    /// Mobile terminated status of a +SBDI report.
    /// </summary>
    public enum MtStatus
    {
        NoMessage = 0,
        MessageReceived = 1,
        ErrorWhileReceiving = 2
    }
}
