/*
 * Collects input pins and re-raises each registered pin's state-change and target-state events as
 * its own, so listeners subscribe here once instead of on every pin. RegisterPin adds the pin and
 * hooks both events. UnregisterPin unhooks them and drops the pin, but only if it is in the list.
 * Registering the same pin twice stores it twice and hooks its handlers twice, so its events are
 * raised twice.
 */
using System.Collections.Generic;
using OceanView.Control.Services;
using OceanView.Model;

namespace OceanView.Control
{
	internal class InputPinManagement
	{
	    #region Fields

	    private readonly List<InPortPin> _pins = new List<InPortPin>();

        #endregion

        #region EventHandling

        public event InPortPin.InPinChangedStateDelegate InPinChangedState;
        public event InPortPin.InPinChangedStateDelegate InPinReachedTargetState;

        public void OnInPinReachedTargetState(InPortPin sender)
        {
            // The delegate is copied to a local first, so an unsubscribe between the null check
            // and the call cannot leave a null to invoke.
            InPortPin.InPinChangedStateDelegate handler = InPinReachedTargetState;
            if (handler != null) handler(sender);
        }

        public void OnInPinChangedState(InPortPin sender)
        {
            InPortPin.InPinChangedStateDelegate handler = InPinChangedState;
            if (handler != null) handler(sender);
        }

        private void PinOnInPinReachedTargetState(InPortPin sender)
        {
            OnInPinReachedTargetState(sender);
        }

        private void PinOnInPinChangedState(InPortPin sender)
        {
            OnInPinChangedState(sender);
        }

        #endregion

        public void RegisterPin(InPortPin pin)
	    {
	        _pins.Add(pin);
	        pin.InPinChangedState += PinOnInPinChangedState;
	        pin.InPinReachedTargetState += PinOnInPinReachedTargetState;
	    }

	    /// <summary>
	    /// A pin that was never registered is ignored.
	    /// </summary>
	    public void UnregisterPin(InPortPin pin)
	    {
	        if (_pins.Contains(pin))
	        {
	            pin.InPinChangedState -= PinOnInPinChangedState;
	            pin.InPinReachedTargetState -= PinOnInPinReachedTargetState;
	            _pins.Remove(pin);
	        }
	    }

        public List<InPortPin> GetRegisteredPins()
        {
            // A new list is returned, so adding to it or removing from it leaves the registered
            // set unchanged; the pin objects themselves are shared.
            List<InPortPin> toReturn = new List<InPortPin>();
            
            foreach (var pin in _pins)
            {
                toReturn.Add(pin);
            }

            return toReturn;
        }
	}
}
