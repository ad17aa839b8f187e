// Part of the stand-ins (linked into the serial stand-ins and the device stand-in): a serial
// line by path. A real port opens through System.IO.Ports.SerialPort; a pseudo-terminal (e.g. a
// socat pair), which Mono's SerialPort refuses because it has no modem lines, opens as a plain
// file descriptor read with poll(). Other ports that fail to open stay closed.
using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;

namespace StandIn.Serial
{
    internal sealed class SerialLink : IDisposable
    {
        private const int O_RDWR = 2, O_NOCTTY = 0x100, POLLIN = 1;
        private SerialPort _serial;
        private int _fd = -1;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd { public int fd; public short events; public short revents; }

        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] private static extern int poll([In, Out] PollFd[] fds, uint count, int timeout);
        [DllImport("libc")] private static extern IntPtr realpath(string path, IntPtr resolved);
        [DllImport("libc")] private static extern void free(IntPtr pointer);

        /// <summary>True when path (or the link it is) leads to /dev/pts/N.</summary>
        private static bool IsPseudoTerminal(string path)
        {
            IntPtr full = realpath(path, IntPtr.Zero);
            if (full == IntPtr.Zero) return false;
            string target = Marshal.PtrToStringAnsi(full);
            free(full);
            return target.StartsWith("/dev/pts/");
        }

        public SerialLink(string path, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            try
            {
                _serial = new SerialPort(path, baudRate, parity, dataBits, stopBits);
                _serial.Open();
            }
            catch (IOException) when (IsPseudoTerminal(path))
            {
                _serial = null;
                _fd = open(path, O_RDWR | O_NOCTTY);
                if (_fd < 0) throw new IOException("Cannot open " + path);
            }
        }

        public void Write(byte[] data)
        {
            if (_serial != null) { _serial.Write(data, 0, data.Length); return; }
            if ((long)write(_fd, data, (IntPtr)data.Length) < data.Length) throw new IOException("Write failed");
        }

        /// <summary>Reads what has come in, waiting up to timeout ms; 0 when nothing came.</summary>
        public int Read(byte[] buffer, int timeout)
        {
            if (_serial != null)
            {
                DateTime end = DateTime.Now.AddMilliseconds(timeout);
                while (_serial.BytesToRead == 0)
                {
                    if (DateTime.Now >= end) return 0;
                    Thread.Sleep(5);
                }
                return _serial.Read(buffer, 0, Math.Min(buffer.Length, _serial.BytesToRead));
            }
            PollFd[] fds = { new PollFd { fd = _fd, events = POLLIN } };
            if (poll(fds, 1, Math.Max(0, timeout)) <= 0) return 0;
            long n = (long)read(_fd, buffer, (IntPtr)buffer.Length);
            if (n < 0) throw new IOException("Read failed");
            return (int)n;
        }

        /// <summary>Drops input that has not been read.</summary>
        public void Discard()
        {
            if (_serial != null) { _serial.DiscardInBuffer(); return; }
            byte[] buffer = new byte[256];
            while (Read(buffer, 0) > 0) { }
        }

        public void Dispose()
        {
            if (_serial != null) _serial.Close();
            if (_fd >= 0) close(_fd);
            _serial = null;
            _fd = -1;
        }
    }
}
