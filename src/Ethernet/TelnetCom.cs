/*
 * Connects to a device over TCP and reads its byte stream on a background thread. The stream is
 * cut into NMEA sentences running from '$' through '\n', and each valid telegram is raised on
 * SensorTelegramReceived. Every received chunk and every successful write is also reported on
 * LayerMessage as a SerialPortEvent, with a flag for the direction. Both constructors connect at
 * once and create the reading thread without starting it. If that first connection throws, the
 * error is swallowed and the thread stays null. Once running, the read loop reconnects by itself
 * after the device closes the link or an error occurs.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using OceanView.Interfaces;
using OceanView.Model;

namespace OceanView.Ethernet
{
    class TelnetCom : IAbstractionLayer, Model.IHardwareLayer, IDisposable
    {
        public delegate void SensorTelegramEventDelegate(object sender, NmeaTelegram telegram);
        public delegate void SensorStructureChangedDelegate(object sender);
        private TcpClient _client;
        private NetworkStream _networkStream;
        private NmeaTelegramFactory _factory;
        /// <summary>
        /// Both constructors overwrite these initial values before createThread connects.
        /// </summary>
        private string _hostName = "host.contoso.com";
        private Int32 _portNum = 13;

        public string Hostname
        {
            get
            {
                return _hostName;
            }
        }
        public int Portnum
        {
            get
            {
                return _portNum;
            }
        }



        /// <summary>
        /// createThread creates this without starting it. It stays null if the initial connection
        /// throws.
        /// </summary>
        public Thread EthernetCommunicationThread;

        /// <summary>
        /// Blocks while the TCP connection is opened. A failure leaves the stream and the thread
        /// null instead of throwing.
        /// </summary>
        public TelnetCom(string hostName, Int32 portNum)
        {
            _hostName = hostName;
            _portNum = portNum;
            createThread();
        }

        /// <summary>
        /// Uses the built-in default host and port instead of caller-supplied ones.
        /// </summary>
        public TelnetCom()
        {
            _hostName = "192.168.178.5";
            _portNum = 950;
            createThread();
        }

        // The sensor's telegram has been decoded and the resulting telegram shall be passed on to the application layer
        public event SensorTelegramEventDelegate SensorTelegramReceived;

        // The sensor's telegram could not be decoded and the message shall be passed on to the application layer
        public event SensorTelegramEventDelegate SensorInvalidTelegramReceived;

        // The sensor has transmitted a telegram that indicates that the internal sensor data structure has changed. If the data logger wants to operate the sensor properly,
        // it needs to re-enumerate the data sensor structure
        public event SensorStructureChangedDelegate SensorBufferStructureChanged;

        // The sensor has transmitted a telegram indicating that the sensor has received the command to changed its sensor ID (the transducer number)
        public event SensorStructureChangedDelegate SensorIdChanged;

        #region IDisposable implementation

        /// <summary>
        /// The Abort is issued from a separate task, so Dispose returns without waiting for the
        /// reading thread to stop.
        /// </summary>
        public void Dispose()
        {
            if (EthernetCommunicationThread != null)
            {
                Task stoping = new Task(() =>
                {
                    EthernetCommunicationThread.Abort();
                });
                stoping.Start();
            }
        }

        #endregion

        #region IHardwareLayer implementation

        /// <summary>
        /// Sends the text as ASCII, so characters outside ASCII become '?'. It does nothing while
        /// no stream exists. Write errors are swallowed, and in that case no event is raised.
        /// </summary>
        public void write(String sendableData)
        {
            if (_networkStream != null)
            {
                byte[] databuffer = Encoding.ASCII.GetBytes(sendableData);
                try
                {
                    _networkStream.Write(databuffer, 0, databuffer.Length);

                    // Write event to Event View
                    NMEAProtocolLayer.SerialPortEvent eventArgs =
                     new NMEAProtocolLayer.SerialPortEvent(this.ToString(), databuffer, false);
                    // Outgoing data is reported through the same LayerMessage event as incoming
                    // data; the false inbound flag tells them apart.
                    OnDataReceived(eventArgs);

                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        /// <summary>
        /// Gives the "host:port" form used as the port name in every event this class raises.
        /// </summary>
        public override String ToString()
        {
            return String.Format("{0}:{1}", _hostName, _portNum);
        }

        #region Event Handler

        void OnSensorTelegramReceived (object sender, NmeaTelegram telegram)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            var evt = SensorTelegramReceived;
            if (evt != null)
            {
                evt(sender, telegram);
            }
        }

        #endregion Event Handler

        #region IAbstractionLayer implementation

        public event LayerMessageEventDelegate LayerMessage;

        void OnDataReceived(ILayerMessageEventDelegateArgs args)
        {
            LayerMessageEventDelegate handler = LayerMessage;
            if (handler != null)
            {
                handler (this, args);
            }
        }
        #endregion

        /// <summary>
        /// Describes one transfer on a port: the port name, the bytes and whether they came in. The
        /// private setters mean only the constructor fills them.
        /// </summary>
        internal class EthernetPortEvent : ILayerMessageEventDelegateArgs
        {
            public EthernetPortEvent(string portName, byte[] data, bool inbound)
            {
                PortName = portName;
                Data = data;
                Inbound = inbound;
            }

            public string PortName { get; private set; }
            public byte[] Data { get; private set; }
            public bool Inbound { get; private set; }
        }

        /// <summary>
        /// The steps run in order, and a throw at any step skips the rest. A failed connection
        /// therefore leaves the factory set, the stream null and the thread null.
        /// </summary>
        private void createThread()
        {
            try
            {
                _factory = NmeaTelegramFactory.createTelegramFactory();
                _client = new TcpClient(_hostName, _portNum);
                _networkStream = _client.GetStream();
                EthernetCommunicationThread = new Thread(EthernetCommunicationThreadMethod) { IsBackground = true };
            }
            catch
            {
            }
        }

        /// <summary>
        /// The decoder and messageStarted live outside both loops, so a sentence split across reads
        /// is still joined. For example, the reads "$GPGGA,1" and "23\r\n" give the single sentence
        /// "$GPGGA,123\r\n". Bytes before the first '$' are dropped. A '$' arriving in the middle
        /// of a sentence discards the partial text and starts a new sentence.
        /// </summary>
        public void EthernetCommunicationThreadMethod()
        {
            StringBuilder stringBuilderDecoder = new StringBuilder();
            bool messageStarted = false;
            byte[] buffer = new Byte[1024];
            while (true)
            {
                try
                {
                    // After the device closed or the link failed, the connection is opened again.
                    if (_networkStream == null)
                    {
                        _client = new TcpClient(_hostName, _portNum);
                        _networkStream = _client.GetStream();
                    }
                    int bytesRead;
                    // Read blocks until data arrives and returns 0 once the device closes the link.
                    while ((bytesRead = _networkStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // The shared buffer is reused by the next Read, so the event gets its own
                        // copy holding only the bytes actually read.
                        byte[] received = new byte[bytesRead];
                        Array.Copy(buffer, received, bytesRead);
                        for (int i = 0; i < bytesRead; i++)
                        {
                            // Each byte becomes one char directly, with no text decoding.
                            var c = (char)buffer[i];
                            if (c == '$')
                            {
                                stringBuilderDecoder.Clear();
                                messageStarted = true;
                            }
                            if(messageStarted)
                            {
                                stringBuilderDecoder.Append(c);

                                // The '\n' is appended before the sentence is closed, so the
                                // string passed to the factory keeps its line ending, including
                                // any '\r'.
                                if(c == '\n')
                                {
                                    messageStarted = false;

                                    NmeaTelegram telegram = this._factory.Create(stringBuilderDecoder.ToString());
                                    // Telegrams whose IsValid is false are dropped here without
                                    // raising any event.
                                    if (telegram.IsValid)
                                    {
                                        OnSensorTelegramReceived(this, telegram);
                                    }
                                }
                            }
                        }

                        // The raw chunk is reported after all sentences in it have been parsed and
                        // raised.
                        NMEAProtocolLayer.SerialPortEvent eventArgs = new NMEAProtocolLayer.SerialPortEvent(this.ToString(), received, true);
                        OnDataReceived(eventArgs);
                    }
                    // Read returned 0, meaning the device closed the link. Clearing the stream
                    // makes the next loop pass reconnect at once, without a pause.
                    _client.Close();
                    _networkStream = null;
                }
                catch (Exception)
                {
                    // This also catches a failed reconnect. The one-second sleep spaces out
                    // retries, and the outer loop keeps retrying indefinitely.
                    _client.Close();
                    _networkStream = null;
                    Thread.Sleep(1000);
                }

            }
        }
    }
}
