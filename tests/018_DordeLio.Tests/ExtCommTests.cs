using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
    private static bool Pump(Func<bool> done, int ms = 10000)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done() && sw.ElapsedMilliseconds < ms)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        return done();
    }

    private static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    // Connects (retrying while the server starts) and reads the first JPEG of the multipart stream.
    private static Bitmap FirstJpeg(int port, string boundary)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (true)
        {
            try
            {
                using (TcpClient tcp = new TcpClient())
                {
                    tcp.Connect(IPAddress.Loopback, port);
                    tcp.ReceiveTimeout = 5000;
                    NetworkStream s = tcp.GetStream();
                    byte[] get = Encoding.ASCII.GetBytes("GET / HTTP/1.1\r\nHost: localhost\r\n\r\n");
                    s.Write(get, 0, get.Length);
                    MemoryStream head = new MemoryStream();
                    string text = "";
                    while (!(text.Contains(boundary) && text.EndsWith("\r\n\r\n") && text.Contains("Content-Length")))
                    {
                        int c = s.ReadByte();
                        if (c < 0)
                            throw new IOException("stream ended");
                        head.WriteByte((byte)c);
                        text = Encoding.ASCII.GetString(head.ToArray());
                    }
                    int at = text.LastIndexOf("Content-Length:") + 15;
                    byte[] jpeg = new byte[int.Parse(text.Substring(at, text.IndexOf('\r', at) - at).Trim())];
                    for (int n = 0; n < jpeg.Length; )
                        n += s.Read(jpeg, n, jpeg.Length - n);
                    return new Bitmap(new MemoryStream(jpeg));
                }
            }
            catch (Exception) when (sw.ElapsedMilliseconds < 15000)
            {
                System.Threading.Thread.Sleep(200);
            }
        }
    }

    [Fact]
    public void WebServerStreamsTheVideoPanel()
    {
        int port = FreePort();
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
            Pump(() => false, 300);
            using (FormIPC ipc = new FormIPC(new TDordeLioFilterGraph(), null, null, conf, new EffectiveValues(),
                new Version(1, 0), new Units(), "", main, video, false))
            {
                ipc.WebserverStateHandler = (s, state) => { };
                Task<Bitmap> part = Task.Run(() => FirstJpeg(port, "--boundary"));
                Assert.True(Pump(() => part.IsCompleted, 20000));
                Assert.Equal(new Size(200, 160), part.Result.Size);
                Color c = part.Result.GetPixel(100, 80);
                Assert.True(c.R > 200 && c.G < 60, "the panel's red");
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
        using (FormIPC ipc = new FormIPC(new TDordeLioFilterGraph(), null, null, conf, new EffectiveValues(),
            new Version(1, 0), new Units(), "", main, new Panel(), false))
        {
            bool changed = false;
            Miralor.Utils.ConnectionState com = Miralor.Utils.ConnectionState.Closed;
            ipc.ConfigChangedHandler = (s, self, rebuild) => changed = true;
            ipc.COMStateHandler = (s, port, state) => com = state;
            // Commands are written once the port is open (raw), as a client does.
            Assert.True(Pump(() => com == Miralor.Utils.ConnectionState.Opened));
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
                Assert.True(Pump(() => answer.IsCompleted));
                return answer.Result;
            };
            Assert.Equal("0.9\r", ask("FixedEmissivity=0.9"));
            Assert.Equal(0.9, conf.Settings.Emissivity);
            Assert.True(changed);
            Assert.Equal("0.9\r", ask("FixedEmissivity"));
            Assert.Equal("Unknown Command: Bogus\r", ask("Bogus"));
        }
        close(master);
    }
}
