/*
 * Holds a visible time range as two ZedGraph XDate bounds plus a sync flag. The constructor
 * records the local creation time, which only subclasses can read.
 */
#region

using System;
using ZedGraph;

#endregion

namespace OceanView.Model.Data
{
    public class LoggerSync
    {
        public LoggerSync(XDate xmin, XDate xmax, bool sync)
        {
            Xmin = xmin;
            Xmax = xmax;
            Sync = sync;
            Timestamp = DateTime.Now;
        }

        protected DateTime Timestamp { get; private set; }

        public XDate Xmin { get; set; }

        public XDate Xmax { get; set; }

        public bool Sync { get; set; }
    }
}
