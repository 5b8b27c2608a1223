using System;
using System.IO.Ports;
using System.Text;

namespace OceanView.Model
{
    /// <summary>
    /// This class encapsulates the pin concept of legacy serial ports.
    /// Most device connected to serial ports provide status indicators used to detect wether the device is actually connected
    /// or is supplied with power.
    /// THIS CLASS IS NOT USE ABLE ON LINUX SYSTEMS (some linux kernel provide a full non-standardized emulation)
    /// </summary>
    public class InPortPin
    {
        private readonly SerialPort _port;
        
        public enum InPinName
        {
            Cts,
            Dcd,
            Dsr,
            Ri
        }

        public delegate void InPinChangedStateDelegate(InPortPin sender);

        /// <summary>
        /// Constructor for InPortPin
        /// </summary>
        /// <param name="port">An open serial port</param>
        /// <param name="pin">A pin within the serial port select from the concerned pin members.</param>
        /// <param name="targetState">The target state the caller is waiting for.</param>
        public InPortPin(SerialPort port, InPinName pin, bool targetState)
        {
            TargetState = targetState;
            Pin = pin;
            // A null port leaves the pin unsubscribed, so its events never fire; the text is kept
            // as PortName.
            if (port == null)
            {
                PortName = "Port was not available at object construction.";
                return;
            }
            _port = port;
            _port.PinChanged += PortOnPinChanged;
            PortName = _port.PortName;
        }

        /// <summary>
        /// Empty constructor
        /// </summary>
        public InPortPin()
        {
        }

        /// <summary>
        /// Fires when the in-pin has changed its hardware state.
        /// </summary>
        public event InPinChangedStateDelegate InPinChangedState;
        /// <summary>
        /// Fires when the hardware state has be reached in which the caller is interested in.
        /// </summary>
        public event InPinChangedStateDelegate InPinReachedTargetState;

        /// <summary>
        /// Provides a way to access the pin reached target event delegate.
        /// </summary>
        public void OnInPinReachedTargetState()
        {
            var handler = InPinReachedTargetState;
            if (handler != null)
            {
                handler(this);
            }
        }

        /// <summary>
        /// Provides a way to access the pin changed state event delegate.
        /// </summary>
        public void OnInPinChangedState()
        {
            var handler = InPinChangedState;
            if (handler != null)
            {
                handler(this);
            }
            // Raised on every change that matches the target, not just on the first one.
            if (IsSet == TargetState)
            {
                OnInPinReachedTargetState();
            }
        }

        /// <summary>
        /// Each pin starts as true, so a first reading of false counts as a change and a first
        /// reading of true does not.
        /// </summary>
        private bool _oldCts = true;
        private bool _oldDsr = true;
        private bool _oldDcd = true;
        /// <summary>
        /// Handles external SerialPort.PinChanged event and processes the arguments.
        /// </summary>
        private void PortOnPinChanged(object sender, SerialPinChangedEventArgs serialPinChangedEventArgs)
        {
            switch (serialPinChangedEventArgs.EventType)
            {
                case SerialPinChange.CtsChanged:
                    if (Pin != InPinName.Cts) break;
                    IsSet = ((SerialPort)sender).CtsHolding;
                    if (IsSet != _oldCts)
                    {
                        _oldCts = IsSet;
                        OnInPinChangedState();
                    }
                    break;
                case SerialPinChange.DsrChanged:
                    if (Pin != InPinName.Dsr) break;
                    IsSet = ((SerialPort)sender).DsrHolding;
                    if (IsSet != _oldDsr)
                    {
                        _oldDsr = IsSet;
                        OnInPinChangedState();
                    }
                    break;
                case SerialPinChange.CDChanged:
                    if (Pin != InPinName.Dcd) break;
                    IsSet = ((SerialPort)sender).CDHolding;
                    if (IsSet != _oldDcd)
                    {
                        _oldDcd = IsSet;
                        OnInPinChangedState();
                    }
                    break;
                case SerialPinChange.Ring: // ring indicator must be toggled inside .net land
                    // toggling since ring indicator is not supported by .net, me thinks me can toggle iz for me self :)
                    if (Pin != InPinName.Ri) break;
                    // The Ring state is not read from the port; it is toggled on each ring event,
                    // so it may fall out of step with the hardware.
                    IsSet = !IsSet;
                    OnInPinChangedState();
                    break;
                case SerialPinChange.Break:
                    break;
                default:
                    // Throws on the port's event thread if a new pin-change type appears.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public bool TargetState { get; set; }

        public string PortName { get; set; }
        public InPinName Pin { get; set; }
        public bool IsSet { get; set; }

        public bool Equals(InPortPin other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // IsSet is not part of equality, so two pins are equal whenever their port, pin and
            // target match, whatever their current state.
            return other.TargetState.Equals(TargetState) && Equals(other.PortName, PortName) && Equals(other.Pin, Pin);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof (InPortPin)) return false;
            return Equals((InPortPin) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = TargetState.GetHashCode();
                // Combines the same fields as Equals, so equal objects hash alike.
                result = (result*397) ^ (PortName != null ? PortName.GetHashCode() : 0);
                result = (result*397) ^ Pin.GetHashCode();
                return result;
            }
        }

        public static bool operator ==(InPortPin left, InPortPin right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(InPortPin left, InPortPin right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Provides a meaning full text containing the port and pin name.
        /// </summary>
        /// <returns>A not user friendly string</returns>
        public string HardwareName()
        {
            return String.Format("{0}.{1}", PortName, Pin);
        }

        /// <summary>
        /// Overridden ToString Method
        /// </summary>
        /// <returns>A meaningful textual description of this objects underlaying hardware status.</returns>
        public override string ToString()
        {
            var result = new StringBuilder();
            result.Append("Pin ");
            result.AppendFormat("{0}.{1}", PortName, Pin);
            result.AppendFormat(" - Changed to: {0}", TargetState);
            return result.ToString();
        }
    }
}
