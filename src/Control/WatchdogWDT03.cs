/*
 * Runs a watchdog device on a serial port shared through SerialPortManager with a fixed handshake:
 * module name, firmware version, watchdog status, then enable with the timeout. Each request goes
 * out only after a reply to the one before. The connect timer resends the first request every 5 s
 * until bytes arrive, and once the enable is answered the polling timer sends a host-OK telegram
 * every 5 s. Incoming bytes are framed from '!' to carriage return, and _lastTelegramSent links
 * each reply to the request it answers. Shutdown sends the disable telegram and detaches the
 * timers and the port handler.
 */
using System;
using System.IO.Ports;
using System.Timers;
using OceanView;
using OceanView.Model;
using IWatchdogTimer = OceanView.Interfaces.IWatchdogTimer;

namespace OceanView.Control
{
    class WatchdogWdt03 : IWatchdogTimer
    {
        private enum Comstate
        {
            Idle,
            StartSignReceived
        }

        /// <summary>
        /// Each request is its own type whose Message is the exact ASCII text written to the port;
        /// replies are routed by the type of the request last sent.
        /// </summary>
        interface IWatchdogTelegram
        {
            string Message { get; }
        }

        private class RequestModuleNameTelegram : IWatchdogTelegram
        {

            public string Message => "$01M\r";
        }

        private class RequestFirmwareVersionTelegram : IWatchdogTelegram
        {

            public string Message => "$01F\r";
        }

        private class RequestWatchdogStatusTelegram : IWatchdogTelegram
        {

            public string Message => "~012\r";
        }

        private class EnableAndSetTimeoutTelegram : IWatchdogTelegram
        {
            private readonly int _timeout;
            private readonly int _enable;

            /// <summary>
            /// The flag becomes the digit 1 or 0 ahead of four hex digits of timeout, e.g. 333
            /// enabled gives "~0131014D\r".
            /// </summary>
            public EnableAndSetTimeoutTelegram(int timeout, bool enable)
            {
                _timeout = timeout;
                if (enable)
                {
                    _enable = 1;
                }
                else
                {
                    _enable = 0;
                }
                // Keeps the value within four hex digits: 70000 becomes 4464 and -1 becomes 65535.
                _timeout &= 0xFFFF;
            }

            public string Message => string.Format("~013{0}{1:X4}\r", _enable, _timeout);
        }

        private class HostOkTelegram : IWatchdogTelegram
        {
            public string Message => "~**\r";
        }

        private Comstate _comstate = Comstate.Idle;
        /// <summary>
        /// Set by SendTelegram just before writing, so any reply is taken as the answer to this
        /// request.
        /// </summary>
        private IWatchdogTelegram _lastTelegramSent;

        /// <summary>
        /// Holds a reply still being framed; kept as a field so a reply split over several
        /// DataReceived events is joined.
        /// </summary>
        private string _inBuffer = string.Empty;
        /// <summary>
        /// System.Timers.Timer repeats by default, so both timers fire every 5000 ms until stopped.
        /// </summary>
        private readonly Timer _tConnect = new Timer(5000);
        private readonly Timer _tPolling = new Timer(5000);
        private SerialPort _comPort;
        private int _timeout;
        private readonly SerialPortManager _portManager;

        public WatchdogWdt03(IApplicationContext context)
        {
            _portManager = context.GetService<SerialPortManager>();
            _tConnect.Elapsed += ConnectOnElapsed;
            _tPolling.Elapsed += PollingOnElapsed;
        }

        private void PollingOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            SendTelegram(new HostOkTelegram());
        }

        private void ConnectOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            SendTelegram(new RequestModuleNameTelegram());
        }

        /// <summary>
        /// Any incoming data stops the connect retries, even bytes that never form a complete
        /// reply.
        /// </summary>
        private void ComPortOnDataReceived(object sender, SerialDataReceivedEventArgs serialDataReceivedEventArgs)
        {
            _tConnect.Stop();
            while (_comPort.BytesToRead > 0)
            {
                int b = _comPort.ReadByte();
                switch (_comstate)
                {
                    case Comstate.Idle:
                        // In Idle, bytes before the '!' start sign are dropped.
                        if (b == '!') // 0x21
                        {
                            _comstate = Comstate.StartSignReceived;
                            _inBuffer += ((char)b).ToString();
                        }
                        break;
                    case Comstate.StartSignReceived:
                        _inBuffer += ((char)b).ToString();
                        // The carriage return ends a reply; the buffer is cleared before
                        // ReceivedAnswer, which may send the next request at once.
                        if (b == '\r') // 0x0D
                        {
                            string answer = _inBuffer;
                            _inBuffer = string.Empty;
                            ReceivedAnswer(answer);
                        }
                        break;
                    default:
                        // Not reachable with the two defined states.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// The reply's content is not inspected; its arrival alone advances the handshake. Replies
        /// to host-OK or to the disable telegram match no branch and change nothing.
        /// </summary>
        private void ReceivedAnswer(string answer)
        {
            if (_lastTelegramSent == null) return;

            if (_lastTelegramSent.GetType() == typeof(RequestModuleNameTelegram))
            {
                SendTelegram(new RequestFirmwareVersionTelegram());
                return;
            }
            if (_lastTelegramSent.GetType() == typeof(RequestFirmwareVersionTelegram))
            {
                SendTelegram(new RequestWatchdogStatusTelegram());
                return;
            }
            if (_lastTelegramSent.GetType() == typeof(RequestWatchdogStatusTelegram))
            {
                SendTelegram(new EnableAndSetTimeoutTelegram(_timeout, true));
                return;
            }
            if (_lastTelegramSent.GetType() == typeof(EnableAndSetTimeoutTelegram))
            {
                // From here on host-OK telegrams keep going out every 5 s.
                _tPolling.Start();
            }
        }

        /// <summary>
        /// With no port assigned, nothing is sent and _lastTelegramSent stays as it was.
        /// </summary>
        private void SendTelegram(IWatchdogTelegram telegram)
        {
            if (_comPort == null)
                return;

            // A closed port is passed to SerialPortFixer by name and then reopened before writing.
            if (!_comPort.IsOpen)
            {
                SerialPortExtensions.SerialPortFixer.Execute(_comPort.PortName);
                _comPort.Open();
            }

            _lastTelegramSent = telegram;
            _comPort.Write(telegram.Message);
        }
        #region*** implementation of IWatchdogTimer interface

        public string Name => "ICP-DAS WDT-03 Watchdog Timer";

        /// <summary>
        /// The first request is sent directly and the connect timer repeats it if no data comes
        /// back.
        /// </summary>
        public void InitializeAndSetTimeout(PortConfig port, int timeoutSeconds)
        {
            // Convert seconds in temp. value
            _timeout = (int)(timeoutSeconds * 33.33f);
            // For example, 10 seconds gives 333.3, truncated to 333, which the mask leaves
            // unchanged.
            _timeout &= 0xFFFF;

            SerialPort internalPort = _portManager.GetPortByName(port.PortName);
            // An unknown port name starts nothing, and a later Shutdown then sends nothing.
            if (internalPort != null)
            {
                _comPort = internalPort;
                _comPort.BaudRate = port.Baudrate;
                // Attached to the port instance the port manager hands out, so the handler must be
                // detached again in Shutdown.
                _comPort.DataReceived += ComPortOnDataReceived;
                _tConnect.Start();
                SendTelegram(new RequestModuleNameTelegram());
            }
        }

        public void Shutdown()
        {
            // The timers are stopped and the handlers detached, also from the shared port, so
            // a watchdog initialized later on that port gets its answers alone.
            SendTelegram(new EnableAndSetTimeoutTelegram(_timeout, false));
            _tConnect.Stop();
            _tPolling.Stop();
            _tConnect.Elapsed -= ConnectOnElapsed;
            _tPolling.Elapsed -= PollingOnElapsed;
            if (_comPort != null)
                _comPort.DataReceived -= ComPortOnDataReceived;
        }
        #endregion
    }
}
