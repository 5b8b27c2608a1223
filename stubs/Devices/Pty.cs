// Part of the device stand-ins: a pseudo-terminal whose slave side is linked as /dev/ttyUSBn, so
// SerialPort.GetPortNames lists it and the program opens it like a serial port; the stand-in reads
// and writes the master side. Mono's SerialPort needs the ptyioctl library to open it.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Devices
{
    class Pty : Link
    {
        private const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800, F_SETFL = 4, TCSANOW = 0;
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc")] static extern int tcflush(int fd, int queue);
        [DllImport("libc")] static extern int fcntl(int fd, int cmd, int arg);
        [DllImport("libc")] static extern int read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string link);
        [DllImport("libc")] static extern int unlink(string path);

        private readonly int _master;
        private readonly int _slave;

        public Pty(string link)
        {
            if (link == null) throw new ArgumentException("--pty /dev/ttyUSBn is needed");
            _master = posix_openpt(O_RDWR | O_NOCTTY);
            if (_master < 0 || grantpt(_master) != 0 || unlockpt(_master) != 0)
                throw new IOException("no pseudo-terminal, errno " + Marshal.GetLastWin32Error());
            string slave = Marshal.PtrToStringAnsi(ptsname(_master));
            // Holding the slave open keeps the master readable while the program has the port closed.
            _slave = open(slave, O_RDWR | O_NOCTTY);
            var termios = new byte[256];
            tcgetattr(_slave, termios);
            cfmakeraw(termios);
            tcsetattr(_slave, TCSANOW, termios);
            // Non-blocking, so a write nobody reads cannot hang the stand-in.
            fcntl(_master, F_SETFL, O_NONBLOCK);
            unlink(link);
            if (symlink(slave, link) != 0)
                throw new IOException("cannot link " + link + ", errno " + Marshal.GetLastWin32Error());
            AppDomain.CurrentDomain.ProcessExit += (s, e) => unlink(link);
            Console.CancelKeyPress += (s, e) => unlink(link);
            Console.WriteLine("{0} -> {1}", link, slave);
        }

        public override int Read(byte[] buffer)
        {
            int n;
            while ((n = read(_master, buffer, (IntPtr)buffer.Length)) <= 0)
                Thread.Sleep(10);
            return n;
        }

        protected override void WriteBytes(byte[] data)
        {
            // What nobody has read is gone, as on a real line.
            tcflush(_slave, 0);
            write(_master, data, (IntPtr)data.Length);
        }
    }
}
