/*
 * Carries a single settable string, NameOfLastSetup, with no checks or behaviour.
 */
namespace OceanView.Control
{
    public class LastSetup
    {
        public string NameOfLastSetup { get; set; }
    }
}
