/*
 * Builds the ATE command that turns command echo on or off, ended by a carriage return.
 */
namespace OceanView.Model.SatelliteModem.AtCommands
{
    public class SetEcho : IAtCommand
    {
        /// <summary>
        /// Fixed at construction and read by both text methods.
        /// </summary>
        private readonly bool _active;

        public SetEcho(bool active)
        {
            _active = active;
        }

        public string GetHumanReadableText()
        {
            return string.Format("Setting Echo to:{0}", _active);
        }

        public string GetSendableAscii()
        {
            //"ATE0" disables echo
            //"ATE1" enables echo
            if (_active)
            {
                return "ATE1\r";
            }
            else
            {
                return "ATE0\r";
            }
        }
    }
}
