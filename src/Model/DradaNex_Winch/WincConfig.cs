/*
 * Holds the winch serial settings that are saved to and loaded from XML; the live port object
 * itself is kept out of serialization.
 */
using System.IO.Ports;
using System.Timers;

namespace OceanView.Model.DradaNex_Winch
{
    public class WincConfig
    {
        public string ComportName;
        public int Baudrate;
        public bool Enabled;
        public bool isQprotocol;

        [System.Xml.Serialization.XmlIgnore]
        public SerialPort SerialPort;

        public WincConfig()
        {
        }
    }
}
