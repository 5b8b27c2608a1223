/*
 * Carries a byte buffer to ReceivedData event handlers.
 */
using System;

namespace OceanView.Model.SatelliteModem
{
    public class ReceivedDataDelegateArgs
    {
        public byte[] Buffer { get; protected set; }

        public ReceivedDataDelegateArgs(byte[] buffer)
        {
            Buffer = buffer;
        }
    }
}
