/*
 * An interval of whole minutes; ToString shows the Minutes part of Interval, so 15 gives "15
 * minutes".
 */
using System;

namespace OceanView.Dialog
{
    public class MinutesInterval :TimeInterval
    {
        public MinutesInterval(int i)
        {
            Interval = new TimeSpan(0,i,0);
        }

        public override string ToString()
        {
            return string.Format("{0} minutes", Interval.Minutes);
        }
    }
}
