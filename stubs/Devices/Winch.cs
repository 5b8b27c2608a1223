// Stand-in for the winch PLC on a serial line; it is not the PLC. It answers a read of D1600..
// (tension, speed in tenths, length, control mode, status bits) in the Q or the FX frame it was
// asked in, acknowledges writes to D1510.. (speed, reset length, start, ping) and applies them to
// its own state; while it runs, the length changes with the speed and the tension with both.
using System;
using System.Globalization;
using System.Text;

namespace Devices
{
    class Winch
    {
        private readonly ushort[] _written = new ushort[4]; // D1510..D1513
        private readonly int _mode;
        private readonly Random _random = new Random();
        private double _length = 100, _speed; // m, m/s
        private bool _running;
        private DateTime _last = DateTime.Now;

        public Winch(int mode)
        {
            _mode = mode;
        }

        public void Handle(Link link, string frame)
        {
            Program.Log("<", frame);
            int enq = frame.IndexOf('\x05');
            string text = enq < 0 ? "" : frame.Substring(enq + 1).TrimEnd('\r', '\n');
            if (text.Length < 14) return;
            string body = text.Substring(0, text.Length - 2);
            string station = body.Substring(0, 4);
            if (Sum(body) != text.Substring(text.Length - 2))
            {
                link.Write("\x15" + station + "02\r\n"); // NAK, sum error
                return;
            }
            bool q = body[4] == 'Q';
            int d = body.IndexOf('D', 6);
            int register = Hex(body, d + 1, 4), count = Hex(body, d + 5, 2);
            Move();
            if (body[5] == 'R')
            {
                var reply = new StringBuilder(station);
                for (int i = 0; i < count; i++)
                    reply.Append((Read(register + i, q) & 0xFFFF).ToString("X4"));
                reply.Append('\x03');
                link.Write("\x02" + reply + Sum(reply.ToString()) + "\r\n");
            }
            else
            {
                for (int i = 0; i < count; i++)
                    Write(register + i, (ushort)Hex(body, d + 7 + 4 * i, 4));
                link.Write("\x06" + station + "\r\n");
            }
        }

        private void Move()
        {
            double seconds = (DateTime.Now - _last).TotalSeconds;
            _last = DateTime.Now;
            if (_running) _length = Math.Max(0, _length + _speed * seconds);
        }

        private int Read(int register, bool q)
        {
            int haul = !_running || _speed == 0 ? 0 : _speed < 0 ? 1 : 2; // 1 haul in, 2 pay out
            switch (register)
            {
                case 0x1600: return (int)(150 + 0.5 * _length + 40 * Math.Abs(_running ? _speed : 0)) + _random.Next(-3, 4);
                case 0x1601: return _running ? (int)Math.Round(_speed * 10) : 0;
                case 0x1602: return (int)_length;
                case 0x1603: return _mode;
                case 0x1604:
                    return (_running ? 1 : 0) | (q ? (_written[1] == 1 ? 0x10 : 0) | haul << 7 : haul << 10);
                default: return register >= 0x1510 && register <= 0x1513 ? _written[register - 0x1510] : 0;
            }
        }

        private void Write(int register, ushort value)
        {
            if (register < 0x1510 || register > 0x1513) return;
            ushort old = _written[register - 0x1510];
            _written[register - 0x1510] = value;
            if (register == 0x1510) _speed = (short)value / 10.0;
            if (register == 0x1511 && value == 1 && old != 1) _length = 0;
            if (register == 0x1512) _running = value == 1;
            // D1513 is the ping: it only tells the PLC that the PC is there.
            if (value != old)
                Console.WriteLine("D{0:X4} = {1}: speed {2} m/s, {3}, length {4:0} m", register, value, _speed, _running ? "running" : "stopped", _length);
        }

        private static int Hex(string text, int start, int length)
        {
            return int.Parse(text.Substring(start, length), NumberStyles.HexNumber);
        }

        private static string Sum(string text)
        {
            int sum = 0;
            foreach (char c in text) sum += c;
            return (sum & 0xFF).ToString("X2");
        }
    }
}
