/*
 * An interval of whole hours; ToString shows TotalHours, so 6 gives "6 hours".
 */
using System;

namespace OceanView.Dialog
{
    public class HoursInterval : TimeInterval
    {
        public HoursInterval(int i)
        {
            Interval = new TimeSpan(i, 0, 0);
        }

        public override string ToString()
        {
            return string.Format("{0} hours", Interval.TotalHours);
        }
    }
}
