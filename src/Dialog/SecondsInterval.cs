/*
 * An interval of whole seconds; ToString shows the Seconds part of Interval, so 30 gives "30
 * seconds".
 */
using System;

namespace OceanView.Dialog
{
    public class SecondsInterval : TimeInterval
    {
        public SecondsInterval(int i)
        {
            Interval = new TimeSpan(0,0,i);
        }

        public override string ToString()
        {
            return string.Format("{0} seconds", Interval.Seconds);
        }
    }
}
