/*
 * Starts the program and holds the state the forms share: the language and its string table, the
 * display unit, the log, the paths, the connected meter's model limits and the serial port.
 * Commands go out followed by CR LF and the meter answers each with one line ending in CR LF.
 * SendData only writes, and the reply collects in latestReading as it arrives; SendDataX and
 * SendDataQuick write and wait for the reply line. Received text is read by CurrentPort_DataReceived
 * where the runtime raises that event, and by a background poller where it does not (Mono).
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Seltenor.DB;
using Seltenor.Helper;
using Seltenor.Properties;

namespace Seltenor
{
    static class Program
    {
        public static string CultureName = "en-us";
        public static ResourceManager RM = new ResourceManager("Seltenor.Resources." + CultureName, Assembly.GetExecutingAssembly());
        public static UnitType DisplayUnit = UnitType.C;

        public static string AppDataPath = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppData")).FullName;
        // Debian fonts-wqy-microhei: one face (index 0 of the collection) with Latin and Chinese glyphs.
        public static string FontPath = "/usr/share/fonts/truetype/wqy/wqy-microhei.ttc,0";
        public static string ImagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images");
        public static string HelpPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help");
        public static string HelpFileEnUs = Path.Combine(HelpPath, "help_en-us.html");
        public static string HelpFileZhCn = Path.Combine(HelpPath, "help_zh-cn.html");

        public static LogHelper log = new LogHelper();
        public static FormSplash fs;

        public static SerialPort CurrentPort;
        public static string latestReading = "";

        public static string GrampusModelName = "";
        public static string GrampusMeterSN = "";
        public static double HighestTempC;
        public static double LowestTempC;
        public static double HighestTempF;
        public static double LowestTempF;
        public static double HighWarningC = 2000;
        public static double LowWarningC = 400;
        public static double HighWarningF = 3632;
        public static double LowWarningF = 752;
        /// <summary>
        /// Seconds between two live readings.
        /// </summary>
        public static decimal TimeSpanForRealTime = 1.0m;
        public static string SavedTitleName = "";

        private static readonly object receiveLock = new object();
        private static Thread poller;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            CultureName = Settings.Default.CurrentLanguage;
            DisplayUnit = (UnitType)Enum.Parse(typeof(UnitType), Settings.Default.DisplayUnit);
            // Mono's Save writes a setting still at its default value as empty text, so the
            // language and unit are held as set values before formMain saves either.
            Settings.Default.CurrentLanguage = CultureName;
            Settings.Default.DisplayUnit = DisplayUnit.ToString();
            RM = new ResourceManager("Seltenor.Resources." + CultureName, Assembly.GetExecutingAssembly());
            // Mono counts a desktop session as non-interactive and would print an exception that
            // escapes a handler and end the program: show it as the host does instead.
            Application.ThreadException += ShowThreadException;

            fs = new FormSplash();
            fs.Show();
            // Under Mono the splash paints only when its window's messages are handled.
            Application.DoEvents();

            Application.Run(new formMain());
        }

        /// <summary>
        /// Shows an exception that escaped a handler in the exception dialog: Ignore (Continue)
        /// goes on, Abort (Quit) ends the program.
        /// </summary>
        private static void ShowThreadException(object sender, ThreadExceptionEventArgs e)
        {
            using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Exception))
            {
                if (dialog.ShowDialog() == DialogResult.Abort)
                {
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Sends a command without waiting; the reply collects in latestReading. Does nothing when no
        /// port is open.
        /// </summary>
        public static void SendData(string cmd)
        {
            Send(CurrentPort, cmd);
        }

        /// <summary>
        /// Sends a command and waits up to a second for the reply line, returned without CR LF.
        /// </summary>
        public static bool SendDataX(string cmd, ref string reply)
        {
            return SendAndWait(cmd, ref reply, 1000);
        }

        /// <summary>
        /// As SendDataX with a short wait, for probing ports.
        /// </summary>
        public static bool SendDataQuick(string cmd, ref string reply)
        {
            return SendAndWait(cmd, ref reply, 300);
        }

        public static void CurrentPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            Receive(sender as SerialPort);
        }

        private static bool SendAndWait(string cmd, ref string reply, int timeout)
        {
            SerialPort port = CurrentPort;
            if (!Send(port, cmd))
            {
                return false;
            }
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            lock (receiveLock)
            {
                int lineEnd;
                while ((lineEnd = latestReading.IndexOf("\r\n")) < 0)
                {
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0)
                    {
                        return false;
                    }
                    Receive(port);
                    Monitor.Wait(receiveLock, Math.Min(left, 10));
                }
                latestReading = latestReading.Substring(0, lineEnd);
                reply = latestReading;
                return true;
            }
        }

        /// <summary>
        /// Discards what is pending, clears latestReading and writes the command with CR LF.
        /// </summary>
        private static bool Send(SerialPort port, string cmd)
        {
            lock (receiveLock)
            {
                latestReading = "";
                if (poller == null)
                {
                    poller = new Thread(Poll);
                    poller.IsBackground = true;
                    poller.Start();
                }
                try
                {
                    if (port == null || !port.IsOpen)
                    {
                        return false;
                    }
                    port.DiscardInBuffer();
                    port.Write(cmd + "\r\n");
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private static void Poll()
        {
            while (true)
            {
                Receive(CurrentPort);
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Appends what the port holds to latestReading and wakes a waiting sender.
        /// </summary>
        private static void Receive(SerialPort port)
        {
            lock (receiveLock)
            {
                try
                {
                    if (port != null && port.IsOpen && port.BytesToRead > 0)
                    {
                        string text = port.ReadExisting();
                        latestReading += text;
                        Monitor.PulseAll(receiveLock);
                        log.WriteDataReceived(text);
                    }
                }
                catch (Exception)
                {
                    // A port closed meanwhile, or a log not yet created: the text read stays.
                }
            }
        }
    }
}
