// Stand-in for the pressure sensor unit's serial line: a pseudo-terminal whose slave is linked under /dev
// (so that SerialPort.GetPortNames lists it). The unit, or a test playing it, holds the master end.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Pressure_Unit
{
    public class Pty_Line : IDisposable
    {
        private readonly string Link_Path;
        private readonly int Master;
        private readonly int Slave;
        private bool Closed;

        public Pty_Line(string Link_Path)
        {
            Master = posix_openpt(O_RDWR | O_NOCTTY | O_NONBLOCK);
            if (Master < 0 || grantpt(Master) != 0 || unlockpt(Master) != 0)
            {
                throw new IOException("cannot open a pseudo-terminal");
            }
            string Slave_Path = Marshal.PtrToStringAnsi(ptsname(Master));

            // The line's own end stays open and raw, so that the line adds no echo or translation of its own
            Slave = open(Slave_Path, O_RDWR | O_NOCTTY);
            byte[] Settings = new byte[256];
            tcgetattr(Slave, Settings);
            cfmakeraw(Settings);
            tcsetattr(Slave, 0, Settings);

            this.Link_Path = Link_Path;
            unlink(Link_Path);
            if (symlink(Slave_Path, Link_Path) != 0)
            {
                throw new IOException("cannot link " + Link_Path + " to " + Slave_Path);
            }
        }

        // Waits up to Timeout_Ms for bytes from the program: none when the time ran out or the line is closed
        public byte[] Read(int Timeout_Ms)
        {
            byte[] Buffer = new byte[256];
            int Count = -1;

            if (poll(new int[] { Master, POLLIN }, (UIntPtr)1, Timeout_Ms) > 0)
            {
                lock (this)
                {
                    Count = Closed ? -1 : (int)read(Master, Buffer, (IntPtr)Buffer.Length);
                }
            }
            return Buffer.Take(Math.Max(Count, 0)).ToArray();
        }

        public void Write(byte[] Data)
        {
            lock (this)
            {
                if (!Closed)
                {
                    write(Master, Data, (IntPtr)Data.Length);
                }
            }
        }

        public void Dispose()
        {
            lock (this)
            {
                Closed = true;
                unlink(Link_Path);
                close(Slave);
                close(Master);
            }
        }

        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const int O_NONBLOCK = 0x800;
        private const int POLLIN = 1;

        [DllImport("libc")] private static extern int posix_openpt(int Flags);
        [DllImport("libc")] private static extern int grantpt(int Fd);
        [DllImport("libc")] private static extern int unlockpt(int Fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int Fd);
        [DllImport("libc")] private static extern int open(string Path, int Flags);
        [DllImport("libc")] private static extern int close(int Fd);
        [DllImport("libc")] private static extern int tcgetattr(int Fd, byte[] Settings);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] Settings);
        [DllImport("libc")] private static extern int tcsetattr(int Fd, int When, byte[] Settings);
        [DllImport("libc")] private static extern int symlink(string Target, string Link);
        [DllImport("libc")] private static extern int unlink(string Path);
        [DllImport("libc")] private static extern int poll(int[] Poll_Info, UIntPtr Count, int Timeout_Ms);
        [DllImport("libc")] private static extern IntPtr read(int Fd, byte[] Buffer, IntPtr Count);
        [DllImport("libc")] private static extern IntPtr write(int Fd, byte[] Buffer, IntPtr Count);
    }
}
