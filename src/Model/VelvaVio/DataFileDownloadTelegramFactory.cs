using System;
using System.Windows;
namespace OceanView.Model.VelvaVio
{
    /// <summary>
    /// Handles every type that starts with "DB" and picks the concrete class from the type
    /// remembered by the last CanCreate call.
    /// </summary>
    class DataFileDownloadTelegramFactory : ITelegramFactory
    {
        private String localMessageType;
        public bool CanCreate(String type)
        {
            // A null type throws here.
            if (type.StartsWith("DB"))
            {
                localMessageType = type;
                return true;
            }

            return false;
        }

        /// <summary>
        /// This depends on the most recent CanCreate call. Any "DB" type other than DBT, DBF or DB1
        /// stays a plain telegram.
        /// </summary>
        public NmeaTelegram Create(String rawData)
        {
            if (localMessageType == "DBT")
                return new DataBaseTelegram(rawData);
            if (localMessageType == "DBF")
                return new DataBaseFileStatusTelegram(rawData);
            if (localMessageType == "DB1")
                return new DataBaseSetTelegram(rawData);
            return new NmeaTelegram(rawData);
        }
    }

}
