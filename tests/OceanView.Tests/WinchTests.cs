using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using OceanView.Model;
using OceanView.Model.DradaNex_Winch;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// WinchControlClass polls the PLC side of a pseudo-terminal pair that the test plays.
    /// Under Mono the port opens only with the ptyioctl library in LD_PRELOAD.
    /// </summary>
    public class WinchTests : IDisposable
    {
        private readonly PtyPeer _plc = new PtyPeer();
        /// <summary>
        /// Declared as the nested Winch subclass so that Dispose can reach its protected port lock.
        /// </summary>
        private readonly WinchControlClass _winch = new Winch();
        private WinchEventArgs _received;
        /// <summary>
        /// Starts unset and only the handler sets it, so WaitOne tells whether any reply was
        /// decoded and reported.
        /// </summary>
        private readonly ManualResetEvent _decoded = new ManualResetEvent(false);

        public WinchTests()
        {
            _winch.DataRecievdHandler += (sender, e) => { _received = e; _decoded.Set(); };
        }

        /// <summary>
        /// Gives the test the lock the winch holds from sending a frame until its reply is read.
        /// </summary>
        private class Winch : WinchControlClass
        {
            /// <summary>
            /// Exposes the protected static _SerialPortLocker; being static, it is the same lock
            /// for every winch instance.
            /// </summary>
            public static object Locker { get { return _SerialPortLocker; } }
        }

        public void Dispose()
        {
            // A frame still waiting is answered, so the port is closed between two exchanges.
            _plc.Write("\u000600FF\r\n");
            // Holding the lock makes StopCommunication wait until the winch is not between sending
            // a frame and reading its reply.
            lock (Winch.Locker)
                _winch.StopCommunication();
            _plc.Dispose();
        }

        private void Start(bool q)
        {
            // The protocol flag is set before StartCommunication so that the very first frame
            // already uses the chosen form.
            _winch.isQPLCprotocol = q;
            _winch.StartCommunication(new SerialPort(_plc.Name, 9600, Parity.None, 8, StopBits.One));
        }

        [Theory]
        [InlineData(true, "\u000500FFQW000D1510040000000000010001" + "95\r\n", "\u000500FFQW000D151004FFEC000000010001" + "E9\r\n", "\u000500FFQW000D151004FFEC000100010001" + "EA\r\n")]
        [InlineData(false, "\u000500FFWW0D1510040000000000010001" + "3B\r\n", "\u000500FFWW0D151004FFEC000000010001" + "8F\r\n", "\u000500FFWW0D151004FFEC000100010001" + "90\r\n")]
        public void StartSpeedAndResetAreWrittenToD1510(bool q, string start, string speed, string reset)
        {
            // These are issued before communication starts; their frames then appear in call
            // order, one per exchange.
            _winch.StartWinch();
            _winch.setCableSpeed(-2.0f);
            _winch.resetCableLength();
            Start(q);

            Assert.Equal(start, _plc.ReadLine('\n'));
            // The acknowledgement closes this exchange so the winch moves on to its next frame.
            _plc.Write("\u000600FF\r\n");
            Assert.Equal(speed, _plc.ReadLine('\n'));
            _plc.Write("\u000600FF\r\n");
            Assert.Equal(reset, _plc.ReadLine('\n'));
        }

        [Fact]
        public void QStatusReplyIsDecoded()
        {
            Start(true);

            // With nothing queued, the first frame is the status read request.
            Assert.Equal("\u000500FFQR000D160005" + "8F\r\n", _plc.ReadLine('\n'));
            // running, emergency stop, Ain error, haul in (bits 7-8), fault level wind position
            _plc.Write("\u000200FF0113FFEC0064000202A3\x03" + "2A\r\n");

            Assert.True(_decoded.WaitOne(2000));
            // 275, 100 and 2 are the hex fields 0113, 0064 and 0002 of the reply, taken in order.
            Assert.Equal(275, _received.Tension);
            Assert.Equal(-2.0, _received.CableSpeeed);
            Assert.Equal(100, _received.CableLength);
            Assert.Equal(2, _received.WinchControl);
            Assert.True(_received.WinchRunningState && _received.EmergencyStopsState && _received.AinErrorState && _received.FaultLevelWindPositionState);
            Assert.False(_received.ThermistorErrorState || _received.ProfibusErrorState || _received.AoutErrorState);
            Assert.Equal(1, _received.haulState);
            // A reply with a correct sum leaves the connection state at Ok.
            Assert.Equal(ConnectionStates.Ok, _winch.CommunicationError);
        }

        [Fact]
        public void FxStatusReplyInPiecesIsDecodedWithTheSavedConfig()
        {
            string file = Path.GetTempFileName();
            try
            {
                // The config is saved with the FX protocol, and isQPLCprotocol is then set to true
                // before loading; the WR request below shows that the loaded value wins.
                _winch.Config = new WincConfig { ComportName = _plc.Name, Baudrate = 19200, Enabled = true, isQprotocol = false };
                _winch.SaveWinchConfig(file);
                _winch.isQPLCprotocol = true;
                _winch.LoadWinchConfig(file);
            }
            finally
            {
                File.Delete(file);
            }
            // No Start call is made: loading the config alone starts communication, here at the
            // saved 19200 baud.
            Assert.Equal(19200, _winch.SerialPort.BaudRate);

            Assert.Equal("\u000500FFWR0D160005" + "35\r\n", _plc.ReadLine('\n'));
            // inverter fault, Aout error, pay out (bits 10-11)
            _plc.Write("\u000200FF0113FFEC");
            Thread.Sleep(100);
            _plc.Write("006400020830\x03" + "1F\r\n");

            Assert.True(_decoded.WaitOne(2000));
            Assert.True(_winch.InverterFault && _received.AoutErrorState);
            Assert.False(_received.WinchRunningState);
            Assert.Equal(2, _received.haulState);
            Assert.Equal(100, _received.CableLength);
        }

        [Fact]
        public void ReplyWithWrongSumIsNotReported()
        {
            Start(true);

            _plc.ReadLine('\n');
            // The status reply from QStatusReplyIsDecoded, with its last sum character changed
            // from A to B.
            _plc.Write("\u000200FF0113FFEC0064000202A3\x03" + "2B\r\n");
            // Waiting for the next request gives the winch time to handle the bad reply before the
            // check.
            _plc.ReadLine('\n');

            // WaitOne(0) only tests the current state, so this asserts that no event has been
            // raised.
            Assert.False(_decoded.WaitOne(0));
        }

        [Fact]
        public void MissingReplyCountsAsPossibleLoss()
        {
            Start(true);

            _plc.ReadLine('\n');
            // No reply is written, so the next request comes only after the winch stops waiting.
            _plc.ReadLine('\n'); // sent after the 2 s reply timeout

            Assert.Equal(ConnectionStates.PossibleLoss, _winch.CommunicationError);
        }
    }
}
