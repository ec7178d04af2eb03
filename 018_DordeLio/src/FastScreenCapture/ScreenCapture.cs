using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

namespace DordeLio.FastScreenCapture
{
    /// <summary>
    /// Records the screen (the whole screen, or the area of the main window or of its video panel)
    /// into a WMV file. It reports to the main window through CommandToMainForm: 10000 when it is
    /// ready, 2000 and 2001 when a recording starts and ends, 1000 (window) or 1001 (video panel)
    /// before each frame so that the window answers with UpdateFormData, 3000 on an error, 10002
    /// when it has stopped (Command 10002).
    /// </summary>
    public class ScreenCapture : IDisposable
    {
        public delegate void CommandReceiver(int CommandIndex, uint[] Commands, string Text);

        public enum ScreenCaptureMode
        {
            CAP_DESKTOP,
            CAP_DESKTOP_CURSOR,
            CAP_FULLSCREEN,
            CAP_FULLSCREEN_CURSOR,
        }

        public CommandReceiver CommandToMainForm;
        private Thread thread;
        /// <summary>
        /// Written by the caller's thread and polled by the recording thread.
        /// </summary>
        private volatile bool stop;
        private readonly object formLock = new object();
        private Rectangle formRect;
        private Point mouse;

        public bool InstallCallback(CommandReceiver currentCommandReceiver)
        {
            CommandToMainForm = currentCommandReceiver;
            // The receiver hears "ready" as soon as it is installed.
            Send(10000, new uint[1], "ScreenCapture ready");
            return true;
        }

        public bool IsRunning
        {
            get { return thread != null && thread.IsAlive; }
        }

        /// <summary>
        /// Starts recording to filename at framerate frames per second. source 0 takes the area of
        /// the main window, 1 that of its video panel (for the CAP_DESKTOP modes).
        /// </summary>
        public void StartScreenCapture(string filename, int framerate, ScreenCaptureMode mode, int source)
        {
            // A start while recording is ignored. The new file, rate and mode are not taken over.
            if (IsRunning)
                return;
            stop = false;
            // Rates below 1 become 1, which also keeps the interval division in Record from
            // dividing by zero.
            thread = new Thread(() => Record(filename, Math.Max(framerate, 1), mode, source));
            thread.IsBackground = true;
            thread.Start();
        }

        public void StopScreenCapture()
        {
            stop = true;
            Thread t = thread;
            // Joining from the recording thread itself, for example from inside a callback, would
            // wait on itself. The wait is capped at 5 s, after which the thread may still be
            // running.
            if (t != null && t != Thread.CurrentThread)
                t.Join(5000);
        }

        /// <summary>
        /// The area to record and the mouse position, in screen coordinates.
        /// </summary>
        public void UpdateFormData(int loc_FormX, int loc_FormY, int loc_FormWidth, int loc_FormHeight, int loc_MouseX, int loc_MouseY)
        {
            // Record reads these under the same lock on its own thread.
            lock (formLock)
            {
                formRect = new Rectangle(loc_FormX, loc_FormY, loc_FormWidth, loc_FormHeight);
                mouse = new Point(loc_MouseX, loc_MouseY);
            }
        }

        public int Command(int command, uint[] param, string text)
        {
            // Only 10002 is acted on. Every command returns 0.
            if (command == 10002)
            {
                StopScreenCapture();
                Send(10002, new uint[1], text);
            }
            return 0;
        }

        public void Dispose()
        {
            StopScreenCapture();
        }

        private void Send(int command, uint[] commands, string text)
        {
            CommandReceiver receiver = CommandToMainForm;
            if (receiver != null)
                receiver(command, commands, text);
        }

        private void Record(string filename, int framerate, ScreenCaptureMode mode, int source)
        {
            Rectangle screen = SystemInformation.VirtualScreen;
            bool fullscreen = mode == ScreenCaptureMode.CAP_FULLSCREEN || mode == ScreenCaptureMode.CAP_FULLSCREEN_CURSOR;
            bool cursor = mode == ScreenCaptureMode.CAP_DESKTOP_CURSOR || mode == ScreenCaptureMode.CAP_FULLSCREEN_CURSOR;
            uint[] extent = new uint[] { (uint)screen.Width, (uint)screen.Height, 1000, 1000 };
            // The window is expected to answer with UpdateFormData inside this call, before
            // formRect is read below.
            Send(source == 0 ? 1000 : 1001, extent, "");
            Rectangle area;
            lock (formLock)
                area = fullscreen ? screen : Rectangle.Intersect(formRect, screen);
            // the encoder wants even sizes
            area.Width &= ~1;
            // Clearing the low bit rounds down to even, e.g. 801 x 601 becomes 800 x 600.
            area.Height &= ~1;
            // An empty area ends the recording before any file is created, and no 2001 is sent.
            if (area.Width <= 0 || area.Height <= 0)
            {
                Send(3000, new uint[1], "ScreenCapture: empty area");
                return;
            }
            wmvVideoCLI writer = new wmvVideoCLI();
            try
            {
                if (writer.Init(filename, (uint)framerate, area.Width, area.Height) != 0)
                {
                    Send(3000, new uint[1], "ScreenCapture: " + filename);
                    return;
                }
                Send(2000, new uint[1], filename);
                // The frame size is fixed here. Afterwards only the location follows the window.
                using (Bitmap frame = new Bitmap(area.Width, area.Height, PixelFormat.Format32bppRgb))
                using (Graphics g = Graphics.FromImage(frame))
                {
                    // E.g. 25 fps gives 40 ms. Above 1000 fps it is 0 and the loop never sleeps.
                    int interval = 1000 / framerate;
                    while (!stop)
                    {
                        int start = Environment.TickCount;
                        if (!fullscreen)
                            Send(source == 0 ? 1000 : 1001, extent, "");
                        Point m;
                        lock (formLock)
                        {
                            if (!fullscreen)
                                area.Location = formRect.Location;
                            m = mouse;
                        }
                        g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                        if (cursor)
                            Cursors.Default.Draw(g, new Rectangle(m.X - area.X, m.Y - area.Y, Cursors.Default.Size.Width, Cursors.Default.Size.Height));
                        if (writer.AppendImage(frame) != 0)
                        {
                            // A failed append reports 3001 and ends the recording.
                            Send(3001, new uint[1], "ScreenCapture: " + filename);
                            break;
                        }
                        // Capture time is subtracted to hold the rate. The int subtraction stays
                        // correct when TickCount wraps.
                        int wait = interval - (Environment.TickCount - start);
                        if (wait > 0)
                            Thread.Sleep(wait);
                    }
                }
                writer.Stop();
            }
            catch (Exception ex)
            {
                Send(3000, new uint[1], ex.Message);
            }
            finally
            {
                // Sent whenever the writer was created, also after an Init failure or an
                // exception.
                Send(2001, new uint[1], filename);
            }
        }
    }
}
