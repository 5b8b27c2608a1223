/*
 * Drives the WDT-03 watchdog against a pseudo-terminal that plays the device, checking each
 * command the program writes and feeding back each reply. PtyPeer opens the master side of the
 * pair. The test builds a SerialPort on the slave name, registers it with the SerialPortManager
 * under that same name, and lets the watchdog talk through it. Every exchange is strict
 * turn-taking: ReadLine blocks until the program's command arrives, then Answer writes the reply
 * and raises DataReceived by hand so the watchdog sees it.
 */
using System;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using OceanView.Control;
using OceanView.Model;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// The device side of a pseudo-terminal pair; the program's SerialPort opens the other side
    /// (under Mono only with the ptyioctl library in LD_PRELOAD).
    /// </summary>
    internal sealed class PtyPeer : IDisposable
    {
        /// <summary>
        /// Plain libc calls on the master descriptor; only the results of poll and read are
        /// checked.
        /// </summary>
        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int poll(short[] fds, int count, int timeout);
        [DllImport("libc")] static extern int read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern int close(int fd);

        private readonly int _master;
        public string Name { get; }

        public PtyPeer()
        {
            _master = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            // grantpt and unlockpt have to run before the slave side can be opened, which happens
            // later when the program's SerialPort opens Name.
            grantpt(_master);
            unlockpt(_master);
            // ptsname gives the slave's device path, which serves both as the serial port name and
            // as the key under which the tests register the port.
            Name = Marshal.PtrToStringAnsi(ptsname(_master));
        }

        public string ReadLine(char lineEnd = '\r', int seconds = 4)
        {
            var line = new StringBuilder();
            var buffer = new byte[1];
            // One deadline covers the whole line, so slow single bytes all count against the same
            // four seconds by default.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Reads one byte per pass and stops as soon as the text ends with lineEnd; the
            // terminator stays in the returned string, as the expected values in the tests show.
            while (!line.ToString().EndsWith(lineEnd.ToString()))
            {
                short[] fds = { (short)_master, 0, 1, 0 }; // struct pollfd { int fd; short events (POLLIN); short revents; }
                int left = (int)(end - DateTime.Now).TotalMilliseconds;
                // When time is up the test fails with the bytes read so far, which shows where the
                // exchange stalled.
                Assert.True(left > 0, "nothing more after: " + line);
                if (poll(fds, 1, left) <= 0) continue; // Mono's signals interrupt poll
                if (read(_master, buffer, (IntPtr)1) != 1) { Thread.Sleep(10); continue; } // the port is closed
                line.Append((char)buffer[0]);
            }
            return line.ToString();
        }

        public void Write(string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            write(_master, data, (IntPtr)data.Length);
        }

        /// <summary>
        /// Sends the device's answer and raises DataReceived on the program's port, which Mono never
        /// raises itself.
        /// </summary>
        public void Answer(SerialPort port, string text)
        {
            Write(text);
            // Waits at most 200 × 10 ms = 2 s for the whole answer to reach the port's input
            // buffer, then raises the event either way.
            for (int i = 0; i < 200 && port.BytesToRead < text.Length; i++)
                Thread.Sleep(10);
            // The protected OnDataReceived is found by reflection and called with null event
            // arguments, so handlers that read those arguments would fail.
            typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialDataReceivedEventArgs) }, null)
                .Invoke(port, new object[] { null });
        }

        public void Dispose()
        {
            close(_master);
        }
    }

    public class WatchdogTests
    {
        [Fact]
        public void TimeoutIsSetAfterTheHandshakeAndClearedAtShutdown()
        {
            var context = new ApplicationContext();
            context.AddService(new SerialPortManager());
            using (var module = new PtyPeer())
            {
                var port = new SerialPort(module.Name, 9600, Parity.None, 8, StopBits.One);
                // The watchdog is given only a PortConfig naming the port, so it reaches this port
                // through the manager's collection under the pty name.
                context.GetService<SerialPortManager>().GetAllPorts()[module.Name] = port;
                var watchdog = new WatchdogWdt03(context);

                // Starts the handshake; each further command comes only after the previous reply
                // has been answered, so the ReadLine and Answer calls must alternate in this
                // order.
                watchdog.InitializeAndSetTimeout(new PortConfig(module.Name, 9600), 10);

                Assert.Equal("$01M\r", module.ReadLine());
                module.Answer(port, "!01WDT-03\r");
                Assert.Equal("$01F\r", module.ReadLine());
                module.Answer(port, "!01A1.0\r");
                Assert.Equal("~012\r", module.ReadLine());
                module.Answer(port, "!0100000\r");
                // 10 s in steps of 1/33.33 s: 333 = 0x014D
                Assert.Equal("~0131014D\r", module.ReadLine());
                watchdog.Shutdown();
                // Shutdown sends the set command again with the character after ~013 changed from
                // 1 to 0, keeping the 014D count.
                Assert.Equal("~0130014D\r", module.ReadLine());
                // The port is closed inside the using block, while the master descriptor is still
                // open.
                port.Close();
            }
        }
    }
}
