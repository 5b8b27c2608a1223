/*
 * Tests the satellite modem side: the manager that samples values from data sources and hands text
 * to a modem, the parser for modem replies, and the serial modem's command exchange. Transmissions
 * joins a SatelliteModemManager to a DataAdapter over test sources and a RecordingModem. It starts
 * the manager, polls the handed-over text until enough messages arrive or the limit runs out, and
 * then stops it. In the two serial tests a PtyPeer sits on the far end of a SerialPort.
 * device.ReadLine takes each command the modem writes and device.Answer writes the reply, so the
 * order of these calls is the order of the exchange.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using OceanView.Control;
using OceanView.Control.Services;
using OceanView.Dialog;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.SatelliteModem;
using OceanView.Model.SatelliteModem.AtCommands;
using OceanView.Model.VelvaVio;
using Xunit;

namespace OceanView.Tests
{
    public class SatelliteModemTests
    {
        /// <summary>
        /// Keeps the text handed over for sending.
        /// </summary>
        private class RecordingModem : ModemBase
        {
            /// <summary>
            /// Every access, here and in Transmissions, locks this list, since SbdTransmit and the
            /// test's polling can run on different threads.
            /// </summary>
            public readonly List<string> All = new List<string>();
            public override void Connect(IConnectionParams p) { }
            public override void Disconnect() { }
            public override void SbdTransmit(string message)
            {
                lock (All) All.Add(message);
            }
        }

        /// <summary>
        /// Holds one received data set; answers a latest value request after Delay ms.
        /// </summary>
        private class OneTelegramSource : IDataSource
        {
            public IDataContainer Telegram;
            public int Delay;
            public int GetTotalCount() => 1;
            public IEnumerable<IDataContainer> GetData(DateTime start) => null;
            /// <summary>
            /// Answers every range query with this one container, whatever start and end are asked
            /// for.
            /// </summary>
            public IList<IDataContainer> GetData(DateTime start, DateTime end) => new List<IDataContainer> { Telegram };
            public IEnumerable<IDataContainer> GetDataContaining(ValueDescriptor v, TimeSpan span) => null;
            /// <summary>
            /// The sleep lets a test make sampling slower than the manager's tick. The result is
            /// null when the data set lacks the value, which leaves the value to another source.
            /// </summary>
            public IDataContainer GetLatestByIdentifier(ValueIdentifier identifier)
            {
                Thread.Sleep(Delay);
                return Telegram.HasValue(identifier) ? Telegram : null;
            }
            public void Reset() { }
        }

        private static DatasetTelegram Telegram(string line)
        {
            // Gives the data set an origin whose ID matches the one the tests' ValueIdentifiers
            // name.
            return new DatasetTelegram(line) { Origin = new NmeaSensor(new FakeConfig()) { ID = "SDI-1001" } };
        }

        /// <summary>
        /// Starts the manager on the sources with the settings and returns what it sent once it
        /// has sent count messages (or after 15 s).
        /// </summary>
        private static List<string> Transmissions(TransmissionSettings settings, int count, params IDataSource[] sources)
        {
            var context = new ApplicationContext();
            context.AddService(new DataAdapter(sources));
            var modem = new RecordingModem();
            var manager = new SatelliteModemManager(context) { Modem = modem };
            // Copies the list under the lock, so the caller reads a snapshot that SbdTransmit
            // cannot change.
            Func<List<string>> sent = () => { lock (modem.All) return modem.All.ToList(); };
            manager.Start(settings);
            // At most 300 waits of 50 ms, which is the 15 s limit. The loop ends earlier once
            // count messages have been handed over.
            for (int i = 0; i < 300 && sent().Count < count; i++)
                Thread.Sleep(50);
            // Text sent between the last poll and Stop is still returned, so the list can hold
            // more than count messages.
            manager.Stop();
            return sent();
        }

        [Fact]
        public void SampledValuesWithOneMissingAreSentAsText()
        {
            // Indices 5, 9 and 6 of one data set. With DS0 counted as index 0, the line below
            // holds 12.5 at index 5 and 7.25 at index 6, and it has no index 9.
            var values = new List<ValueIdentifier>
            {
                new ValueIdentifier("SDI-1001", "DS0,1", 5),
                new ValueIdentifier("SDI-1001", "DS0,1", 9),
                new ValueIdentifier("SDI-1001", "DS0,1", 6)
            };

            var sent = Transmissions(new TransmissionSettings(0, 0, values) { DataEqualsTransmissionInterval = true }, 1,
                new OneTelegramSource { Telegram = Telegram("$PSDS0,0,1,W,1,12.5,7.25\r\n") });

            // The expected text is an 8-digit and 6-digit stamp, then for each sample a 6-digit
            // time, a colon, the values in the listed order with NA for index 9, and a semicolon.
            Assert.Matches(@"^\d{8} \d{6}:12\.5,NA,7\.25;(\d{6}:12\.5,NA,7\.25;)*$", sent[0]);
        }

        [Fact]
        public void NewerValueHeldOnlyByTheSecondSourceIsSent()
        {
            var older = Telegram("$PSDS0,0,1,W,1,12.5\r\n");
            // The first source's copy is a minute older, so the value with the later system time,
            // 13.5 from the second source, is expected.
            older.SystemTimestamp = DateTime.Now.AddMinutes(-1);
            var values = new List<ValueIdentifier> { new ValueIdentifier("SDI-1001", "DS0,1", 5) };

            var sent = Transmissions(new TransmissionSettings(0, 0, values) { DataEqualsTransmissionInterval = true }, 1,
                new OneTelegramSource { Telegram = older }, new OneTelegramSource { Telegram = Telegram("$PSDS0,0,1,W,1,13.5\r\n") });

            Assert.Matches(@"^\d{8} \d{6}:13\.5;", sent[0]);
        }

        [Fact]
        public void SampleSlowerThanATickIsTakenAndSentOnceByOneTick()
        {
            var values = new List<ValueIdentifier> { new ValueIdentifier("SDI-1001", "DS0,1", 5) };

            // Each request to this source takes 2 s, and the run waits for two messages.
            var sent = Transmissions(new TransmissionSettings(0, 0, values) { DataEqualsTransmissionInterval = true }, 2,
                new OneTelegramSource { Telegram = Telegram("$PSDS0,0,1,W,1,12.5\r\n"), Delay = 2000 });

            // Each message holds the one sample its tick took, and no two ticks send the same text.
            Assert.True(sent.Count >= 2);
            Assert.All(sent, m => Assert.Matches(@"^\d{8} \d{6}:12\.5;$", m));
            Assert.NotEqual(sent[0], sent[1]);
        }

        [Fact]
        public void AllDataModeSendsAtTransmissionTime()
        {
            // No values are listed. In all-data mode the expected message is only the stamp and a
            // colon.
            var sent = Transmissions(new TransmissionSettings(0, 0, new List<ValueIdentifier>()) { AllDataInterval = true }, 1,
                new OneTelegramSource { Telegram = Telegram("$PSDS0,0,1,W,1,12.5\r\n") });

            Assert.Matches(@"^\d{8} \d{6}:$", sent[0]);
        }

        [Fact]
        public void RepliesAreParsedIntoTheirMessages()
        {
            var factory = new SerialModemBaseMessageFactory();

            Assert.IsType<OkMessage>(factory.Produce("OK"));
            Assert.IsType<ErrorMessage>(factory.Produce("ERROR"));
            // The six reply fields map in order: the first to MoStatus (2 is ErrorWhileSending),
            // then the sequence number 17, then MtStatus (1 is MessageReceived), then a 3 that is
            // not checked, then the length 40.
            var report = Assert.IsType<SbdiReportMessage>(factory.Produce("+SBDI: 2, 17, 1, 3, 40, 0"));
            Assert.Equal(MoStatus.ErrorWhileSending, report.MoStatus);
            Assert.Equal(17, report.MoMessageSequenceNumber);
            Assert.Equal(MtStatus.MessageReceived, report.MtStatus);
            Assert.Equal(40, report.MtLength);
            // The parse still gives a quality of 4 when there is no space after the colon.
            Assert.Equal(4, Assert.IsType<SignalQualityMessage>(factory.Produce("+CSQ:4")).SignalQuality);
            // A +SBDI reply with only two fields does not become a report; it becomes
            // NonSupportedRawDataFormatMessage.
            Assert.IsType<NonSupportedRawDataFormatMessage>(factory.Produce("+SBDI: 1, 17"));
        }

        [Fact]
        public void ErrorEndsACommandAndAFailedSessionIsRetried()
        {
            using (var device = new PtyPeer())
            {
                // Opened on the name the peer gives, so whatever the modem writes reaches
                // device.ReadLine.
                var port = new SerialPort(device.Name, 9600, Parity.None, 8, StopBits.One);
                // ATE0 is read right after construction, so the modem starts its set-up commands
                // without being asked to.
                var modem = new SerialModemBase(port) { RetryTransmits = true };
                try
                {
                    Assert.Equal("ATE0\r", device.ReadLine());
                    // The first reply carries the echoed command before OK, and the modem still
                    // goes on to its next command.
                    device.Answer(port, "ATE0\r\r\nOK\r\n");
                    Assert.Equal("AT&D0\r", device.ReadLine());
                    // ERROR ends AT&D0 just as OK would: AT&K0 follows rather than a wait.
                    device.Answer(port, "\r\nERROR\r\n");
                    Assert.Equal("AT&K0\r", device.ReadLine());
                    device.Answer(port, "\r\nOK\r\n");

                    modem.SbdTransmit("20260801 120000:12.5,NA;");
                    // The message goes out after AT+SBDWT= and ends with a carriage return; OK
                    // then leads to AT+SBDI.
                    Assert.Equal("AT+SBDWT=20260801 120000:12.5,NA;\r", device.ReadLine());
                    device.Answer(port, "\r\nOK\r\n");
                    Assert.Equal("AT+SBDI\r", device.ReadLine());
                    // A first field of 2 marks a failed session. With RetryTransmits set, the
                    // expected next command is AT+SBDI again.
                    device.Answer(port, "\r\n+SBDI: 2, 0, 0, 0, 0, 0\r\n\r\nOK\r\n");
                    Assert.Equal("AT+SBDI\r", device.ReadLine());
                }
                finally
                {
                    // Runs even when an assertion fails, and before the using block disposes the
                    // peer.
                    modem.Disconnect();
                }
            }
        }

        [Fact]
        public void CommandWhosePortFailedIsSentAgainOnceTheModemAnswers()
        {
            using (var device = new PtyPeer())
            {
                var port = new SerialPort(device.Name, 9600, Parity.None, 8, StopBits.One);
                var modem = new SerialModemBase(port);
                try
                {
                    foreach (var command in new[] { "ATE0\r", "AT&D0\r", "AT&K0\r" })
                    {
                        Assert.Equal(command, device.ReadLine());
                        device.Answer(port, "\r\nOK\r\n");
                    }
                    // The modem is unplugged when the next message is sent, and plugged in again.
                    port.Close();
                    port.PortName = device.Name + "-gone";
                    modem.SbdTransmit("20260801 120000:12.5;");
                    // The name is put back only after SbdTransmit has returned, and the modem is
                    // expected to reach the peer under it later.
                    port.PortName = device.Name;

                    // After the port comes back, a bare AT comes first. Only after its OK is the
                    // AT+SBDWT that failed sent again.
                    Assert.Equal("AT\r", device.ReadLine('\r', 8));
                    device.Answer(port, "\r\nOK\r\n");
                    Assert.Equal("AT+SBDWT=20260801 120000:12.5;\r", device.ReadLine());
                }
                finally
                {
                    modem.Disconnect();
                }
            }
        }
    }
}
