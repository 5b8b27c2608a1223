/*
 * Port settings for an Ethernet sensor: the interface code is fixed to Ethernet, and the given IP
 * address and port are stored.
 */
using System.Net.Sockets;
using OceanView.Interfaces;

namespace OceanView.Model {
    class EthernetConfig : PortConfig {
        public EthernetConfig(string IPaddress, int Port) {
            Interface = PortConfig.SensorInterfaceCode.Ethernet;
            IPAddress = IPaddress;
            this.Port = Port;
        }

        public string IPAddress = string.Empty;
        public int Port = -1;
    }
}
