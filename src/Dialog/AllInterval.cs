/*
 * Time interval choice covering all received data, marked by an interval of minus one second.
 */
using System;

namespace OceanView.Dialog
{
    public class AllInterval : TimeInterval
    {
        public AllInterval()
        {
            Interval = new TimeSpan(0, 0, -1);
        }

        public override string ToString()
        {
            return "All received data";
        }
    }
}
