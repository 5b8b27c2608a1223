/*
 * Time interval choice whose length the caller sets later through SetInterval.
 */
using System;

namespace OceanView.Dialog
{
    public class CustomInterval : TimeInterval
    {
        public override string ToString()
        {
            return "Custom interval ->";
        }

        public void SetInterval(TimeSpan timeSpan)
        {
            Interval = timeSpan;
        }
    }
}
