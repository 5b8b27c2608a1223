/*
 * Accepts the type name "generic" in any letter case and builds a GenericTelegram from raw data.
 */
using System;
using OceanView.Model.VelvaVio;

namespace OceanView.Model
{
    class GenericTelegramFactory : ITelegramFactory
    {
        public bool CanCreate(string type)
        {
            if (type.ToLower() == "generic")
                return true;
            return false;
        }
        public NmeaTelegram Create(string rawData)
        {
            return new GenericTelegram(rawData);
        }

    }
}
