using System;

namespace OceanView.Model.DradaNex_Winch
{
    /// <summary>
    /// Event argument for winch config changes
    /// </summary>
    public class WinchConfigChanged : EventArgs
    {
        public bool Enabled;

        /// <summary>
        /// Enabled carries the new on/off state of winch control.
        /// </summary>
        public WinchConfigChanged(bool enabled)
        {
            Enabled = enabled;
        }
    }
}
