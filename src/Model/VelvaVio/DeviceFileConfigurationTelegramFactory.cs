/*
 * Creates a DeviceFileConfigurationTelegram for the DFC type only; it keeps no state, so calls may
 * come in any order.
 */
namespace OceanView.Model.VelvaVio
{
    internal class DeviceFileConfigurationTelegramFactory : ITelegramFactory
    {
        public bool CanCreate(string type)
        {
            if (type == "DFC") return true;
            return false;
        }

        public NmeaTelegram Create(string rawData)
        {
            return new DeviceFileConfigurationTelegram(rawData);
        }
    }
}
