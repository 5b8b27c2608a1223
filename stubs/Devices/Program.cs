// Stand-ins for the devices the program talks to; they are not the devices. The first argument
// picks the device:
//   velvavio --tcp PORT --id ID [--pty /dev/ttyUSBn] [--interval MS]  measuring device ($PS lines)
//   winch --pty /dev/ttyUSBn [--mode 0|1|2]                               winch PLC (Q/FX frames)
//   modem --pty /dev/ttyUSBn                                              satellite modem (AT commands)
//   wdt03 --pty /dev/ttyUSBn                                              WDT-03 watchdog
// Each prints what it receives (<) and sends (>).
using System;
using System.Globalization;
using System.Net.Sockets;
using System.Text;

namespace Devices
{
    static class Program
    {
        static string[] _args;

        static string Opt(string name, string fallback)
        {
            int i = Array.IndexOf(_args, name);
            return i >= 0 && i + 1 < _args.Length ? _args[i + 1] : fallback;
        }

        static int Main(string[] args)
        {
            _args = args;
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            string pty = Opt("--pty", null);
            switch (args.Length > 0 ? args[0] : "")
            {
                case "velvavio":
                    new VelvaVio(Opt("--id", "SDI-1001")).Run(int.Parse(Opt("--tcp", "0")), pty, int.Parse(Opt("--interval", "1000")));
                    return 0;
                case "winch":
                    Serve(new Pty(pty), '\n', new Winch(int.Parse(Opt("--mode", "2"))).Handle);
                    return 0;
                case "modem":
                    Serve(new Pty(pty), '\r', new Modem().Handle);
                    return 0;
                case "wdt03":
                    Serve(new Pty(pty), '\r', new Wdt03().Handle);
                    return 0;
            }
            Console.Error.WriteLine("usage: mono Devices.exe velvavio|winch|modem|wdt03 [--tcp PORT] [--id ID] [--pty /dev/ttyUSBn] [--interval MS] [--mode N]");
            return 1;
        }

        /// <summary>
        /// Hands every frame up to and including the end character to the handler, until the link
        /// closes.
        /// </summary>
        public static void Serve(Link link, char end, Action<Link, string> handler)
        {
            var frame = new StringBuilder();
            var buffer = new byte[512];
            int n;
            while ((n = link.Read(buffer)) > 0)
            {
                for (int i = 0; i < n; i++)
                {
                    frame.Append((char)buffer[i]);
                    if (buffer[i] == end)
                    {
                        handler(link, frame.ToString());
                        frame.Clear();
                    }
                }
            }
        }

        public static void Log(string direction, string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text)
                sb.Append(c < ' ' ? string.Format("<{0:X2}>", (int)c) : c.ToString());
            Console.WriteLine("{0:HH:mm:ss.fff} {1} {2}", DateTime.Now, direction, sb);
        }
    }

    abstract class Link
    {
        public abstract int Read(byte[] buffer);
        protected abstract void WriteBytes(byte[] data);

        public void Write(string text)
        {
            Program.Log(">", text);
            var data = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
                data[i] = (byte)text[i];
            lock (this)
                WriteBytes(data);
        }
    }

    class TcpLink : Link
    {
        private readonly TcpClient _client;

        public TcpLink(TcpClient client)
        {
            _client = client;
        }

        public override int Read(byte[] buffer)
        {
            try { return _client.GetStream().Read(buffer, 0, buffer.Length); }
            catch (Exception) { _client.Close(); return 0; }
        }

        protected override void WriteBytes(byte[] data)
        {
            try { _client.GetStream().Write(data, 0, data.Length); }
            catch (Exception) { }
        }
    }
}
