/*
 * Factory that answers only the exact type code "DSS" and creates a DeviceServiceStateTelegram
 * from the raw telegram text.
 */
using System;
using System.Windows;

namespace OceanView.Model.VelvaVio
{
    class DeviceServiceStateFactory : ITelegramFactory
    {

        public bool CanCreate(String type)
        {
            if (type == "DSS")
            {
                return true;
            }

            return false;
        }

        public NmeaTelegram Create(String rawData)
        {
            return new DeviceServiceStateTelegram(rawData);
        }
    }

}
