using OceanView.Model;

namespace OceanView.Interfaces
{
    /// <summary>
    /// A hardware watchdog that has to be refreshed before its timeout runs out.
    /// </summary>
    public interface IWatchdogTimer
    {
        string Name { get; }
        void InitializeAndSetTimeout(PortConfig config, int timeout);
        void Shutdown();
    }
}
