
/*
 * Turns raw text into telegram objects for six type codes. CanCreate stores the accepted code in
 * Ptype and Create branches on it, so Create must follow a successful CanCreate for the same text.
 * The last BPC telegram created is kept in ConfigTelegram and passed to each later BCD telegram;
 * before any BPC has been created, that argument is null.
 */
namespace OceanView.Model.VelvaVio
{
    internal class BMSTelegramFactory : ITelegramFactory
    {
        private string Ptype = "";
        private BatteryParameterConfigurationTelegram ConfigTelegram;

        public bool CanCreate(string type)
        {
            if (type == "BAL" || type == "BCD" || type == "BGD" || type == "BGP" || type == "BPC" || type == "DPA")
            {
                Ptype = type;
                return true;
            }
            Ptype = "";
            return false;
        }

        public NmeaTelegram Create(string rawData)
        {
            if (Ptype == "BAL") return new BatteryBalancingStateTelegram(rawData);
            if (Ptype == "BGD") return new BatteryGeneralDataTelegram(rawData);
            if (Ptype == "BGP") return new BatteryGeneralParameterTelegram(rawData);
            else if (Ptype == "BCD") return new BatteryCellDataTelegram(ConfigTelegram, rawData);
            else if (Ptype == "DPA") return new DeviceParameterAdressTelegram(rawData);
            else if (Ptype == "BPC") { ConfigTelegram = new BatteryParameterConfigurationTelegram(rawData); return ConfigTelegram; }
            // Reached only when Ptype is empty, as after a rejected CanCreate or before any call,
            // since each of the six accepted codes has its own branch.
            return new DatasetTelegram(rawData);
        }
    }
}
