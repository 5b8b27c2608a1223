/*
 * Builds the AT&K command from a flow control enum value.
 */
namespace OceanView.Model.SatelliteModem.AtCommands
{
    public class SetFlowControlOption : IAtCommand
    {
        private readonly SerialModemFlowControl _flowControl;

        public SetFlowControlOption(SerialModemFlowControl flowControl)
        {
            _flowControl = flowControl;
        }

        public string GetHumanReadableText()
        {
            return string.Format("Setting FlowControl Option to: {0}", _flowControl);
        }

        public string GetSendableAscii()
        {
            // The enum's integer value follows AT&K, so a value of 3 gives "AT&K3\r".
            return string.Format("AT&K{0}\r", (int)_flowControl);
        }
    }
}
