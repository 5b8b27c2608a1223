/*
 * Drives a winch controller over a serial line by polling it on a timer with hex-text telegrams
 * and decoding the status replies into fields, properties and an event. LoadWinchConfig reads the
 * XML settings and, when they are enabled, StartCommunication opens the port and arms a one-shot
 * 500 ms timer whose callback re-arms itself. Each tick either writes a four-word parameter block
 * at 0x1510 or reads five status words at 0x1600, alternating between the two. The public command
 * methods only enqueue items, which the tick merges into that block or sends as reads.
 * sendTelegramm frames a request, waits for the reply under a lock, parses it and raises
 * DataRecievdHandler when the reply checksum matches, while a one-shot 2000 ms timer raises
 * CommunicationError one step for each missed reply.
 */
using OceanView;
using OceanView.Model.Helpers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Timers;

namespace OceanView.Model.DradaNex_Winch
{
    internal class WinchControlClass
    {

        public WincConfig Config;
        /// <summary>
        /// The port, the enabled flag and the protocol flag are static, so every instance shares
        /// them; the tick and sendTelegramm read these fields, not Config.
        /// </summary>
        protected static SerialPort _serialPort = null;
        protected static bool _enabled = false;
        /// <summary>
        /// True selects the Q telegram variant and its status-bit layout; it stays true until a
        /// loaded config or the isQPLCprotocol setter changes it.
        /// </summary>
        protected static bool _isQPLCselect = true;
        /// <summary>
        /// Held for a whole send-and-receive exchange, so two exchanges never interleave on the
        /// wire.
        /// </summary>
        protected static readonly object _SerialPortLocker = new object();
        /// <summary>
        /// Slots for registers 0x1510 to 0x1513, indexed by register minus 0x1510. Commands
        /// overwrite slots and every other tick writes the whole list, so a value stays in force
        /// until another command replaces it.
        /// </summary>
        private List<UInt16> SendParameterList = new List<UInt16>() { 0x00, 0x00, 0x00, 0x01 };

        /// <summary>
        /// Raw values from the last parsed reply; they keep their old value when a reply lacks or
        /// fails a field. Cable speed is held in tenths.
        /// </summary>
        int _tension;
        int _CableSpeeed;
        int _CableLength;

        int _WinchControl;
        bool _WinchRunningState;
        bool _EmergencyStopsState;
        bool _ThermistorErrorState;
        bool _ProfibusErrorState;
        bool _ResetWireLengthState;
        bool _AinErrorState;
        bool _inverterFault;
        bool _AoutErrorState;
        bool _LevelWindInManualeState;
        bool _FaultLevelWindPositionState;
        int _haulState;

        /// <summary>
        /// Chooses what the next tick sends: true writes SendParameterList, false reads the status
        /// words; each tick that finds the port usable flips it.
        /// </summary>
        bool ticktack = false;
        /// <summary>
        /// Set by Timeout_Callback to end the busy wait for a reply; Timeout_Start clears it before
        /// each wait.
        /// </summary>
        bool _timeoutelapsed = false;
        /// <summary>
        /// Both timers are one-shot; TickTack is re-armed at the end of its own callback, so the
        /// 500 ms counts from the end of each exchange.
        /// </summary>
        Timer TickTack = new Timer();
        Timer Timeout = new Timer();
        List<WinchMessageQueueItem> _messageQueue = new List<WinchMessageQueueItem>();
        /// <summary>
        /// Raised one step by each missed reply and reset to Ok when a reply starts in time.
        /// </summary>
        ConnectionStates _timeoutelapsedCounter = ConnectionStates.Ok;

        /// <summary>
        /// Kept as fields so that the same delegate instances can be detached again in
        /// StartCommunication and StopCommunication.
        /// </summary>
        ElapsedEventHandler TickTack_Handler;
        ElapsedEventHandler Timeout_Handler;
        private string _ConfigFilename;

        public string ConfigFilename // property
        {
            get { return _ConfigFilename; }   // get method
            private set { _ConfigFilename = value; }  // set method
        }

        /// <summary>
        /// Initialize Winch
        /// </summary>
        public WinchControlClass()
        {
            TickTack.AutoReset = false;
            TickTack.Interval = 500;
            Timeout.AutoReset = false;
            Timeout.Interval = 2000;
            TickTack_Handler = new System.Timers.ElapsedEventHandler(TickTack_Callback);
            Timeout_Handler = new System.Timers.ElapsedEventHandler(Timeout_Callback);
            // The default settings file is winch.xml in a fixed subfolder of the common
            // application data folder.
            string FilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\VelvaVio\Sensors";
            _ConfigFilename = Path.Combine(FilePath, "winch.xml");
            Config = new WincConfig();
        }

        /// <summary>
        /// Loads settings from Winch config. file
        /// </summary>
        /// <param name="file">Winch config. file to load. If nothing is specified is loaded default applicationdata folder</param>
        public void LoadWinchConfig(string file = "")
        {
            // An empty argument means the default file. A file that is missing or cannot be
            // deserialized leaves Config and the port unchanged and reports nothing.
            if (file == string.Empty)
            {
                file = _ConfigFilename;
            }

            if (File.Exists(file) && Serializer.CanDeserializeInto<WincConfig>(file))
            {
                Config = Serializer.Deserialize<WincConfig>(file);
                // The property setter also sets the static protocol flag used when framing
                // telegrams, not only Config.
                isQPLCprotocol = Config.isQprotocol;
                // NOTE ParityBit and StopBits are fixed, not in config file
                if (Config.Enabled)
                    StartCommunication(new SerialPort(Config.ComportName, Config.Baudrate, Parity.None, 8, StopBits.One));
            }
        }

        /// <summary>
        /// Saves settings to Winch config. file
        /// </summary>
        /// <param name="file">Winch config. file to save. If nothing is specified is saved default applicationdata folder</param>
        public void SaveWinchConfig(string file = "")
        {
            if (file == string.Empty)
            {
                file = _ConfigFilename;
            }
            // Writes Config as it stands; its port name and baud rate are those of the port last
            // assigned through SerialPort or SetSerialPort.
            Serializer.Serialize(Config, file);
        }

        /// <summary>
        /// Initialize Communication
        /// </summary>
        public void StartCommunication(SerialPort serialPort)
        {
            // Just in case a port is already open
            if (SerialPort != null && SerialPort.IsOpen)
            {
                SerialPort.Close();
            }
            // The property setter copies the port name and baud rate into Config, so the argument
            // must not be null.
            SerialPort = serialPort;
            try
            {
                // If Open throws, nothing after it runs, so Enabled is not set and no timer is
                // armed. UnauthorizedAccessException shows a message box, while any other
                // exception is ignored.
                SerialPort.Open();
                // The Enabled setter also updates Config.Enabled and calls enableStateHandler.
                Enabled = true;
                TickTack.AutoReset = false;
                TickTack.Interval = 500;
                // Removed first, so a second start does not double the polling.
                TickTack.Elapsed -= TickTack_Handler;
                TickTack.Elapsed += TickTack_Handler;
                Timeout.AutoReset = false;
                Timeout.Interval = 2000;
                Timeout.Elapsed -= Timeout_Handler;
                Timeout.Elapsed += Timeout_Handler;
                // Starts polling; the first tick runs 500 ms later.
                TickTack.Enabled = true;
            }
            catch (UnauthorizedAccessException)
            {
                System.Windows.Forms.MessageBox.Show("Comport not available.");
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Stops both timers, detaches their handlers and closes the port. Enabled and
        /// Config.Enabled keep their values, so a config saved afterwards still starts
        /// communication when it is loaded.
        /// </summary>
        public void StopCommunication()
        {
            Timeout.Enabled = false;
            TickTack.Enabled = false;

            if (TickTack_Handler != null)
                TickTack.Elapsed -= TickTack_Handler;

            if (Timeout_Handler != null)
                Timeout.Elapsed -= Timeout_Handler;

            if (null != SerialPort && SerialPort.IsOpen)
            {
                SerialPort.Close();
            }
        }

        /// <summary>
        /// Runs every 500 ms. Only the head of the queue is consumed per tick; a read request is sent
        /// before the parameter write.
        /// </summary>
        private void TickTack_Callback(object Sender, EventArgs e)
        {
            try
            {
                // A disabled or closed port makes the tick do nothing except re-arm the timer.
                if (_enabled && null != _serialPort && _serialPort.IsOpen)
                {
                    if (_messageQueue.Count > 0)
                    {
                        // Write items carry a List<UInt16>; read items from requestRegister carry
                        // a byte count instead.
                        if (_messageQueue[0].Data is List<UInt16>)
                        {
                            int reg = _messageQueue[0].Register;
                            List<UInt16> values = _messageQueue[0].Data as List<UInt16>;
                            // Example: register 0x1512 with one value writes slot 2. The register
                            // and all of its values must fall in slots 0 to 3, otherwise the list
                            // indexer throws.
                            int index = reg - 0x1510;
                            foreach (UInt16 val in values)
                            {
                                SendParameterList[index] = val;
                                index++;
                            }
                            if (SendParameterList.Count == 3)
                            {
                                SendParameterList.Add(0x01);
                            }
                        }
                        else
                        {
                            // A read item is sent straight away, and its reply goes through the
                            // same parser as a status reply.
                            sendTelegramm(_messageQueue[0].Register, _messageQueue[0].Data, true);
                        }
                        // Removing the head takes the same lock as add2MessageQueue, because
                        // callers enqueue from other threads.
                        lock (_messageQueue) _messageQueue.RemoveAt(0);
                        // Forces the parameter write on this same tick, so a consumed command
                        // reaches the controller within one tick.
                        ticktack = true;
                    }
                    // With an empty queue the ticks alternate: status read, parameter write,
                    // status read, and so on, so the block is written about once per second plus
                    // exchange time.
                    if (ticktack)
                            {
                                sendTelegramm(0x1510, SendParameterList, false);
                            }
                            else
                            {
                                // Reads five words from 0x1600; sendTelegramm decodes them as
                                // tension, speed, length, control and the status bits.
                                sendTelegramm(0x1600, 5, true);  // just get status
                            }
                    ticktack = !ticktack;
                }
            }
            finally
            {
                // Re-armed even when disabled or when the exchange threw, so polling resumes as
                // soon as the port is enabled or works again.
                TickTack.Enabled = true;
            }
        }

        /// <summary>
        /// Each expiry moves the state one step: Ok, PossibleLoss, Strike1, Strike2, Lost. Four
        /// missed replies in a row give Lost, which stays until a reply arrives in time.
        /// </summary>
        private void Timeout_Callback(object Sender, EventArgs e)
        {
            _timeoutelapsed = true;
            switch (_timeoutelapsedCounter)
            {
                case ConnectionStates.Ok: _timeoutelapsedCounter = ConnectionStates.PossibleLoss; break;
                case ConnectionStates.PossibleLoss: _timeoutelapsedCounter = ConnectionStates.PossibleLossStrike1; break;
                case ConnectionStates.PossibleLossStrike1: _timeoutelapsedCounter = ConnectionStates.PossibleLossStrike2; break;
                case ConnectionStates.PossibleLossStrike2: _timeoutelapsedCounter = ConnectionStates.Lost; break;
                case ConnectionStates.Lost:
                default: break;
            }
        }
        /// <summary>
        /// Called right after a telegram is written; the 2000 ms wait runs once and ends the busy
        /// wait in sendTelegramm.
        /// </summary>
        private void Timeout_Start()
        {
            _timeoutelapsed = false;
            Timeout.Enabled = true;
        }
        /// <summary>
        /// Resets the escalation to Ok, because a reply started before the deadline.
        /// </summary>
        private void Timeout_Stop()
        {
            _timeoutelapsedCounter = ConnectionStates.Ok;
            Timeout.Enabled = false;
        }


        public void add2MessageQueue(WinchMessageQueueItem Message)
        {
            // The tick removes the queue head on a pool thread, so both take the same lock.
            lock (_messageQueue) _messageQueue.Add(Message);
        }

        /// <summary>
        /// Returns null unless a port is set and Enabled is true.
        /// </summary>
        public PortConfig GetPortConfig()
        {
            if (_serialPort != null && _enabled) {
                return new PortConfig(_serialPort.PortName, _serialPort.BaudRate, "Winch") { Manufacturer = PortConfig.ManufacturerCode.Generic, ComPort = _serialPort };
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Port property
        /// </summary>
        public SerialPort SerialPort
        {
            get { return _serialPort; }
            set
            {
                // The value must not be null, because its port name and baud rate are read into
                // Config.
                _serialPort = value;
                Config.SerialPort = _serialPort;
                Config.ComportName = _serialPort.PortName;
                Config.Baudrate = _serialPort.BaudRate;
            }
        }
        /// <summary>
        /// Called with the new state each time Enabled is assigned.
        /// </summary>
        public FrmMain.boolDelegate enableStateHandler = null;

        private void OnEnable(bool state)
        {
            if (enableStateHandler != null)
                enableStateHandler(state);
        }

        /// <summary>
        /// Updated only by W-protocol replies, and not included in WinchEventArgs.
        /// </summary>
        public bool InverterFault
        {
            get { return _inverterFault; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                // Disabling closes the port but leaves the timer running; ticks then do nothing
                // until the port is enabled and open again.
                if (!value && _serialPort != null && _serialPort.IsOpen)
                {
                    _serialPort.Close();
                }
                _enabled = value;
                Config.Enabled = value;
                OnEnable(_enabled);
            }
        }

        /// <summary>
        /// Setting this changes the framing of the next telegram and how the status word is
        /// decoded; it is mirrored into Config.
        /// </summary>
        public bool isQPLCprotocol
        {
            get { return _isQPLCselect; }
            set
            {
                _isQPLCselect = value;
                Config.isQprotocol = _isQPLCselect;
            }
        }
        /// <summary>
        /// Ok after any reply that arrives in time; Lost after four missed replies in a row or a
        /// W-protocol status word with bit 2 set.
        /// </summary>
        public ConnectionStates CommunicationError
        {
            get { return _timeoutelapsedCounter; }
        }

        public double CableSpeeed
        {
            // The raw value is in tenths: a raw 25 gives 2.5.
            get { return _CableSpeeed / 10.0; }
            private set { }
        }
        public double Tension
        {
            get { return _tension; }
        }
        public int CableLength
        {
            // Zero when the last length word parsed as negative.
            get { return _CableLength; }
        }

        public int WinchControl
        {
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
            get { return _haulState; }
        }


        public event WinchEventHandler DataRecievdHandler;
        
        protected virtual void OnNewDataArrived(WinchEventArgs e)
        {
            if (DataRecievdHandler != null)
                DataRecievdHandler(this, e);
        }

        /// <summary>
        /// Unlike StartCommunication, this opens the port without catching errors and neither sets
        /// Enabled nor arms the timers.
        /// </summary>
        public void SetSerialPort(SerialPort serialPort)
        {
            if (_serialPort != null && _serialPort.IsOpen)
            {
                _serialPort.Close();
            }
            _serialPort = serialPort;
            _serialPort.Open();
            Config.SerialPort = _serialPort;
            Config.ComportName = _serialPort.PortName;
            Config.Baudrate = _serialPort.BaudRate;
        }

        /// <summary>
        /// Sent as two hex digits each at the start of every telegram: destination first, giving
        /// "00FF".
        /// </summary>
        private byte _source = 0xff;
        private byte _destination = 0;

        /// <summary>
        /// The sum of the character codes, wrapping modulo 256; for example, "AB" gives 65 + 66 =
        /// 131, which prints as "83".
        /// </summary>
        private static Byte calcChecksum(String Input)
        {
            Byte sum = 0;

            for (int i = 0; i < Input.Length; ++i)
                sum += (Byte)Input[i];

            return sum;
        }

        /// <summary>
        /// Skips leading control characters and returns everything from the first printable
        /// character up to and including ETX (0x03). Returns an empty string if no ETX follows.
        /// </summary>
        private static String extractPayload(char[] Input)
        {
            bool start = false;
            StringBuilder text = new StringBuilder();
            foreach (char ch in Input)
            {
                if (ch >= ' ') start = true; // Ignore control characters
                if (start) text.Append(ch);
                if (ch == 0x03) return text.ToString();
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns the printable characters between ETX and the next control character, which is
        /// normally CR. Returns an empty string if either is missing.
        /// </summary>
        private static String extractChecksum(char[] Input)
        {
            bool extract = false;
            StringBuilder text = new StringBuilder();
            foreach (char ch in Input)
            {
                if (ch == 0x03) extract = true;
                else if (extract)
                {
                    if (ch >= ' ') text.Append(ch); // Ignore control characters
                    else return text.ToString();
                }
            }
            return String.Empty;
        }
        /// <summary>
        /// The request is ENQ, then the text destination, source, protocol letter, R or W, "0",
        /// "00" in Q mode only, "D" plus the four-digit register, then either the read count or the
        /// word count plus four-digit words, then the two-digit checksum and CR LF. Example: a Q
        /// status read gives "00FFQR000D160005", whose checksum of 911 mod 256 prints as "8F".
        /// Always returns 0.
        /// </summary>
        private int sendTelegramm(int StartRegister, object Values, bool ReadFlag = true)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0:X2}", _destination);
            sb.AppendFormat("{0:X2}", _source);
            if (_isQPLCselect)
            {
                sb.Append("Q");
            }
            else
            {
                sb.Append("W");
            }
            if (ReadFlag)
            {
                sb.Append("R");
            }
            else
            {
                sb.Append("W");
            }
            sb.Append("0");
            if (_isQPLCselect)
            {
                sb.Append("00");
            }
            sb.AppendFormat("D{0:X4}", StartRegister);
            if (ReadFlag)
            {
                // Values is a boxed count here, either 5 from the tick or a byte from
                // requestRegister; it prints as two hex digits.
                sb.AppendFormat("{0:X2}", Values);
            }
            else
            {
                List<UInt16> list = Values as List<UInt16>;
                sb.AppendFormat("{0:X2}", list.Count);
                foreach (UInt16 val in list)
                {
                    sb.AppendFormat("{0:X4}", val);
                }
            }
            String packet = sb.ToString();

            // The extra five bytes are ENQ, the two checksum digits, CR and LF; the checksum
            // covers only the text between them.
            Byte[] data = new Byte[packet.Length + 5];

            String hex = calcChecksum(packet).ToString("X2");

            data[0] = 0x05;
            int index = 1;
            foreach (char ch in packet)
                data[index++] = (Byte)ch;
            data[index++] = (Byte)hex[0];
            data[index++] = (Byte)hex[1];
            data[index++] = 0x0D;
            data[index++] = 0x0A;
            if (_serialPort.IsOpen)
            {
                // The whole exchange runs under the port lock, so a read item and the regular
                // write on the same tick follow one another.
                lock (_SerialPortLocker)
            {
                if (null != _serialPort && _serialPort.IsOpen)
                {
                    _serialPort.Write(data, 0, index);
                    Timeout_Start();
                    while (_serialPort.IsOpen && _serialPort.BytesToRead == 0 && (false == _timeoutelapsed)) ;
                    // A reply that began in time resets the missed-reply count to Ok.
                    if (false == _timeoutelapsed) Timeout_Stop();
                }
                List<char> list = new List<char>();
                char[] text = null;
                int start = 0;
                // A started frame is read on until its LF, for at most the reply timeout.
                DateTime frameEnd = DateTime.Now.AddMilliseconds(Timeout.Interval);
                // Reading ends once nothing is pending and no frame is open, or when the deadline
                // passes in the middle of a frame.
                while (null != _serialPort && _serialPort.IsOpen && (_serialPort.BytesToRead > 0 || (start > 0 && DateTime.Now < frameEnd)))
                {
                    if (_serialPort.BytesToRead == 0) { System.Threading.Thread.Sleep(1); continue; }
                    char ch = (char)_serialPort.ReadByte();
                    // STX, NAK or ACK opens a frame and discards anything collected before it;
                    // bytes outside a frame are dropped.
                    if (ch == 0x02 || ch == 0x15 || ch == 0x06)
                    {
                        start = 1;
                        list.Clear();
                    }
                    if (start > 0) list.Add(ch);
                    if (ch == 0x0A)
                    {
                        text = list.ToArray();
                        // Frames of seven characters or fewer are dropped without parsing.
                        if (text.Length > 7)
                        {
                            int mask = 2;
                            int phase = 0;
                            int textIndex = 1;
                            String dataValue = String.Empty;
                            // Starts after the opening character and walks fixed-width hex fields,
                            // two characters while mask starts at 2 and four while it starts at 4,
                            // until CR or LF.
                            while (textIndex < text.Length && text[textIndex] != '\n' && text[textIndex] != '\r')
                            {
                                // ETX switches to the checksum field, so phase 7 always means the
                                // two digits after ETX.
                                if (text[textIndex] == 0x03)
                                {
                                    phase = 7;
                                    dataValue = String.Empty;
                                    mask = 2;
                                    textIndex++;
                                    if (textIndex >= text.Length) break;
                                }
                                dataValue += text[textIndex++];
                                if ((--mask) == 0)
                                {
                                    Int16 parsedValue;
                                    // Four hex digits parse as a signed 16-bit value, so "FFFF"
                                    // gives -1. A field that fails to parse ends all parsing:
                                    // fields already stored keep their new values, and no event is
                                    // raised.
                                    if (!Int16.TryParse(dataValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out parsedValue))
                                        break;
                                    int val = parsedValue;
                                    switch (phase)
                                    {
                                        // The first two two-digit fields are parsed but not kept;
                                        // the reply then carries five four-digit words.
                                        case 0: mask = 2; break;
                                        case 1: mask = 4; break;
                                        case 2: _tension = val; mask = 4; break;
                                        case 3: _CableSpeeed = val; mask = 4; break;
                                        // Negative words, 0x8000 and above, store 0.
                                        case 4: if (val >= 0x0000 && val <= 0x7FFF) _CableLength = val; else _CableLength = 0; mask = 4; break;
                                        // Values outside 0 to 2 are ignored and the previous value
                                        // is kept.
                                        case 5: if (val >= 0 && val <= 2) _WinchControl = val; mask = 4; break;
                                        case 6:
                                            // Bits 0 and 1 are the same in both protocols. Example
                                            // in Q mode: 0x0081 sets running and gives haul state
                                            // (0x81 >> 7) & 3 = 1.
                                            _WinchRunningState = ((val & 0x0001) != 0);
                                            _EmergencyStopsState = ((val & 0x0002) != 0);
                                            {
                                                int tempHaulState = 0;
                                                if (_isQPLCselect)
                                                {
                                                    // Q layout: bits 2 to 6 are single flags, the haul
                                                    // state comes from bits 7 and 8, bit 8 also sets the
                                                    // level-wind manual flag, and bit 9 is the
                                                    // level-wind position fault.
                                                    _ThermistorErrorState = ((val & 0x0004) != 0);
                                                    _ProfibusErrorState = ((val & 0x0008) != 0);
                                                    _ResetWireLengthState = ((val & 0x0010) != 0);
                                                    _AinErrorState = ((val & 0x0020) != 0);
                                                    _AoutErrorState = ((val & 0x0040) != 0);
                                                    tempHaulState = (val >> 7) & 0x03;
                                                    _LevelWindInManualeState = ((val & 0x0100) != 0);
                                                    _FaultLevelWindPositionState = ((val & 0x0200) != 0);
                                                }
                                                else
                                                {
                                                    // W layout: bit 2 forces CommunicationError to Lost
                                                    // until the next reply that arrives in time, bit 4
                                                    // is the inverter fault, bit 5 is the output error,
                                                    // and bits 10 and 11 give the haul state. The other
                                                    // Q-only flags keep their old values.
                                                    if ((val & 0x0004) != 0)
                                                        _timeoutelapsedCounter = ConnectionStates.Lost;
                                                    _inverterFault = ((val & 0x0010) != 0);
                                                    _AoutErrorState = ((val & 0x0020) != 0);
                                                    tempHaulState = (val >> 10) & 0x03;
                                                }
                                                // A haul value of 3 is ignored and the previous
                                                // state is kept.
                                                if (tempHaulState >= 0 && tempHaulState <= 2)
                                                    _haulState = tempHaulState;
                                            }
                                            mask = 2; break;
                                        case 7:
                                            mask = 2;
                                            // The fields above are already stored before this
                                            // check; the checksum only decides whether
                                            // DataRecievdHandler gets a snapshot.
                                            String payloadString = extractPayload(text);
                                            String checksumString = extractChecksum(text);
                                            hex = calcChecksum(payloadString).ToString("X2");
                                            if (hex.Equals(checksumString))
                                            {
                                                WinchEventArgs args = new WinchEventArgs(_tension, _CableSpeeed, _CableLength, _WinchControl,
                                                    _WinchRunningState, _EmergencyStopsState, _ThermistorErrorState, _ProfibusErrorState,
                                                    _ResetWireLengthState, _AinErrorState, _AoutErrorState, _LevelWindInManualeState,
                                                    _FaultLevelWindPositionState, _haulState);
                                                OnNewDataArrived(args);
                                            }
                                            break;
                                        default: break;
                                    }
                                    phase++;
                                    dataValue = String.Empty;
                                }
                            }
                        }
                        // Closes the frame, so the next reply must begin again with STX, NAK or
                        // ACK.
                        start = 0;
                    }
                }
            }
        }
        return 0;
    }

        /// <summary>
        /// Only enqueues a write; the next tick copies the values into SendParameterList slots.
        /// destination and source are not used. Always returns 0.
        /// </summary>
        public int setRegister(UInt16 Register, List<UInt16> Values, byte destination = 0, byte source = 0xff)
        {
            WinchMessageQueueItem item = new WinchMessageQueueItem(Register, Values, false);
            add2MessageQueue(item);
            return 0;
        }

        /// <summary>
        /// Enqueues a read of Count registers, which the next tick sends before its parameter
        /// write.
        /// </summary>
        public int requestRegister(UInt16 Register, byte Count = 1, byte destination = 0, byte source = 0xff)
        {
            WinchMessageQueueItem item = new WinchMessageQueueItem(Register, Count, true);
            add2MessageQueue(item);
            return 0;
        }

        public int setCableSpeed(float speed)
        {
            List<UInt16> data = new List<UInt16>();
            // Scales to tenths with Convert.ToInt16, which rounds to the nearest integer and
            // throws OverflowException beyond the Int16 range. A negative speed keeps its
            // two's-complement bits, so -1.5 gives 0xFFF1.
            UInt16 value_uint16 = (UInt16) Convert.ToInt16(speed * 10);
            data.Add(value_uint16);
            data.Add(0x0000);
            data.Add(0x0001);
            // Fills slots 0 to 2, so setting a speed also puts 0 in the reset slot and 1 in the
            // start slot.
            return setRegister(0x1510, data, 0, 0xff);
        }

        public int resetCableLength()
        {
            List<UInt16> data = new List<UInt16>();
            data.Add(1);
            // Slot 1 stays 1 in every later write until setCableSpeed puts 0 there.
            return setRegister(0x1511, data, 0, 0xff);
        }

        public int StartWinch()
        {
            List<UInt16> data = new List<UInt16>();
            data.Add(1);
            // StartWinch and StopWinch share slot 2, and the last call wins.
            return setRegister(0x1512, data, 0, 0xff);
        }

        public int StopWinch()
        {
            List<UInt16> data = new List<UInt16>();
            data.Add(0);
            return setRegister(0x1512, data, 0, 0xff);
        }

        public int PingPLC()
        {
            List<UInt16> data = new List<UInt16>();
            data.Add(1);
            // Sets slot 3, which already starts as 1.
            return setRegister(0x1513, data, 0, 0xff);
        }
    }
}
