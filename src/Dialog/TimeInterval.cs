/*
 * The base for interval choices; only subclasses set Interval, which defaults to zero.
 */
using System;

namespace OceanView.Dialog
{
    public abstract class TimeInterval
    {
        public TimeSpan Interval { get; protected set; }
    }
}
