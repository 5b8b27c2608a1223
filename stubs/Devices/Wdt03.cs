// Stand-in for an ICP-DAS WDT-03 watchdog at address 01 on a serial line; it is not the module. It
// answers $01M (module name), $01F (firmware), ~012 (enable flag and timeout), ~013ETTTT (set
// them) and ~** (host OK) with a "!01..." line, other commands to 01 with "?01" and commands to
// other addresses not at all; it prints when the host OK stays away longer than the timeout
// (counted as the program counts it, 33.33 per second), where the module would reset the host.
using System;
using System.Globalization;
using System.Threading;

namespace Devices
{
    class Wdt03
    {
        private bool _enabled, _expired;
        private int _timeout;
        private DateTime _lastOk = DateTime.Now;

        public Wdt03()
        {
            new Thread(Watch) { IsBackground = true }.Start();
        }

        public void Handle(Link link, string frame)
        {
            Program.Log("<", frame);
            string command = frame.Trim('\r', '\n');
            if (command != "~**" && (command.Length < 3 || command.Substring(1, 2) != "01")) return;
            string reply = "?01";
            lock (this)
            {
                if (command == "$01M") reply = "!01WDT-03";
                else if (command == "$01F") reply = "!01A1.0";
                else if (command == "~012") reply = string.Format("!01{0}{1:X4}", _enabled ? 1 : 0, _timeout);
                else if (command.Length == 9 && command.StartsWith("~013") &&
                         int.TryParse(command.Substring(5), NumberStyles.HexNumber, null, out int timeout))
                {
                    _enabled = command[4] == '1';
                    _timeout = timeout;
                    _lastOk = DateTime.Now;
                    _expired = false;
                    Console.WriteLine("watchdog {0}, timeout {1:0.0} s", _enabled ? "enabled" : "disabled", _timeout / 33.33);
                    reply = "!01";
                }
                else if (command == "~**")
                {
                    _lastOk = DateTime.Now;
                    _expired = false;
                    reply = "!01";
                }
            }
            link.Write(reply + "\r");
        }

        private void Watch()
        {
            while (true)
            {
                Thread.Sleep(100);
                lock (this)
                {
                    if (_enabled && !_expired && (DateTime.Now - _lastOk).TotalSeconds > _timeout / 33.33)
                    {
                        _expired = true;
                        Console.WriteLine("no host OK for {0:0.0} s: the module would reset the host now", _timeout / 33.33);
                    }
                }
            }
        }
    }
}
