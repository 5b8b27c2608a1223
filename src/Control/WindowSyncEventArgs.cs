/*
 * Event data carrying one settable LoggerSync value.
 */
using OceanView.Model.Data;

namespace OceanView.Control
{
    public class WindowSyncEventArgs
    {
        public LoggerSync Sync { get; set; }
    }
}
