/*
 * Drives a serial satellite modem by queuing AT commands and sending them one at a time, sending
 * the next only when the modem answers OK or ERROR. Incoming text is buffered, split on CR LF,
 * turned into return messages by the factory and raised as events, and the last recognised message
 * of each batch decides the next step. A write timeout or port fault switches the state to
 * Reconnecting, where a five-second timer sends AT probes until an OK arrives and the last
 * recorded command is resent. CheckConnection sends one AT and reports success on the first return
 * message, or failure after 500 ms. SbdTransmit splits text into 120-character chunks that are
 * queued as write and initiate-session pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;
using System.Linq;
using OceanView.Model.SatelliteModem.AtCommands;
using OceanView.Properties;

namespace OceanView.Model.SatelliteModem
{
    public class SerialModemBase : ModemBase
    {
        

        /// <summary>
        /// Receives ConnectionCheckSuccess on the first parsed return message after
        /// CheckConnection, or ConnectionCheckFailure when the port is null or the 500 ms timeout
        /// passes first.
        /// </summary>
        public delegate void ConnectionCheckCallbackDelegate(ConnectionCheckResult result);
        private const int DefaultBaudRate = 19200;
        /// <summary>
        /// Maximum characters per SBD chunk; a 250-character message becomes chunks of 120, 120 and
        /// 10.
        /// </summary>
        private const int DefaultSbdMessageLength = 120;
        /// <summary>
        /// Separates modem replies; text after the last terminator is kept as a partial line.
        /// </summary>
        private const string DefaultMessageTerminator = "\r\n";
        /// <summary>
        /// Static, so queue access and receive handling of every instance share one lock.
        /// </summary>
        private static readonly object KeyObject = new object();
        /// <summary>
        /// One-shot timer started by CheckConnection and stopped by the first return message.
        /// </summary>
        private readonly Timer _connectionCheckTimeout = new Timer(500) { AutoReset = false };
        /// <summary>
        /// Enabled at construction and fires every 5 s, but it only acts while the state is
        /// Reconnecting.
        /// </summary>
        private readonly Timer _reconnectionTimer = new Timer(5000) { AutoReset = true, Enabled = true };

        /// <summary>
        /// Queued by the constructor before anything else, so these are the first commands the
        /// modem receives.
        /// </summary>
        private readonly List<IAtCommand> _defaultInitCommands = new List<IAtCommand>
                                                                     {
                                                                         new SetEcho(false),
                                                                         new SetDtrOption(false),
                                                                         new SetFlowControlOption(SerialModemFlowControl.Disabled)
                                                                     };

        /// <summary>
        /// Sent commands stay in the list; _commandIndex walks through it, and the list is emptied
        /// only when the index reaches the end.
        /// </summary>
        private readonly List<IAtCommand> _commandQueue = new List<IAtCommand>();

        /// <summary>      
        /// Gets the Connection Port of the modem. The port must be open to function.
        /// </summary>
        public SerialPort ConnectionPort { get; }
        /// <summary>
        /// Position of the next command to send; equal to the queue count once every queued command
        /// has been sent.
        /// </summary>
        private int _commandIndex;
        /// <summary>
        /// Keeps an incomplete line between DataReceived events until its terminator arrives.
        /// </summary>
        private StringBuilder _inBuffer = new StringBuilder();
        /// <summary>
        /// Decides whether an OK or ERROR advances the queue, resends _lastCommand, or is ignored.
        /// </summary>
        private ModemState _modemState;

        /// <summary>
        /// Last command sent outside Reconnecting; it is resent after a reconnect and checked for
        /// SBD session retries.
        /// </summary>
        private IAtCommand _lastCommand;
        /// <summary>
        /// Most recent SBDI report parsed; its MoStatus decides whether a failed session is
        /// retried.
        /// </summary>
        private SbdiReportMessage _lastTransmissionReport;

        /// <summary>
        /// This constructor uses the serial port by injection. 
        /// </summary>
        /// <param name="connectionPort">The port to be used</param>
        public SerialModemBase([NotNull] SerialPort connectionPort)
        {
            TypeName = "BasicSerialModem";
            ConnectionPort = connectionPort;
            ConnectionPort.DataReceived += ConnectionPortOnDataReceived;
            ConnectionPort.BaudRate = DefaultBaudRate;
            ConnectionPort.Handshake = Handshake.RequestToSend;
            ConnectionPort.WriteTimeout = 500;
            ConnectionPort.DtrEnable = true;

            _connectionCheckTimeout.Elapsed += ConnectionCheckTimeoutOnElapsed;
            _reconnectionTimer.Elapsed += ReconnectionTimerOnElapsed;
            
            ReturnMessageFactory = new SerialModemBaseMessageFactory();

            // A closed port is opened here, so the init commands below can be written immediately.
            if (!ConnectionPort.IsOpen)
            {
                // Runs the same helper on the port name before every open, here and in
                // SendAtCommand.
                SerialPortExtensions.SerialPortFixer.Execute(ConnectionPort.PortName);
                ConnectionPort.Open();
            }

            foreach (var atCommand in _defaultInitCommands)
            {
                AddCommandToQueue(atCommand);
            }

            // Sets Working and sends only the first init command; each later one follows an OK or
            // ERROR reply.
            StartWorking();
        }

        private void ReconnectionTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            // SendAtCommand does not record commands while Reconnecting, so these probes leave the
            // failed command in _lastCommand for resending.
            if (_modemState == ModemState.Reconnecting)
            {   
                string.Format("Trying to reconnect modem....");
                SendAtCommand(new AttentionCommand());
            }
        }

        private void ConnectionCheckTimeoutOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            // Reports failure only if no return message has cleared the callback first; nulling it
            // prevents a second report.
            if (ConnectionCheckCallback != null)
            {
                ConnectionCheckCallback(new ConnectionCheckFailure());
                ConnectionCheckCallback = null;
            }
        }

        public SerialModemBaseMessageFactory ReturnMessageFactory { get; set; }

        public void CheckConnection(ConnectionCheckCallbackDelegate connectionCheckCallback)
        {
            ConnectionCheckCallback = connectionCheckCallback;

            if (ConnectionPort == null)
            {
                connectionCheckCallback(new ConnectionCheckFailure());
                return;
            }

            // Outside Reconnecting this probe becomes _lastCommand; whichever comes first, a
            // return message or the 500 ms timeout, reports the result.
            SendAtCommand(new AttentionCommand());
            _connectionCheckTimeout.Start();
        }

        private ConnectionCheckCallbackDelegate ConnectionCheckCallback { get; set; }

        public string TypeName { get; }

        /// <summary>
        /// Runs under the shared lock. It appends the available text, processes every complete
        /// line, keeps any trailing partial line, and then steps the command state machine.
        /// </summary>
        private void ConnectionPortOnDataReceived(object sender, SerialDataReceivedEventArgs serialDataReceivedEventArgs)
        {
            // Applying lock so that clearing command queue at both ends does not cause aborted threads
            lock (KeyObject)
            {
                IModemReturnMessage returnMessage = null;
                var port = sender as SerialPort;
                if (port == null) return;
                _inBuffer.Append(port.ReadExisting());
                var buffer = _inBuffer.ToString();
                // Until a CR LF arrives, everything stays buffered and nothing is parsed.
                if (!buffer.Contains(DefaultMessageTerminator))
                {
                    // No message received yet.
                    return;
                }
                var endsWithTerm = buffer.EndsWith(DefaultMessageTerminator);

                // Empty entries are dropped. For example, "OK\r\n+CSQ:5" splits into ["OK",
                // "+CSQ:5"]; only "OK" is processed, and "+CSQ:5" is kept for the next event.
                var splitMessages = buffer.Split(new[] { DefaultMessageTerminator }, StringSplitOptions.RemoveEmptyEntries);
                var messagesToBeProcessed = splitMessages.Length - 1;
                if (endsWithTerm)
                {
                    // If the message ends properly with a term; then the last split entry has to be processed
                    messagesToBeProcessed = splitMessages.Length;
                }

                for (var i = 0; i < messagesToBeProcessed; i++)
                {
                    var rawData = splitMessages[i];
                    // Lines for which the factory returns null raise no event and do not affect
                    // the decision below.
                    var returnMessageCandidate = ReturnMessageFactory.Produce(rawData);
                    if (returnMessageCandidate != null)
                    {
                        OnReturnMessageReceived(returnMessageCandidate);
                        // Only the last recognised message of this batch drives the state
                        // decision.
                        returnMessage = returnMessageCandidate;
                        if (returnMessageCandidate is SbdiReportMessage)
                        {
                            _lastTransmissionReport = returnMessageCandidate as SbdiReportMessage;
                        }
                    }
                }


                // Remove all but the last message (if message does not end with terminator) from the buffer
                _inBuffer = new StringBuilder();
                // A trailing partial line is carried over; with a terminator at the end, the
                // buffer starts empty.
                if (endsWithTerm == false)
                {
                    _inBuffer.Append(splitMessages[splitMessages.Length - 1]);
                }

                // Now it is time to determine what the modem is supposed to do next
                if (returnMessage is OkMessage && _modemState == ModemState.Reconnecting)
                {   
                    // Connection seems to be working. Send last command
                    _modemState = ModemState.Working;
                    // Resends the command whose write failed; if none was ever recorded,
                    // SendAtCommand ignores the null.
                    SendAtCommand(_lastCommand);
                }
                else if ((returnMessage is OkMessage || returnMessage is ErrorMessage) && _modemState == ModemState.Working)
                {
                    // modem is working (an ERROR still ends the command). Send next command!
                    if (_lastCommand is InitiateSbdSession && _lastTransmissionReport?.MoStatus == MoStatus.ErrorWhileSending  && RetryTransmits)
                    {
                        // Retries the session without advancing the queue, for as long as the
                        // stored report says ErrorWhileSending and RetryTransmits is set.
                        SendAtCommand(new InitiateSbdSession());
                        return;
                    }

                    // When the index reaches the end of the queue, the list is cleared and the
                    // modem goes Idle, so the next SbdTransmit restarts sending.
                    var nextCommand = GetNextCommand();
                    if (nextCommand == null)
                    {
                        ClearCommandQueue();
                        _modemState = ModemState.Idle;
                    }
                    else
                    {
                        SendAtCommand(nextCommand);
                    }
                }
            }
        }

        /// <summary>
        /// A null command is ignored, which is what happens when StartWorking finds an empty queue.
        /// </summary>
        public void SendAtCommand(IAtCommand command)
        {
            if (command == null)
            {
                return;
            }
            try
            {
                // This is recorded before opening and writing, so a retry after reconnecting
                // resends this command; the AT probes sent while reconnecting are not recorded.
                if (_modemState != ModemState.Reconnecting) _lastCommand = command;
                // A closed port is reopened and both buffers are discarded before writing, so
                // stale bytes are not mixed with the new exchange.
                if (!ConnectionPort.IsOpen)
                {
                    SerialPortExtensions.SerialPortFixer.Execute(ConnectionPort.PortName);
                    ConnectionPort.Open();
                    ConnectionPort.DiscardInBuffer();
                    ConnectionPort.DiscardOutBuffer();
                }
                var rawDataToTransmit = command.GetSendableAscii();
                string.Format("Send AT Command: {0} | RawData: {1}", command.GetHumanReadableText(), rawDataToTransmit);
                ConnectionPort.Write(rawDataToTransmit);
            }
            catch (Exception e)
            {
                // UnauthorizedAccessException only shows this box; the modem state is left as it
                // was.
                if (e is UnauthorizedAccessException)
                {
                    MessageBox.Show("Port was inaccessible. Maybe another program is using it, or it was disconnected?");
                }

                // A write timeout, or a port that fails to open or write, moves the modem to
                // Reconnecting, so the reconnection timer probes it and then resends the command.
                if (e is TimeoutException)
                {
                    // Only a write timeout raises ModemError; the IO and invalid-operation cases
                    // below change state silently, and any other exception is swallowed.
                    _modemState = ModemState.Reconnecting;
                    OnModemError(new WriteTimeoutError());
                }
                else if (e is IOException || e is InvalidOperationException)
                {
                    _modemState = ModemState.Reconnecting;
                }
            }
        }

        /// <summary>
        /// Any return message completes a pending connection check before the event is raised,
        /// whether or not it answers the AT probe.
        /// </summary>
        protected override void OnReturnMessageReceived(IModemReturnMessage args)
        {
            string.Format("SerialModemMessage received: {0}", args.GetReadableText());

            if (ConnectionCheckCallback != null)
            {
                _connectionCheckTimeout.Stop();
                ConnectionCheckCallback(new ConnectionCheckSuccess(this));
                ConnectionCheckCallback = null;
            }

            base.OnReturnMessageReceived(args);

        }


        /// <summary>
        /// The parameters are not used; the method only opens a closed port.
        /// </summary>
        public override void Connect(IConnectionParams p)
        {
            if (!ConnectionPort.IsOpen)
            {
                ConnectionPort.Open();
            }
        }

        /// <summary>
        /// Unsubscribes the timeout and data handlers and stops reconnect probing before closing,
        /// so no late events act on a closed port.
        /// </summary>
        public override void Disconnect()
        {
            _connectionCheckTimeout.Elapsed -= ConnectionCheckTimeoutOnElapsed;
            ConnectionPort.DataReceived -= ConnectionPortOnDataReceived;
            _reconnectionTimer.Stop();
            ConnectionPort.Close();
        }

        public override void SbdTransmit(string message)
        {
            // Split message into short bursts
            string.Format("SerialModemBase.TransmitData -> Data: {0}", message);

            // An empty message produces no chunks, so nothing is queued and work is not started.
            var dataPosition = 0;
            var messageChunks = new List<string>();
            while (dataPosition < message.Length)
            {
                var remainingMessageLength = message.Length - dataPosition;
                if (remainingMessageLength > DefaultSbdMessageLength)
                {
                    remainingMessageLength = DefaultSbdMessageLength;
                }
                // Takes at most 120 characters from dataPosition; the final chunk is shorter when
                // fewer remain.
                var partialMessageContent = message.Substring(dataPosition, remainingMessageLength);
                messageChunks.Add(partialMessageContent);
                dataPosition += DefaultSbdMessageLength;
            }

            // Each chunk is immediately followed by its own session, so chunks are written and
            // sent one after another.
            foreach (var messageChunk in messageChunks)
            {
                AddCommandToQueue(new SbdWriteTextMessageToSsd(messageChunk));
                AddCommandToQueue(new InitiateSbdSession());
            }

            // Start working if the modem is currently idle and there is something to send
            if (_modemState == ModemState.Idle && messageChunks.Count > 0)
            {
                // Only an Idle modem is restarted; while Working, the new commands are reached as
                // the index advances, and while Reconnecting they wait for the resend.
                StartWorking();
            }
        }

        private void StartWorking()
        {
            // The state is set before sending, so a fast OK reply is already handled as Working.
            _modemState = ModemState.Working;
            SendAtCommand(GetNextCommand());
        }

        private void AddCommandToQueue(IAtCommand command)
        {
            lock (KeyObject)
            {
                _commandQueue.Add(command);
            }
        }

        private void ClearCommandQueue()
        {
            lock (KeyObject)
            {
                // Clearing the list and resetting the index together keeps the index valid for the
                // next additions.
                _commandQueue.Clear();
                _commandIndex = 0;
            }
        }

        private IAtCommand GetNextCommand()
        {
            lock (KeyObject)
            {
                // Returns null once every queued command has been handed out, which is the signal
                // to go Idle.
                if (_commandIndex == _commandQueue.Count)
                {
                    return null;
                }
                var output = _commandQueue[_commandIndex];
                _commandIndex++;
                return output;
            }
        }
    }
}
