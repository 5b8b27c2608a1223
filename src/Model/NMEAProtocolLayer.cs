/*
 * Frames NMEA telegrams from a serial port byte by byte, or relays ready telegrams from a
 * TelnetCom link, and raises both the parsed telegram and the raw bytes as events. The constructor
 * used picks the transport. The serial one subscribes to DataReceived and runs a two-state machine
 * (Idle, StartSignReceived) that collects bytes from the start sign up to a line feed, hands the
 * text to an NmeaTelegramFactory and raises NMEATelegramReceived. The Telnet one forwards that
 * client's own events. A one-shot timer, restarted on each byte after the start sign, drops a
 * stalled partial frame. SendTelegram prefers the serial port when one was given.
 */
using System;
using System.Timers;
using OceanView.Interfaces;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;
using System.IO.Ports;

using OceanView.Ethernet;
using OceanView.SerialPortExtensions;

using OceanView.Model.Helpers;
using OceanView.Model.VelvaVio;

namespace OceanView.Model
{
    internal class NMEAProtocolLayer:IAbstractionLayer, IHardwareLayer, IDisposable
    {
        #region Fields and Properties

        private readonly SerialPort _serial;
        private readonly TelnetCom _tcpclient;
        /// <summary>
        /// Framing state, changed both by the receive handler and by the timeout handler.
        /// </summary>
        private ComState _comState;
        /// <summary>
        /// Bytes of the frame being assembled, beginning with the start sign; replaced by a new
        /// list at each start sign, so it is null until the first one arrives.
        /// </summary>
        private List<byte> _currentTransmission;
        /// <summary>
        /// Measures silence inside a frame; it is only running while the state is
        /// StartSignReceived.
        /// </summary>
        private readonly Timer _comTimeout;
        private readonly NmeaTelegramFactory _factory;
        #endregion

        #region Initialization

        #region Timemout Initialization

        /// <summary>
        /// Maximum gap in milliseconds between two bytes of one frame before the partial frame is
        /// dropped.
        /// </summary>
        private const double TimeoutTimeMs = 1500;

        #endregion

        public NMEAProtocolLayer(SerialPort serial)
        {
            _comTimeout = new Timer(TimeoutTimeMs);
            _comTimeout.Elapsed+=ComTimeoutOnElapsed;
            // One-shot: it fires once per Start, and the receive loop restarts it on every byte.
            _comTimeout.AutoReset = false;

            _comState = ComState.Idle;

            _serial = serial;
            _serial.DataReceived += SerialOnDataReceived;
            _factory = createTelegramFactory();

        }

        /// <summary>
        /// Shared by both constructors; registers the per-type telegram factories that Create
        /// chooses among when a frame's text is parsed.
        /// </summary>
        private NmeaTelegramFactory createTelegramFactory()
        {
            var factory = new NmeaTelegramFactory();
            factory.RegisterNewTelegramType<DatasetTelegramFactory>();
            factory.RegisterNewTelegramType<GenericTelegramFactory>();
            factory.RegisterNewTelegramType<GPSTelegramFactory>();
            factory.RegisterNewTelegramType<DeviceServiceStateFactory>();
            factory.RegisterNewTelegramType<PowerTimerIntervalTelegramFactory>();
            factory.RegisterNewTelegramType<PowerSystemOffTelegramFactory>();
            factory.RegisterNewTelegramType<AlarmTimerIntervalTelegramFactory>();
            factory.RegisterNewTelegramType<DeviceFileConfigurationTelegramFactory>();
            factory.RegisterNewTelegramType<SystemErrorMessageTelegramFactory>();
            factory.RegisterNewTelegramType<DataFileDownloadTelegramFactory>();
            factory.RegisterNewTelegramType<BMSTelegramFactory>();
            return factory;
        }

        #endregion
        public NMEAProtocolLayer(TelnetCom client)
        {
            _comTimeout = new Timer(TimeoutTimeMs);
            _comTimeout.Elapsed += ComTimeoutOnElapsed;
            _comTimeout.AutoReset = false;

            _comState = ComState.Idle;

            _tcpclient = client;
            // The Telnet client delivers whole telegrams and raw data itself, so no byte framing
            // or timeout handling runs in this mode.
            _tcpclient.SensorTelegramReceived += NMEAtelegramReceived;
            _tcpclient.LayerMessage += RawdataReceived;
            _factory = createTelegramFactory();
        }

        /// <summary>
        /// Abandons a partial frame after TimeoutTimeMs without a new byte; afterwards bytes are
        /// ignored for framing until the next start sign.
        /// </summary>
        private void ComTimeoutOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            _currentTransmission.Clear();
            _comState = ComState.Idle;
        }
        #region events & delegates
        public event NMEATelegramReceivedEventDelegate NMEATelegramReceived;

        public delegate void NMEATelegramReceivedEventDelegate(NmeaTelegram telegram);
        #endregion

        #region Event Handling

        /// <summary>
        /// Copies the delegate before the null test, so a handler removed between the test and the
        /// call cannot cause a null invocation.
        /// </summary>
        public void OnNMEATelegramReceived(NmeaTelegram telegram)
        {
            var handler = NMEATelegramReceived;
            if(handler != null ) handler(telegram);
        }

        public event LayerMessageEventDelegate LayerMessage;

        protected virtual void OnLayerMessage(ILayerMessageEventDelegateArgs args)
        {
           var handler = LayerMessage;
            if(handler != null) handler(this, args );
        }
        #endregion

        #region Communication Processing
        /// <summary>
        /// Drains every byte currently buffered in one pass. Framing state lives in fields, so a
        /// frame split across several DataReceived calls continues where the previous call stopped.
        /// </summary>
        private void SerialOnDataReceived(object sender, SerialDataReceivedEventArgs serialDataReceivedEventArgs)
        {
            var rawData = new List<byte>();

            var outdatedTelegram = false;

            while (_serial.IsOpen && _serial.BytesToRead > 0)
            {
                var received = (byte) _serial.ReadByte();
                rawData.Add(received);
                switch (_comState)
                {
                    case ComState.Idle:

                        // 0x24 is the ASCII '$' start sign. Bytes seen in Idle before it are not
                        // framed but still end up in rawData.
                        if (received == 0x24)
                        {
                            if (received == 0x3c)   // check to see if response message
                                outdatedTelegram = true;

                            _comState = ComState.StartSignReceived;
                            _currentTransmission = new List<byte>() { received };
                            _comTimeout.Start();
                        }
                        break;

                    case ComState.StartSignReceived:
                        _currentTransmission.Add(received);

                        // 0x0A (line feed) closes the frame; the carriage return before it has
                        // already been collected, so the text ends in "\r\n" as NmeaTelegram
                        // expects.
                        if (received == 0x0A)
                        {
                            var telegramText = new StringBuilder();
                            // Each byte becomes one char directly, so no text decoding is applied;
                            // bytes above 0x7F map to the same code point.
                            foreach (var character in _currentTransmission)
                            {
                                telegramText.Append((char)character);
                            }


                            if (!outdatedTelegram)
                            {
                                var telegram = _factory.Create(telegramText.ToString());
                                OnNMEATelegramReceived(telegram);
                            }

                            // Returns to Idle with the timer stopped, ready for the next '$'.
                            _currentTransmission.Clear();
                            _comTimeout.Stop();
                            _comState = ComState.Idle;
                        }
                        else
                        {
                            // Stop followed by Start restarts the countdown, so the timeout limits
                            // the gap between bytes, not the length of the whole frame.
                            _comTimeout.Stop();
                            _comTimeout.Start();
                        }

                        break;
                    default:
                        break;
                }

            }

            // Raised once per handler call with inbound set to true, after any telegram events
            // from the same batch, and even when no frame completed.
            OnLayerMessage(new SerialPortEvent(_serial.PortName, rawData.ToArray(), true));
        }


        private void NMEAtelegramReceived(object sender, NmeaTelegram telegram)
        {
            OnNMEATelegramReceived(telegram);
        }

        private void RawdataReceived(object sender, ILayerMessageEventDelegateArgs args)
        {
            OnLayerMessage(args);
        }

        #endregion
        #region Port Management

        /// <summary>
        /// Does nothing in Ethernet mode or when the port is already open; SerialPortFixer.Execute
        /// is run on the port name before each open.
        /// </summary>
        public void Open()
        {
            if (_serial == null || _serial.IsOpen)
                return;

            SerialPortFixer.Execute(_serial.PortName);
            _serial.Open();
        }


        public void Close()
        {
            // Does nothing in Ethernet mode, where there is no serial port.
            if (_serial != null && _serial.IsOpen)
                _serial.Close();
        }

        #endregion

        /// <summary>
        /// A closed port drops the data without an event. The outbound event is raised before
        /// Write, so listeners see the bytes even if Write then throws.
        /// </summary>
        private void sendSerial(string SendableData)
        {
            if (_serial.IsOpen)
            {
                byte[] data = Helpers.StringUtils.StringToByteArray(SendableData);
                OnLayerMessage(new SerialPortEvent(_serial.PortName, data, false));
                _serial.Write(SendableData);
            }

        }

        private void sendEthernet(string SendableData)
        {
            // TelnetCom reports the outbound bytes itself once they are written.
            _tcpclient.write(SendableData);

        }

        /// <summary>
        /// With a serial port given, the serial path is always taken, even when that port is
        /// closed.
        /// </summary>
        public void SendTelegram(NmeaTelegram tele)
        {
            if (_serial != null)
            {
                sendSerial(tele.GetSendableData());
            }
            else if (_tcpclient != null)
            {
                sendEthernet(tele.GetSendableData());
            }
            else
                return;
        }

        /// <summary>
        /// Sends the text exactly as given, so the caller supplies the header, checksum and CR LF.
        /// </summary>
        public void SendTelegram(string tele)
        {
            if (_serial != null)
            {
                sendSerial(tele);
            }
            else if (_tcpclient != null)
            {
                sendEthernet(tele);
            }
            else
                return;
        }

        /// <summary>
        /// Stops serial framing only; the Telnet subscriptions stay attached.
        /// </summary>
        public void Unsubscribe()
        {
            if (_serial != null)
                _serial.DataReceived -= SerialOnDataReceived;
        }

        public bool IsListening
        {
            // A network link has no port to open and counts as listening, as in NmeaSensor.
            get { return _serial == null || _serial.IsOpen; }

        }

        public bool SendWithChecksum { get; set; }

        public SerialPort Port
        {
            get { return _serial; }
        }

        #region IDisposable

        /// <summary>
        /// Detaches the serial and timer handlers only; the port stays open, the timer is not
        /// disposed and Telnet handlers remain, so Close must be called separately.
        /// </summary>
        public void Dispose()
        {
            if (_serial != null)
                _serial.DataReceived -= SerialOnDataReceived;

            _comTimeout.Elapsed -= ComTimeoutOnElapsed;
        }

        #endregion
        private enum ComState
        {
            Idle,
            StartSignReceived,

        }

        #region Serial Port
        /// <summary>
        /// Raw bytes tagged with the port name and direction: Inbound is true for received batches
        /// and false for data about to be written.
        /// </summary>
        internal class SerialPortEvent : ILayerMessageEventDelegateArgs
        {
            public SerialPortEvent(string portName, byte[] data, bool inbound)
            {
                PortName = portName;
                Data = data;
                Inbound = inbound;
            }

            public string PortName { get; private set; }

            public byte[] Data { get; private set; }

            public bool Inbound { get; private set; }
        }

        #endregion
    }
}
