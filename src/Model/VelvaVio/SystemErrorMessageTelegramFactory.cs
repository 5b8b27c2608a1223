using System;
using System.Windows;

namespace OceanView.Model.VelvaVio
{
    /// <summary>
    /// Creates SystemErrorMessageTelegram only for the exact type "SEM".
    /// </summary>
    class SystemErrorMessageTelegramFactory : ITelegramFactory
    {

        public bool CanCreate(String type)
        {
            if (type == "SEM")
            {
                return true;
            }

            return false;
        }

        public NmeaTelegram Create(String rawData)
        {
            return new SystemErrorMessageTelegram(rawData);
        }
    }

}
