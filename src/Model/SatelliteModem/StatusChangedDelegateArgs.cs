/*
 * Carries a status text to StatusChanged handlers; only the class or subclasses can change it.
 */
namespace OceanView.Model.SatelliteModem
{
    public class StatusChangedDelegateArgs
    {
        public StatusChangedDelegateArgs(string status)
        {
            Status = status;
        }

        public string Status { get; protected set; }
    }
}
