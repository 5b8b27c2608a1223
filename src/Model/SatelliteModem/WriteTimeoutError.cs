/*
 * Modem error raised by SendAtCommand when a port write times out, with a fixed readable
 * explanation.
 */
namespace OceanView.Model.SatelliteModem
{
    public class WriteTimeoutError : ModemErrorArgs
    {
        public override object GetReadableMessage()
        {
            return "Write Operation timed out. Most likely the modem was disconnected or has no power.";
        }
    }
}
