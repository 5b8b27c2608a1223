/*
 * Internal class whose only member is an empty parameterless constructor.
 */
using System.Net.Sockets;

namespace OceanView.Model.Email
{
    class TCPsocket
    {
        public TCPsocket()
        {

        }


    }
}
