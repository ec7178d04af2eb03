// Stands in for the serial line to a CT pyrometer: a Linux pseudo-terminal whose slave side
// (/dev/pts/N, or a /dev/ttyUSBnn link to it) is opened by System.IO.Ports.SerialPort, while the
// stand-in device reads and writes the master side.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace PyrometerStandIn
{
    public class PseudoTerminal : IDisposable
    {
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const short POLLIN = 1;
        private const int EINTR = 4;
        private const ulong FIONREAD = 0x541B;
        private const int TCIFLUSH = 0;

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int poll(ref PollFd fds, uint nfds, int timeout);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int symlink(string target, string linkpath);
        [DllImport("libc", SetLastError = true)] private static extern int unlink(string path);
        [DllImport("libc", SetLastError = true)] private static extern int ioctl(int fd, ulong request, ref int count);
        [DllImport("libc", SetLastError = true)] private static extern int tcflush(int fd, int queue);
        [DllImport("libc", SetLastError = true)] private static extern int setpriority(int which, int who, int prio);

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        private int master = -1;
        private int slave = -1;
        private readonly object writeLock = new object();

        /// <summary>The slave device, e.g. /dev/pts/3.</summary>
        public string SlaveName { get; private set; }

        /// <summary>The /dev/ttyUSBnn link to the slave, when one was made (SerialPort.GetPortNames lists it).</summary>
        public string LinkName { get; private set; }

        public string PortName { get { return LinkName ?? SlaveName; } }

        public PseudoTerminal(string linkName = null)
        {
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("No pseudo-terminal: errno " + Marshal.GetLastWin32Error());
            SlaveName = Marshal.PtrToStringAnsi(ptsname(master));
            // The slave stays open here too, raw, so the line keeps its settings and reading the
            // master never fails while no program has the port open.
            slave = open(SlaveName, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            if (slave >= 0 && tcgetattr(slave, termios) == 0)
            {
                cfmakeraw(termios);
                tcsetattr(slave, 0, termios);
            }
            if (linkName != null)
            {
                unlink(linkName);
                if (symlink(SlaveName, linkName) != 0)
                    throw new IOException("Cannot link " + linkName + ": errno " + Marshal.GetLastWin32Error());
                LinkName = linkName;
            }
        }

        /// <summary>
        /// Waits up to timeout ms for bytes from the program; 0 when none came.
        /// </summary>
        public int Read(byte[] buffer, int timeout)
        {
            var fds = new PollFd { fd = master, events = POLLIN };
            int r = poll(ref fds, 1, timeout);
            if (r < 0 && Marshal.GetLastWin32Error() == EINTR)
                return 0;
            if (r < 0)
                throw new IOException("poll failed: errno " + Marshal.GetLastWin32Error());
            if (r == 0)
                return 0;
            long n = (long)read(master, buffer, (IntPtr)buffer.Length);
            if (n < 0)
                throw new IOException("read failed: errno " + Marshal.GetLastWin32Error());
            return (int)n;
        }

        /// <summary>
        /// Raises the calling thread's priority (as root), so that it answers within a device's
        /// time (the program waits 25 ms) also on a busy machine.
        /// </summary>
        public static void Hurry()
        {
            setpriority(0, 0, -10);
        }

        /// <summary>True while bytes from the program wait to be read.</summary>
        public bool InputPending()
        {
            var fds = new PollFd { fd = master, events = POLLIN };
            return poll(ref fds, 1, 0) > 0;
        }

        public void Write(byte[] bytes)
        {
            lock (writeLock)
            {
                if (master >= 0)
                    write(master, bytes, (IntPtr)bytes.Length);
            }
        }

        /// <summary>
        /// Like a serial line, drops what the program has left unread once more than limit bytes
        /// wait (all that piles up while no program has the port open), so that the next reader
        /// starts on fresh bytes and a write never blocks.
        /// </summary>
        public void DropUnread(int limit)
        {
            int pending = 0;
            lock (writeLock)
            {
                if (slave >= 0 && ioctl(slave, FIONREAD, ref pending) == 0 && pending > limit)
                    tcflush(slave, TCIFLUSH);
            }
        }

        public void Dispose()
        {
            lock (writeLock)
            {
                if (LinkName != null)
                    unlink(LinkName);
                LinkName = null;
                if (slave >= 0)
                    close(slave);
                if (master >= 0)
                    close(master);
                slave = master = -1;
            }
        }
    }
}
