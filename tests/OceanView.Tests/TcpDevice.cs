using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using OceanView.Model;

namespace OceanView.Tests
{
    /// <summary>
    /// A measuring device on 127.0.0.1:port: once the sensor connects it sends the lines gapMs apart,
    /// again and again while repeat is set, and holds the client, since a collected client resets the
    /// link with its unread data.
    /// </summary>
    internal sealed class TcpDevice : IDisposable
    {
        private readonly TcpListener _listener;
        private TcpClient _client;

        public TcpDevice(int port, int gapMs, bool repeat, params string[] lines)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            var data = Array.ConvertAll(lines, Encoding.ASCII.GetBytes);
            _listener.BeginAcceptTcpClient(ar =>
            {
                var stream = (_client = _listener.EndAcceptTcpClient(ar)).GetStream();
                try
                {
                    do
                    {
                        foreach (var bytes in data)
                        {
                            stream.Write(bytes, 0, bytes.Length);
                            Thread.Sleep(gapMs);
                        }
                    } while (repeat);
                }
                catch (Exception) { }
            }, null);
        }

        /// <summary>
        /// The telegram line of body, with its checksum.
        /// </summary>
        public static string Line(string body)
        {
            return string.Format("{0}*{1:X2}\r\n", body, NmeaTelegram.calcChecksum(body));
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
