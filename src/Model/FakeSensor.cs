/*
 * Simulates a device without hardware. Once StartListening starts its 1.5-second timer, each tick
 * builds a $PMIR telegram of random values and feeds it through OnTelegramReceived, the same path
 * real data takes. Each instance takes a numbered ID from a static counter.
 */
using System;
using System.Globalization;
using System.Timers;
using Timer = System.Timers.Timer;

namespace OceanView.Model
{
    public class FakeSensor : GenericNmeaSensor
    {
        /// <summary>
        /// Shared by all instances and never reset, so IDs run FakeSensor 0, FakeSensor 1 and so
        /// on.
        /// </summary>
        private static int _instanceCounter;
        private const string TelegramRawData = "$PMIR,0.87,5.70,277.81,69.23,1.43,5.05,195.73,7.89,2007-02-07 14:06:15.000\r\n";
        private readonly Timer _telegramTimer = new Timer(1500);
        private readonly Random _random = new Random();

        #region Constructor
        public FakeSensor(PortConfig config) : base(config)
        {
            _telegramTimer.Elapsed += TelegramTimerOnElapsed;
            ID = string.Format("FakeSensor {0}", _instanceCounter);
            _instanceCounter++;
        }
        #endregion

        private void TelegramTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            // Eight random values are repeated four times, so the telegram carries 32 numbers
            // after the header, and fields n, n+8, n+16 and n+24 are always equal.
            // InvariantCulture keeps the decimal point from turning into a comma.
            string data = string.Format(CultureInfo.InvariantCulture, "$PMIR,{0},{1},{2},{3},{4},{5},{6},{7}," +
                    "{0},{1},{2},{3},{4},{5},{6},{7}," +
                    "{0},{1},{2},{3},{4},{5},{6},{7}," +
                    "{0},{1},{2},{3},{4},{5},{6},{7}" + "\r\n",
                    GetRand(), GetRand(), GetRand(), GetRand(), GetRand(), GetRand(), GetRand(), GetRand());
            OnTelegramReceived(new NmeaTelegram(data));
        }

        private double GetRand()
        {
            // Next(1000) yields 0 to 999, so values run from 0.00 to 9.99 in steps of 0.01.
            return (_random.Next(1000) / 100.0);
        }


        #region Get Device Information

        public override string GetDeviceInfo()
        {
            return "Fake Sensor - No actual device.";
        }

        #endregion

        #region Connection

        public override bool StartListening()
        {
            _telegramTimer.Start();
            return (true);
        }

        public override void StopListening()
        {
            _telegramTimer.Stop();
        }

        public override string PortName
        {
            get { return "Virtual"; }
        }

        public override int Baudrate
        {
            get
            {
                return 17200;
            }
            set
            {
            }
        }
        #endregion
    }
}
