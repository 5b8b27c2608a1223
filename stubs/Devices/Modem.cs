// Stand-in for an SBD satellite modem on a serial line; it is not the modem. It answers the AT
// commands the program sends: AT, ATE0/ATE1 (echo, on at start), AT&Dn, AT&Kn, AT+SBDWT=text
// (at most 120 characters into its send buffer), AT+SBDI (a one-second session; +SBDI with MO
// status 1 and the next MOMSN when sent, 2 when the signal is 0, 0 when the buffer is empty) and
// AT+CSQ (a signal of 0..5 that drifts with time). Anything else gets ERROR.
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Devices
{
    class Modem
    {
        private readonly DateTime _start = DateTime.Now;
        private bool _echo = true;
        private string _message;
        private int _momsn;

        public void Handle(Link link, string frame)
        {
            Program.Log("<", frame);
            string command = frame.Trim('\r', '\n');
            if (command.Length == 0) return;
            string upper = command.ToUpperInvariant();
            var reply = new StringBuilder(_echo ? command + "\r" : "");
            string result = "OK";
            if (upper == "AT" || Regex.IsMatch(upper, @"^AT&[DK]\d$"))
            {
            }
            else if (upper == "ATE0" || upper == "ATE1")
                _echo = upper == "ATE1";
            else if (upper.StartsWith("AT+SBDWT=") && command.Length <= 9 + 120)
                _message = command.Substring(9);
            else if (upper == "AT+SBDI")
            {
                Thread.Sleep(1000);
                int mo = _message == null ? 0 : Signal() == 0 ? 2 : 1;
                if (mo == 1)
                {
                    _momsn++;
                    Console.WriteLine("sent #{0}: {1}", _momsn, _message);
                    _message = null;
                }
                reply.AppendFormat("\r\n+SBDI: {0}, {1}, 0, 0, 0, 0\r\n", mo, _momsn);
            }
            else if (upper == "AT+CSQ")
                reply.AppendFormat("\r\n+CSQ:{0}\r\n", Signal());
            else
                result = "ERROR";
            reply.Append("\r\n" + result + "\r\n");
            link.Write(reply.ToString());
        }

        private int Signal()
        {
            return (int)Math.Round(2.5 + 2.5 * Math.Sin((DateTime.Now - _start).TotalSeconds / 20));
        }
    }
}
