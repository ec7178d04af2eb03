using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DordeLio;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;
using Xunit;

// The COM and WebServer modes of the external communication, as FormIPC serves them.
public class ExtCommTests
{
    [Fact]
    public void WebServerStreamsTheVideoPanel()
    {
        int port = MainWindow.FreePort();
        Config conf = new Config(false);
        conf.ExtComm.Mode = ExternalCommunicationMode.WebServer;
        conf.ExtComm.streamingConfig.serverConfig.port = port;
        conf.ExtComm.streamingConfig.serverConfig.autoStart = true;
        conf.ExtComm.streamingConfig.captureConfig.captureMode = CaptureMode.IR;
        using (Form main = new Form { Size = new Size(400, 300) })
        {
            Panel video = new Panel { Bounds = new Rectangle(20, 20, 200, 160), BackColor = Color.Red };
            main.Controls.Add(video);
            main.Show();
            MainWindow.Until(() => false, 300);
            using (TDordeLioFilterGraph fg = new TDordeLioFilterGraph())
            using (FormIPC ipc = new FormIPC(fg, null, null, conf, new EffectiveValues(),
                new Version(1, 0), new Units(), "", main, video, false))
            {
                ipc.WebserverStateHandler = (s, state) => { };
                Task<Bitmap> part = Task.Run(() => MainWindow.FirstJpeg(port, "--boundary"));
                Assert.True(MainWindow.Until(() => part.IsCompleted));
                Assert.Equal(new Size(200, 160), part.Result.Size);
                Color c = part.Result.GetPixel(100, 80);
                Assert.True(c.R > 200 && c.G < 60, "the panel's red");
                // The panel sits at (20, 20) in the window: the frame ends at its bottom-right corner.
                c = part.Result.GetPixel(195, 155);
                Assert.True(c.R > 200 && c.G < 60, "the panel's red up to its corner");
                // Later frames are drawn into the same bitmap; a new panel size restarts the server.
                object capture = typeof(FormIPC).GetField("screenCapture", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ipc);
                FieldInfo bitmap = typeof(ScreenCapture).GetField("recScreen", BindingFlags.NonPublic | BindingFlags.Instance);
                object first = bitmap.GetValue(capture);
                part = Task.Run(() => MainWindow.FirstJpeg(port, "--boundary"));
                Assert.True(MainWindow.Until(() => part.IsCompleted));
                Assert.Same(first, bitmap.GetValue(capture));
                video.Size = new Size(160, 120);
                part = Task.Run(() => MainWindow.FirstJpeg(port, "--boundary"));
                Assert.True(MainWindow.Until(() => part.IsCompleted));
                Assert.Equal(new Size(160, 120), part.Result.Size);
            }
        }
    }

    [Fact]
    public void WebServerStreamsARectangleWithTheCursor()
    {
        int port = MainWindow.FreePort();
        Config conf = new Config(false);
        conf.ExtComm.Mode = ExternalCommunicationMode.WebServer;
        conf.ExtComm.streamingConfig.serverConfig.port = port;
        conf.ExtComm.streamingConfig.serverConfig.autoStart = true;
        conf.ExtComm.streamingConfig.captureConfig.captureMode = CaptureMode.UsedDefined;
        conf.ExtComm.streamingConfig.captureConfig.rectangle = new Rectangle(0, 0, 200, 160);
        conf.ExtComm.streamingConfig.captureConfig.captureCursor = true;
        using (Form main = new Form { Size = new Size(400, 300), BackColor = Color.White })
        {
            Panel video = new Panel { Bounds = new Rectangle(220, 20, 150, 120), BackColor = Color.Red };
            main.Controls.Add(video);
            main.Show();
            MainWindow.Until(() => false, 300);
            // The pointer at (100, 80) of the rectangle, which starts at the window's location.
            Cursor.Position = main.Location + new Size(100, 80);
            using (TDordeLioFilterGraph fg = new TDordeLioFilterGraph())
            using (FormIPC ipc = new FormIPC(fg, null, null, conf, new EffectiveValues(),
                new Version(1, 0), new Units(), "", main, video, false))
            {
                ipc.WebserverStateHandler = (s, state) => { };
                Task<Bitmap> part = Task.Run(() => MainWindow.FirstJpeg(port, "--boundary"));
                Assert.True(MainWindow.Until(() => part.IsCompleted));
                Assert.Equal(new Size(200, 160), part.Result.Size);
                int dark = 0;
                for (int x = 84; x < 116; x++)
                    for (int y = 64; y < 96; y++)
                        if (part.Result.GetPixel(x, y).GetBrightness() < 0.3f)
                            dark++;
                Assert.True(dark > 10, "the arrow drawn where the pointer is");
            }
        }
    }

    [DllImport("libc")] private static extern int posix_openpt(int flags);
    [DllImport("libc")] private static extern int grantpt(int fd);
    [DllImport("libc")] private static extern int unlockpt(int fd);
    [DllImport("libc")] private static extern IntPtr ptsname(int fd);
    [DllImport("libc")] private static extern int write(int fd, byte[] buf, IntPtr n);
    [DllImport("libc")] private static extern int read(int fd, byte[] buf, IntPtr n);
    [DllImport("libc")] private static extern int close(int fd);

    [Fact]
    public void ComCommandsAreAnsweredOnTheSerialPort()
    {
        int master = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
        Assert.True(master >= 0);
        grantpt(master);
        unlockpt(master);
        Config conf = new Config(false);
        conf.ExtComm.Mode = ExternalCommunicationMode.COM;
        conf.ExtComm.Comport = Marshal.PtrToStringAnsi(ptsname(master));
        using (Form main = new Form())
        using (TDordeLioFilterGraph fg = new TDordeLioFilterGraph())
        using (FormIPC ipc = new FormIPC(fg, null, null, conf, new EffectiveValues(),
            new Version(1, 0), new Units(), "", main, new Panel(), false))
        {
            bool changed = false;
            Miralor.Utils.ConnectionState com = Miralor.Utils.ConnectionState.Closed;
            ipc.ConfigChangedHandler = (s, self, rebuild) => changed = true;
            ipc.COMStateHandler = (s, port, state) => com = state;
            // Commands are written once the port is open (raw), as a client does.
            Assert.True(MainWindow.Until(() => com == Miralor.Utils.ConnectionState.Opened));
            Func<string, string> ask = cmd =>
            {
                byte[] b = Encoding.ASCII.GetBytes(cmd + "\r");
                write(master, b, (IntPtr)b.Length);
                Task<string> answer = Task.Run(() =>
                {
                    StringBuilder sb = new StringBuilder();
                    byte[] one = new byte[1];
                    while (!sb.ToString().EndsWith("\r") && read(master, one, (IntPtr)1) == 1)
                        sb.Append((char)one[0]);
                    return sb.ToString();
                });
                Assert.True(MainWindow.Until(() => answer.IsCompleted));
                return answer.Result;
            };
            Assert.Equal("0.9\r", ask("FixedEmissivity=0.9"));
            Assert.Equal(0.9, conf.Settings.Emissivity);
            Assert.True(changed);
            Assert.Equal("0.9\r", ask("FixedEmissivity"));
            Assert.Equal("Unknown Command: Bogus\r", ask("Bogus"));
            // A value that is no number: the error answer, and the link goes on.
            Assert.Equal("Unknown Command: FixedEmissivity=abc\r", ask("FixedEmissivity=abc"));
            Assert.Equal("Unknown Command: FixedEmissivity=0,5\r", ask("FixedEmissivity=0,5"));
            Assert.Equal("0.9\r", ask("FixedEmissivity"));
        }
        close(master);
    }
}
