/*
 * Creates a PowerSystemOffTelegram for the PSO type only; it holds no state, so CanCreate and
 * Create need no particular order.
 */
namespace OceanView.Model.VelvaVio
{
    internal class PowerSystemOffTelegramFactory : ITelegramFactory
    {
        public bool CanCreate(string type)
        {
            if (type == "PSO") return true;
            return false;
        }

        public NmeaTelegram Create(string rawData)
        {
            return new PowerSystemOffTelegram(rawData);
        }
    }
}
