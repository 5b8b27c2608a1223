/*
 * A Trigger specialised for InPortPin; both constructors leave all state to the base class.
 */
using OceanView.Control;
using System.Timers;
using System.Windows.Threading;

namespace OceanView.Model
{
    public class InPortPinChangedTrigger : Trigger<InPortPin>
    {
        public InPortPinChangedTrigger()
        {
        }

        public InPortPinChangedTrigger(InPortPin tPin)
        {
        }
    }
}
