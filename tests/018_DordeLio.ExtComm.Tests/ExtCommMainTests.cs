using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DordeLio;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;
using Xunit;

// The external communication as imager.exe's main window runs it: made anew when the configuration
// changes (as the measuring dialog's OK does).
public class ExtCommMainTests
{
    private static bool Pump(Func<bool> done)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done() && sw.ElapsedMilliseconds < 20000)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        return done();
    }

    private static T Field<T>(object o, string name)
    {
        return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    private static void Invoke(FormMain main, string method, params object[] args)
    {
        foreach (MethodInfo m in typeof(FormMain).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance))
            if (m.Name == method && m.GetParameters().Length == args.Length)
                m.Invoke(main, args);
    }

    [Fact]
    public unsafe void ClientsGetFramesValuesAndStreamsOfTheRunningImager()
    {
        string name = "ext" + Guid.NewGuid().ToString("N");
        string path = Path.Combine(Path.GetTempPath(), "imager" + name);
        // The calibration question of the simulated imager and the question for unsaved data: No.
        Timer answer = new Timer { Interval = 100 };
        answer.Tick += (s, e) =>
        {
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                if (f is FormMessage) f.DialogResult = DialogResult.No;
        };
        answer.Start();
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        try
        {
            FormMain main = new FormMain(null, "/nosplash /Name=" + name + " /Path=" + path);
            main.Show();
            TDordeLioFilterGraph fg = Field<TDordeLioFilterGraph>(main, "ImagerFG");
            Assert.True(Pump(() => main.Opacity == 1));
            Config conf = Field<Config>(main, "Conf");
            conf.ExtComm.Mode = ExternalCommunicationMode.IPC;
            conf.ExtComm.IPCFramemode = IPCFrameMode.Temps;
            Invoke(main, "ConfigChanged", main, true, true);

            // IPC frames: temperatures as T * 10^decimals + 1000, in the device's frame size.
            int width = 0, height = 0, depth = 0, frames = 0;
            short min = short.MaxValue, max = short.MinValue;
            IPC.delOnFrameInit init = (w, h, d) => { width = w; height = h; depth = d; return 0; };
            IPC.delOnNewFrameEx2 frame = (p, md) =>
            {
                frames++;
                for (int i = 0; i < width * height; i++)
                {
                    min = Math.Min(min, ((short*)p)[i]);
                    max = Math.Max(max, ((short*)p)[i]);
                }
                return 0;
            };
            Assert.True(Pump(() => IPC.Init(0, name) == IPC.S_OK));
            IPC.SetCallback_OnFrameInit(0, init);
            IPC.SetCallback_OnNewFrameEx2(0, frame);
            IPC.Run(0);
            Assert.True(Pump(() => frames > 2));
            Assert.Equal(fg.get_ResolutionIR(0), new Size(width, height));
            Assert.Equal(2, depth);
            Assert.Equal((int)fg.TemprangeDecimal_EffValue, (int)IPC.GetTempRangeDecimal(0, true));
            // A scene between -100 °C and 300 °C, not flat.
            Assert.InRange((int)min, 0, 4000);
            Assert.InRange((int)max, min + 50, 4000);

            // The device values.
            Assert.Equal((uint)fg.Serialnumber, IPC.GetSerialNumber(0));
            Assert.NotEqual(0u, IPC.GetSerialNumber(0));
            float chip;
            fg.GetTempChip(&chip);
            Assert.InRange(IPC.GetTempChip(0), chip - 1, chip + 1);
            ushort index = IPC.GetVideoFormatIndex(0);
            Assert.True(IPC.GetVideoFormatCount(0) > 1);
            VideoFormat format;
            Assert.Equal(IPC.S_OK, IPC.GetVideoFormat(0, index, out format));
            Assert.Equal(width, format.WidthIR);
            // Another video format chosen by the client: the frames follow it.
            ushort other = (ushort)(index == 0 ? 1 : 0);
            Task<ushort> setFormat = Task.Run(() => IPC.SetVideoFormatIndex(0, other));
            Assert.True(Pump(() => setFormat.IsCompleted));
            Assert.Equal(other, setFormat.Result);
            IPC.GetVideoFormat(0, other, out format);
            Assert.True(Pump(() => width == format.WidthIR));

            // An emissivity set by the client reaches the device and the status bar.
            Assert.InRange(fg.TemperatureWithEmissivity(100f), 99f, 101f);
            Task<float> setEps = Task.Run(() => IPC.SetFixedEmissivity(0, 0.85f));
            Assert.True(Pump(() => setEps.IsCompleted));
            Assert.Equal(0.85, Field<EffectiveValues>(main, "Effective").Emissivity);
            Assert.Contains("0.85", Field<ToolStripStatusLabel>(main, "StatusLabel_Emissivity").Text);
            // A lower emissivity: the same radiation comes from a hotter object.
            Assert.True(fg.TemperatureWithEmissivity(100f) > 101f);
            IPC.Release(0);

            // The configuration changes to the fast web server: it streams the IR image.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            conf.ExtComm.Mode = ExternalCommunicationMode.FastWebserver;
            conf.ExtComm.streamingConfig.serverConfig.port = port;
            Invoke(main, "ConfigChanged", main, true, true);
            Task<Bitmap> part = Task.Run(() => FirstJpeg(port));
            Assert.True(Pump(() => part.IsCompleted));
            Bitmap image = part.Result;
            Assert.Equal(fg.get_VideoPanelSize(0), image.Size);
            Rectangle r = fg.GetVideoRect(0);
            float low = 1, high = 0;
            for (int y = r.Top + 2; y < r.Bottom - 2; y += 4)
                for (int x = r.Left + 2; x < r.Right - 2; x += 4)
                {
                    float b = image.GetPixel(x, y).GetBrightness();
                    low = Math.Min(low, b);
                    high = Math.Max(high, b);
                }
            Assert.True(high - low > 0.3f, "no IR image in the stream");
            // The configuration dialog's web server state reads it as running.
            Assert.True((bool)typeof(FormMain).GetMethod("IsServerRunning", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null));
            main.Close();
            main.Dispose();
        }
        finally
        {
            answer.Dispose();
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
        }
    }

    // The first JPEG of the multipart stream; connects again while the server starts.
    private static Bitmap FirstJpeg(int port)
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
                    StringBuilder head = new StringBuilder();
                    while (!(head.ToString().Contains("Content-Length") && head.ToString().EndsWith("\r\n\r\n")))
                    {
                        int c = s.ReadByte();
                        if (c < 0)
                            throw new IOException("stream ended");
                        head.Append((char)c);
                    }
                    string text = head.ToString();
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
}
