using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace OceanView.Model.Ethernet
{
    /// <summary>
    /// Static helpers that resolve the local host through DNS and convert IPv4 addresses between
    /// dotted strings and 4-byte arrays.
    /// </summary>
    class NetworkConnection
    {
        /// <summary>
        /// Is called to verify if there is is a connection to the network.
        /// </summary>
        /// <returns>true stands for an available network connection.</returns>
        public static Boolean isAvailable()
        {
            // Resolving the machine's own host name lists the addresses the host reports for
            // itself.
            IPHostEntry ipEntry = Dns.GetHostEntry(Dns.GetHostName());

            IPAddress ip = System.Net.IPAddress.Parse("127.0.0.1");

            //iterates all IP adresses on the machine...
            for (int i = 0; i < ipEntry.AddressList.Length; i++)
            {
                //if one IP adress on the host is equal to the IP adress from previously constructed IP class Networkconnection is not available, else it's available.
                if (ipEntry.AddressList[i].ToString().Equals(ip.ToString()))
                {
                    // A host that reports the loopback address among its own addresses is treated
                    // as having no network connection.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the IP adress
        /// </summary>
        /// <returns>IP adress as byte[]</returns>
        public static byte[] GetOwnIPv4Address()
        {
            // If no IPv4 address is found, the caller gets four zero bytes rather than null.
            byte[] ip = new byte[4];

            foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList) //iterates through a list of IP address on the machine...
            {
                //looking for an IPv4 adress
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    // Each match overwrites the previous one, so with several adapters the result
                    // depends on the order DNS returns them.
                    ip = IP4String2Bytes(address.ToString()); //found an IPv4, the last one found is returned
                }
            }

            return ip;
        }

        /// <summary>
        /// Is called to return a SubNetMask
        /// </summary>
        /// <returns>sub net mask</returns>
        public static byte[] GetOwnSubNetMask()
        {
            byte[] subnet = new byte[4] { 255, 255, 255, 0 };

            return subnet;
        }

        public static byte[] IP4String2Bytes(string IP4String)
        {
            byte[] ip = new byte[4];

            string[] parts = IP4String.Split('.');

            //iterates one "block" in ip address...
            int i = 0;
            foreach (string singlePart in parts)
            {
                if (i >= ip.Length)
                    break;

                // Byte.Parse throws on an empty or non-numeric part or on a value above 255.
                ip[i++] = Byte.Parse(singlePart);
            }

            return ip;
        }

        public static string IP4Bytes2String(byte[] IPaddr)
        {
            StringBuilder ip = new StringBuilder();
            for (int i = 0; i < 4; i++)
            {
                if (i > 0)
                    ip.Append(".");

                ip.Append(IPaddr[i]);
            }
            return ip.ToString();
        }
    }
}
