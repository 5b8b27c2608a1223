/*
 * Base for modem errors that can describe themselves readably.
 */
namespace OceanView.Model.SatelliteModem
{
    public abstract class ModemErrorArgs
    {
        public abstract object GetReadableMessage();
    }
}
