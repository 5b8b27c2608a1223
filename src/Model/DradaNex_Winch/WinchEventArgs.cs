/*
 * Carries one snapshot of decoded winch status to DataRecievdHandler subscribers; sendTelegramm
 * builds it only after a reply's checksum matches. The constructor copies every value into private
 * fields exposed read-only, so later replies never change an instance that has already been
 * delivered. Raw numbers pass through unchanged except cable speed, which is scaled.
 */
using System;

namespace OceanView.Model.DradaNex_Winch
{
    public class WinchEventArgs : EventArgs
    {
        private int _tension;
        private int _CableSpeeed;
        private int _CableLength;

        private int _WinchControl;
        private bool _WinchRunningState;
        private bool _EmergencyStopsState;
        private bool _ThermistorErrorState;
        private bool _ProfibusErrorState;
        private bool _ResetWireLengthState;
        private bool _AinErrorState;
        private bool _AoutErrorState;
        private bool _LevelWindInManualeState;
        private bool _FaultLevelWindPositionState;
        private int _haulState;

        /// <summary>
        /// Takes the raw values in the order sendTelegramm decodes them; the inverter fault flag is
        /// not among them.
        /// </summary>
        public WinchEventArgs(int tension, int CableSpeeed, int CableLength, int WinchControl, 
            bool WinchRunningState, bool EmergencyStopsState, bool ThermistorErrorState, bool ProfibusErrorState,
            bool ResetWireLengthState, bool AinErrorState, bool AoutErrorState, bool LevelWindInManualeState,
            bool FaultLevelWindPositionState, int haulState)
        {
            _tension = tension;
            _CableSpeeed = CableSpeeed;
            _CableLength = CableLength;

            _WinchControl = WinchControl;
            _WinchRunningState = WinchRunningState;
            _EmergencyStopsState = EmergencyStopsState;
            _ThermistorErrorState = ThermistorErrorState;
            _ProfibusErrorState = ProfibusErrorState;
            _ResetWireLengthState = ResetWireLengthState;
            _AinErrorState = AinErrorState;
            _AoutErrorState = AoutErrorState;
            _LevelWindInManualeState = LevelWindInManualeState;
            _FaultLevelWindPositionState = FaultLevelWindPositionState;
            _haulState = haulState;
        }

        public double Tension
        {
            // The raw integer tension, widened to double without any scaling.
            get { return _tension; }
        }
        public double CableSpeeed
        {
            // The raw value is in tenths, so a raw 25 reads as 2.5.
            get { return _CableSpeeed / 10.0; }
        }
        public int CableLength
        {
            // As sendTelegramm fills it, this lies between 0 and 32767.
            get { return _CableLength; }
        }

        public int WinchControl
        {
            // As sendTelegramm fills it, this is 0, 1 or 2.
            get { return _WinchControl; }
        }
        public bool WinchRunningState
        {
            get { return _WinchRunningState; }
        }
        public bool EmergencyStopsState
        {
            get { return _EmergencyStopsState; }
        }
        public bool ThermistorErrorState
        {
            get { return _ThermistorErrorState; }
        }
        public bool ProfibusErrorState
        {
            get { return _ProfibusErrorState; }
        }
        public bool ResetWireLengthState
        {
            get { return _ResetWireLengthState; }
        }
        public bool AinErrorState
        {
            get { return _AinErrorState; }
        }
        public bool AoutErrorState
        {
            get { return _AoutErrorState; }
        }
        public bool LevelWindInManualeState
        {
            get { return _LevelWindInManualeState; }
        }
        public bool FaultLevelWindPositionState
        {
            get { return _FaultLevelWindPositionState; }
        }
        public int haulState
        {
            // As sendTelegramm fills it, this is 0, 1 or 2; a decoded 3 is dropped, and the
            // previous state is passed instead.
            get { return _haulState; }
        }
    }
}
