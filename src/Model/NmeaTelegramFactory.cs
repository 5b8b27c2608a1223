using System;
using System.Collections.Generic;
using System.Linq;
using OceanView.Model.VelvaVio;

namespace OceanView.Model
{
    /// <summary>
    /// Telegram factory
    /// This Factory is used to create specific instances of the NmeaTelegram class depending on the received telegram type.
    /// </summary>
    internal class NmeaTelegramFactory
    {
        private readonly IList<ITelegramFactory> _types = new List<ITelegramFactory>();

        /// <summary>
        /// Creates a new and fully initialized instance of the type NmeaTelegramFactory
        /// </summary>
        /// <returns>A created NmeaTelegramFactory</returns>
        public static NmeaTelegramFactory createTelegramFactory()
        {
            var factory = new NmeaTelegramFactory();
            
            //Register use able Telegram type factories
            factory.RegisterNewTelegramType<DatasetTelegramFactory>();
            factory.RegisterNewTelegramType<GenericTelegramFactory>();
            factory.RegisterNewTelegramType<GPSTelegramFactory>();
            factory.RegisterNewTelegramType<DeviceServiceStateFactory>();
            factory.RegisterNewTelegramType<PowerTimerIntervalTelegramFactory>();
            factory.RegisterNewTelegramType<PowerSystemOffTelegramFactory>();
            factory.RegisterNewTelegramType<AlarmTimerIntervalTelegramFactory>();
            factory.RegisterNewTelegramType<DeviceFileConfigurationTelegramFactory>();
            factory.RegisterNewTelegramType<SystemErrorMessageTelegramFactory>();
            factory.RegisterNewTelegramType<DataFileDownloadTelegramFactory>();
            factory.RegisterNewTelegramType<BMSTelegramFactory>();
            return factory;
        }

        /// <summary>
        /// Creates a new telegram object depending on the registered factory object.
        /// </summary>
        /// <param name="rawData">The raw nmea message</param>
        /// <returns>A subtype of NmeaTelegram</returns>
        public NmeaTelegram Create(string rawData)
        {
            var raw = new NmeaTelegram(rawData);
            if (!raw.IsValid)
            {
                return raw;
            }
            string messageType = raw.MessageType;
            try
            {
                // Single throws when no factory matches or when more than one does; both cases
                // fall back to the plain telegram.
                return _types
                    .Where(t => t.CanCreate(messageType))
                    .Single()
                    .Create(rawData);
            }
            catch { }// the life buoy
            return raw;
        }

        /// <summary>
        /// Registers a new telegram type for a factory.
        /// </summary>
        /// <typeparam name="TFactory">The type of the new telegram factory.</typeparam>
        public void RegisterNewTelegramType<TFactory>()
            where TFactory : ITelegramFactory
        {
            // Each factory type needs a public parameterless constructor, or Activator throws.
            this._types.Add(Activator.CreateInstance<TFactory>());
        }
    }
}
