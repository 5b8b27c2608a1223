/*
 * Builds a fixed, ready-to-send request telegram stamped with the local creation time.
 */
using System;
using System.Collections.Generic;

namespace OceanView.Model.VelvaVio
{
    internal class RequestIdTelegram : VelvaVioTelegram
    {
        public RequestIdTelegram()
        {
            SystemTimestamp = DateTime.Now;
            IsValid = true;
            // Yields "$PSDPV", which is reused as the TalkerID and the first data field.
            string talkerId = String.Format("${0}DPV", "PS");
            TalkerID = talkerId;
            DataFields = new List<Object> { talkerId, 0, 0, "R", 0 };
            HasChecksum = true;
        }
    }
}
