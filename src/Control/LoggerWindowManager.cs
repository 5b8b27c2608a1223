/*
 * Stores the current LoggerSync and raises WindowSync with it on each SetSync, so subscribers
 * learn every new value.
 */
using OceanView.Model.Data;

namespace OceanView.Control
{
    public class LoggerWindowManager
    {
        private LoggerSync _sync;

        public event WindowSyncEventDelegate WindowSync;

        protected virtual void OnNewWindowSync(WindowSyncEventArgs eventArgs)
        {
            WindowSyncEventDelegate handler = WindowSync;
            handler?.Invoke(this, eventArgs);
        }

        public void SetSync(LoggerSync sync)
        {
            _sync = sync;
            // Raised even when the same or a null sync is set again.
            OnNewWindowSync(new WindowSyncEventArgs() { Sync = sync }); 
        }

        public LoggerSync GetSync()
        {
            return _sync;
        }
    }
}
