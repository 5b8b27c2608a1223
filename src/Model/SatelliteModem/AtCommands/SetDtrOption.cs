namespace OceanView.Model.SatelliteModem.AtCommands
{
    public class SetDtrOption : IAtCommand
    {
        private readonly bool _active;

        public SetDtrOption(bool active)
        {
            _active = active;
        }

        public string GetHumanReadableText()
        {
            return string.Format("Setting DTR option to: {0}", _active);
        }

        /// <summary>
        /// True sends AT&amp;D1 and false sends AT&amp;D0, per the notes below.
        /// </summary>
        public string GetSendableAscii()
        {
            //AT&D0 Ignores DTR drop
            //AT&D1 Switches to command mode when DTR is dropped
            if (_active)
            {
                return "AT&D1\r";
            }
            else
            {
                return "AT&D0\r";
            }
        }
    }
}
