/*
 * Stand-in for the thermometer's serial link: puts the stand-in device (Device.cs) on a
 * pseudo-terminal that the program opens as its serial port. The terminal gets a name that Mono's
 * SerialPort.GetPortNames lists: the link /dev/ttyUSB<n>, for the first free n. (The connect dialog
 * opens that name upper-cased, and the program needs libptyshim.so preloaded: see ptyshim.c.)
 * Each command line (ended by CR, LF or both) is answered with one reply and CR LF.
 *
 * Usage: mono Thermometer.exe [model [serial number]]   (model: Cu1M or Cu2M; needs root for /dev)
 * Prints the port name on the first line of its output, and runs until its standard input closes,
 * then removes that name.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Thermometer
{
    static class Program
    {
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const int EINTR = 4;
        private const int EEXIST = 17;

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int ptsname_r(int fd, byte[] buf, IntPtr size);
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int symlink(string target, string path);
        [DllImport("libc", SetLastError = true)] private static extern int unlink(string path);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr readlink(string path, byte[] buf, IntPtr size);
        [DllImport("libc", SetLastError = true)] private static extern int access(string path, int mode);

        static int Main(string[] args)
        {
            string model = args.Length > 0 ? args[0] : "Cu1M";
            if (!Device.Models.ContainsKey(model))
            {
                Console.Error.WriteLine("Unknown model " + model + "; known: " + string.Join(", ", Device.Models.Keys));
                return 2;
            }
            Device device = new Device(model, args.Length > 1 ? args[1] : "TH000001");

            // The master side is the device's end; the slave side is the program's serial port.
            // The device keeps the slave open too, so the master stays usable while the program
            // has the port closed, and the settings made on the slave last.
            int master = posix_openpt(O_RDWR | O_NOCTTY);
            byte[] name = new byte[128];
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0 || ptsname_r(master, name, (IntPtr)name.Length) != 0)
            {
                Console.Error.WriteLine("No pseudo-terminal: error " + Marshal.GetLastWin32Error());
                return 1;
            }
            string slave = Encoding.ASCII.GetString(name, 0, Array.IndexOf(name, (byte)0));
            int slaveFd = open(slave, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            if (slaveFd < 0 || tcgetattr(slaveFd, termios) != 0)
            {
                Console.Error.WriteLine("Cannot open " + slave + ": error " + Marshal.GetLastWin32Error());
                return 1;
            }
            cfmakeraw(termios);
            tcsetattr(slaveFd, 0, termios);

            string port = Link(slave);
            if (port == null)
            {
                Console.Error.WriteLine("Cannot name the port under /dev: error " + Marshal.GetLastWin32Error() + " (run as root)");
                return 1;
            }
            // Ctrl-C ends it as well, after the name is removed.
            Console.CancelKeyPress += (sender, e) => unlink(port);
            try
            {
                Thread serve = new Thread(() => Serve(master, device));
                serve.IsBackground = true;
                serve.Start();

                Console.WriteLine(port);
                Console.Out.Flush();
                while (Console.In.Read() >= 0)
                {
                }
            }
            finally
            {
                unlink(port);
            }
            return 0;
        }

        /// <summary>
        /// Names the terminal /dev/ttyUSB&lt;n&gt; for the first free n, taking over names whose
        /// terminal is gone.
        /// </summary>
        private static string Link(string slave)
        {
            for (int n = 0; n < 100; n++)
            {
                string port = "/dev/ttyUSB" + n;
                if (symlink(slave, port) != 0)
                {
                    if (Marshal.GetLastWin32Error() != EEXIST || !Stale(port))
                    {
                        continue;
                    }
                    unlink(port);
                    if (symlink(slave, port) != 0)
                    {
                        continue;
                    }
                }
                return port;
            }
            return null;
        }

        /// <summary>
        /// True for a link to a pseudo-terminal that no longer exists (left by a stand-in that was
        /// killed).
        /// </summary>
        private static bool Stale(string port)
        {
            byte[] target = new byte[256];
            long length = (long)readlink(port, target, (IntPtr)target.Length);
            if (length <= 0)
            {
                return false;
            }
            string path = Encoding.ASCII.GetString(target, 0, (int)length);
            return path.StartsWith("/dev/pts/") && access(path, 0) != 0;
        }

        /// <summary>
        /// Reads command lines from the terminal and writes each reply in one piece.
        /// </summary>
        private static void Serve(int master, Device device)
        {
            byte[] buffer = new byte[4096];
            StringBuilder line = new StringBuilder();
            while (true)
            {
                long count = (long)read(master, buffer, (IntPtr)buffer.Length);
                if (count <= 0)
                {
                    if (count < 0 && Marshal.GetLastWin32Error() != EINTR)
                    {
                        Thread.Sleep(50);
                    }
                    continue;
                }
                for (int i = 0; i < count; i++)
                {
                    char c = (char)buffer[i];
                    if (c == '\r' || c == '\n')
                    {
                        if (line.Length > 0)
                        {
                            Write(master, device.Reply(line.ToString()) + "\r\n");
                            line.Clear();
                        }
                    }
                    else if (c != '\x11' && c != '\x13')
                    {
                        // XON and XOFF belong to the flow control, not to the command.
                        line.Append(c);
                    }
                }
            }
        }

        private static void Write(int fd, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            int done = 0;
            while (done < bytes.Length)
            {
                byte[] rest = new byte[bytes.Length - done];
                Array.Copy(bytes, done, rest, 0, rest.Length);
                long n = (long)write(fd, rest, (IntPtr)rest.Length);
                if (n < 0 && Marshal.GetLastWin32Error() != EINTR)
                {
                    return;
                }
                done += (int)Math.Max(n, 0);
            }
        }
    }
}
