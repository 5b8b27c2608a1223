/*
 * Holds one modem return message as a settable property.
 */
namespace OceanView.Model.SatelliteModem
{
    public class ReturnMessageReceivedArgs
    {
        public IModemReturnMessage ReturnMessage { get; set; }
    }
}
