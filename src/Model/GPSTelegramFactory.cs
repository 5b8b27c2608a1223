/*
 * CanCreate accepts types ending in GGA or RMC, or starting with "$GP". Create does not check
 * CanCreate and always returns a GPSDataTelegram built from the raw text.
 */
using System;
using OceanView.Model.VelvaVio;

namespace OceanView.Model {
    class GPSTelegramFactory : ITelegramFactory {
        public bool CanCreate(string type) {
            if (type.EndsWith("GGA")) {
                return true;
            }
            if (type.EndsWith("RMC")) {
                return true;
            }
            if (type.StartsWith("$GP")) {
                return true;
            }
            return false;
        }

        public NmeaTelegram Create(string rawData) {
            return new GPSDataTelegram(rawData);
        }
    }
}
