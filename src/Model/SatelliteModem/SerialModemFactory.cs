using System.Collections.Generic;
using System.IO.Ports;

namespace OceanView.Model.SatelliteModem
{
    /// <summary>
    /// Serial Modem Factory produces serial modems. If the type name is not supported, null is returned
    /// </summary>
    public static class SerialModemFactory
    {
        /// <summary>
        /// These names must match what Produce accepts and the modem's TypeName.
        /// </summary>
        private static readonly List<string> SupportedTypeNames = new List<string>()
        {
            "BasicSerialModem"
        };

        public static bool CanProduce(string typeName)
        {
            return SupportedTypeNames.Contains(typeName);
        }

        /// <summary>
        /// Returns null for names it does not support and for a missing port.
        /// </summary>
        public static SerialModemBase Produce(string typeName, SerialPort connectionPort)
        {
            if (typeName == "BasicSerialModem" && connectionPort != null)
            {
                return new SerialModemBase(connectionPort);
            }
            return null;
        }
    }
}
