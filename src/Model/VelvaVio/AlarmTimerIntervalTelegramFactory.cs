/*
 * Factory that accepts only the exact type code "ATI" and turns raw telegram text into an
 * AlarmTimerIntervalTelegram.
 */
using System;
using System.Windows;

namespace OceanView.Model.VelvaVio
{
    class AlarmTimerIntervalTelegramFactory : ITelegramFactory
    {

        public bool CanCreate(String type)
        {
            if (type == "ATI")
            {
                return true;
            }

            return false;
        }

        public NmeaTelegram Create(String rawData)
        {
            return new AlarmTimerIntervalTelegram(rawData);
        }
    }

}
