namespace OceanView.Model.SatelliteModem.AtCommands
{
    /// <summary>
    /// This AT command initiates an SBD session
    /// </summary>
    public class InitiateSbdSession : IAtCommand
    {
        public string GetHumanReadableText()
        {
            return "SBD - Initiate SBD Session";
        }

        /// <summary>
        /// The outcome comes back as an SbdiReportMessage, which the modem code checks to decide on
        /// a retry.
        /// </summary>
        public string GetSendableAscii()
        {
            return "AT+SBDI\r";
        }
    }

}
