/*
 * Handles any NMEA-style device. Each valid incoming telegram extends the descriptor list for its
 * first field's identifier. It is then re-wrapped as a GPS fix telegram if that field ends in RMC,
 * otherwise as a generic data telegram, before the base class handles it. An RMC fix also yields a
 * second GPS data telegram that gets its own descriptors and base handling.
 */
using System;
using System.Collections.Generic;
using OceanView.Control;
using OceanView.Model.Data;

namespace OceanView.Model
{
    public class GenericNmeaSensor : NmeaSensor
    {
        #region Constructors

        public GenericNmeaSensor(PortConfig config)
            : base(config)
        {
        }

        #endregion

        public override PortConfig GetPortConfig()
        {
            PortConfig config = base.GetPortConfig();
            // Null for a sensor without a port (FakeConfig): there is nothing to configure.
            if (config != null)
                config.Manufacturer = PortConfig.ManufacturerCode.Generic;
            return config;
        }

        /// <summary>
        /// Invalid telegrams skip descriptor building and wrapping and reach the base class as they
        /// arrived.
        /// </summary>
        protected override void OnTelegramReceived(NmeaTelegram telegram)
        {
            telegram.Origin = this;
            if (telegram.IsValid)
            {
                HandleDataTelegram(telegram);
                // Field 0 holds the sentence header, so a header such as $GPRMC selects the GPS
                // fix type.
                if (telegram.DataFields[0].ToString().EndsWith("RMC"))
                {
                    telegram = new GPSfixDataTelegram(telegram.RawData) { Origin = this };
                }
                else
                {
                    telegram = new GenericDataTelegram(telegram.RawData) { Origin = this };
                }
            }

            base.OnTelegramReceived(telegram);
            // The fix telegram is forwarded first; a GPS data telegram built from it then follows
            // the same descriptor-and-forward path.
            if (telegram is GPSfixDataTelegram)
            {
                telegram = new GPSDataTelegram(telegram) { Origin = this };
                HandleDataTelegram(telegram);
                base.OnTelegramReceived(telegram);
            }
        }

        /// <summary>
        /// Keys descriptors by the text of the first value and only ever adds to them. With 3
        /// descriptors, a 5-value telegram adds Field 4 and Field 5 at indexes 3 and 4, while a
        /// shorter one changes nothing and raises no event.
        /// </summary>
        private void HandleDataTelegram(NmeaTelegram telegram)
        {
            IList<object> vals = telegram.GetValues();
            string dataIdentifier = vals[0].ToString();
            if (!DescriptorCollection.ContainsKey(dataIdentifier))
            {
                DescriptorCollection.Add(dataIdentifier, new FieldCollection<ValueDescriptor>());
            }
            int existing = DescriptorCollection[dataIdentifier].Count;
            int received = vals.Count;
            if (existing < received)
            {
                for (int i = existing; i < received; i++)
                {
                    ValueDescriptor valueDescriptor = new ValueDescriptor()
                    {
                        DataIdentifier = dataIdentifier,
                        Name = string.Format("Field {0}", i + 1),
                        ValueIndex = i,
                        Unit = "",
                        Origin = this
                    };
                    DescriptorCollection[dataIdentifier].Add(valueDescriptor);
                }
                OnTelegramStructureChanged();
            }
        }
    }
}
