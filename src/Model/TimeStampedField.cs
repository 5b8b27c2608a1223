/*
 * Pairs an arbitrary value with a timestamp; both are fixed at construction and exposed read-only.
 */
using System;

namespace OceanView.Model
{
    public class TimeStampedField
    {
        private readonly object _field;
        private readonly DateTime _timestamp;

        public TimeStampedField(DateTime timestamp, object field)
        {
            _timestamp = timestamp;
            _field = field;
        }

        public object Field
        {
            get { return _field; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }
    }
}
