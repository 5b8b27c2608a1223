/*
 * Results handed to the connection-check callback: a failure carries nothing, and a success
 * carries the modem that answered.
 */
namespace OceanView.Model.SatelliteModem
{
    public abstract class ConnectionCheckResult
    {
    }

    class ConnectionCheckFailure : ConnectionCheckResult
    {}

    class ConnectionCheckSuccess : ConnectionCheckResult
    {
        /// <summary>
        /// The modem that received a return message while its connection check was pending.
        /// </summary>
        public ConnectionCheckSuccess(SerialModemBase modem)
        {
            ConnectedDevice = modem;
        }

        /// <summary>
        /// Nothing sets this value.
        /// </summary>
        public string[] BasicDeviceInformation { get; set; }

        public SerialModemBase ConnectedDevice { get; set; }
    }
}
