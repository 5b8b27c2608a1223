/*
 * Keeps a received line as a plain NmeaTelegram, adding no fields or members of its own.
 */
namespace OceanView.Model.VelvaVio
{
    public class GenericTelegram : NmeaTelegram
    {
        public GenericTelegram(string rawdata) : base(rawdata)
        {

        }
    }
}
