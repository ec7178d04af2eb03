using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DordeLio;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;
using Xunit;

/// <summary>
/// imager.exe's main window on the simulated camera, with its settings in Dir and an instance name of
/// its own. Questions (calibration files, layout of a file) are answered No; other forms go to
/// OnForm (what it throws is kept in Failure, and the form cancelled). A process runs one main window at a time: the engine stand-in is the process's one camera.
/// </summary>
public class MainWindow : IDisposable
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
    public readonly string Dir, Name = "test" + Guid.NewGuid().ToString("N");
    public readonly FormMain Main;
    public Action<Form> OnForm;
    public Exception Failure;
    readonly Timer answer = new Timer { Interval = 100 };
    readonly System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

    /// <summary>Switches, when given, follow the command line's name and path after a space.</summary>
    public unsafe MainWindow(string dir, string switches = "")
    {
        Dir = dir;
        answer.Tick += (s, e) =>
        {
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                if (f is FormMessage) f.DialogResult = DialogResult.No;
                else if (f != Main && f.Visible && OnForm != null)
                    try { OnForm(f); } catch (Exception ex) { Failure = ex; f.DialogResult = DialogResult.Cancel; }
        };
        answer.Start();
        // The settings read the region of the UI culture, which LANG gives the program (invariant here).
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        Main = new FormMain(null, "/nosplash /Name=" + Name + " /Path=" + dir + switches);
        Main.Show();
        Assert.True(Wait(() => Main.Opacity == 1));
    }

    public TDordeLioFilterGraph FG { get { return Get<TDordeLioFilterGraph>("ImagerFG"); } }
    public Config Conf { get { return Get<Config>("Conf"); } }

    public T Get<T>(string field)
    {
        return (T)typeof(FormMain).GetField(field, Any).GetValue(Main);
    }

    public object Call(string method, params object[] args)
    {
        foreach (MethodInfo m in typeof(FormMain).GetMethods(Any))
            if (m.Name == method && m.GetParameters().Length == args.Length && (args.Length != 3 || m.GetParameters()[1].ParameterType == typeof(bool)))
                return m.Invoke(Main, args);
        throw new MissingMethodException(method);
    }

    /// <summary>A menu or button handler of the main window.</summary>
    public void Click(string handler)
    {
        Call(handler, null, EventArgs.Empty);
    }

    public bool Wait(Func<bool> done, int ms = 60000)
    {
        return Until(done, ms);
    }

    /// <summary>Runs the thread's window messages until done or ms passed; whether done.</summary>
    public static bool Until(Func<bool> done, int ms = 60000)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done() && sw.ElapsedMilliseconds < ms)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        return done();
    }

    public void Pump(int ms)
    {
        Wait(() => false, ms);
    }

    /// <summary>The point of area that shows pixel (x, y) of part, the part of the IR image shown there.</summary>
    public static Point At(Rectangle area, Rectangle part, int x, int y)
    {
        return new Point(area.X + (2 * (x - part.X) + 1) * area.Width / (2 * part.Width), area.Y + (2 * (y - part.Y) + 1) * area.Height / (2 * part.Height));
    }

    /// <summary>A mouse event (OnMouseMove, OnMouseDown, OnMouseUp, OnMouseWheel) of the video panel at an IR pixel.</summary>
    public void Mouse(string handler, Point pixel, MouseButtons buttons, int delta = 0)
    {
        Control panel = Get<Control>("VideoPanel");
        Point p = At(panel.ClientRectangle, new Rectangle(Point.Empty, FG.get_ResolutionIR(0)), pixel.X, pixel.Y);
        typeof(Control).GetMethod(handler, Any).Invoke(panel, new object[] { new MouseEventArgs(buttons, 0, p.X, p.Y, delta) });
    }

    public void MoveMouseTo(Point pixel)
    {
        Mouse("OnMouseMove", pixel, MouseButtons.None);
    }

    /// <summary>The video panel as drawn, and the frame it shows (which stays while the panel is drawn).</summary>
    public Bitmap DrawPanel(out Bitmap frame)
    {
        Control panel = Get<Control>("VideoPanel");
        Bitmap shown = new Bitmap(panel.Width, panel.Height);
        lock (FG.GrabberColor)
        {
            panel.DrawToBitmap(shown, new Rectangle(Point.Empty, panel.Size));
            frame = new Bitmap(FG.GrabberColor[0].SingleBuffer);
        }
        return shown;
    }

    /// <summary>A button of the main video area (auto range, zoom).</summary>
    public void ClickDock(string button)
    {
        MainDockContent dock = Get<MainDockContent>("mainDockContent");
        typeof(Control).GetMethod("OnClick", Any).Invoke(typeof(MainDockContent).GetField(button, Any).GetValue(dock), new object[] { EventArgs.Empty });
    }

    public static int FreePort()
    {
        System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>The first JPEG of the multipart stream on port; connects again while the server starts.</summary>
    public static Bitmap FirstJpeg(int port, string boundary)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (true)
        {
            try
            {
                using (System.Net.Sockets.TcpClient tcp = new System.Net.Sockets.TcpClient())
                {
                    tcp.Connect(System.Net.IPAddress.Loopback, port);
                    tcp.ReceiveTimeout = 5000;
                    Stream s = tcp.GetStream();
                    byte[] get = System.Text.Encoding.ASCII.GetBytes("GET / HTTP/1.1\r\nHost: localhost\r\n\r\n");
                    s.Write(get, 0, get.Length);
                    System.Text.StringBuilder head = new System.Text.StringBuilder();
                    while (!(head.ToString().Contains(boundary) && head.ToString().Contains("Content-Length") && head.ToString().EndsWith("\r\n\r\n")))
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
            catch (Exception) when (sw.ElapsedMilliseconds < 30000)
            {
                System.Threading.Thread.Sleep(200);
            }
        }
    }

    /// <summary>
    /// Closes the window as the program ends. Its link to other instances stays registered in the
    /// process (a program ends with its window): removed here for the next window.
    /// </summary>
    public virtual void Dispose()
    {
        Main.Close();
        Main.Dispose();
        foreach (System.Runtime.Remoting.Channels.IChannel c in System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels)
            if (c.ChannelName == "ipc")
                System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(c);
        System.Collections.Hashtable uris = (System.Collections.Hashtable)typeof(System.Runtime.Remoting.RemotingServices)
            .GetField("uri_hash", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        lock (uris)
            foreach (object key in new System.Collections.ArrayList(uris.Keys))
                if (key.ToString().EndsWith("InstCommObject"))
                    uris.Remove(key);
        answer.Dispose();
        System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
    }
}

/// <summary>
/// The main window the tests of the "Main window" collection share, live and past its initial
/// blackout, with the palettes beside the tests, recordings and snapshots saved under Dir and two
/// areas switched on (left above, right below the middle) as the measuring dialog's OK does. Each
/// test leaves the settings it changes as it found them.
/// </summary>
public class MainWindowFixture : MainWindow
{
    public MainWindowFixture() : base(Settings())
    {
        // Until the initial blackout has passed, range and alarm events are not taken.
        Assert.True(Wait(() => FG.IsPreviewing && Get<bool>("IsCaliDataLoaded") && Get<uint>("InitialBlackoutTimer") == 0));
        Conf.Recording.TemplatePath = Dir;
        Conf.Recording.UseTemplateForManTrigRecs = true;
        Conf.Recording.UseTemplateForManTrigSnaps = true;
        Conf.Measuring.Objects = Areas();
        Call("ConfigChanged", Main, true, true);
    }

    public static MeasuringObject[] Areas()
    {
        return new[] {
            new MeasuringObject { Name = "Area 1", Mode = MeasureMode.UserRect, MRect = new ConfigFile.Rect(40, 40, 30, 30) },
            new MeasuringObject { Name = "Area 2", Mode = MeasureMode.UserRect, MRect = new ConfigFile.Rect(120, 85, 30, 30) } };
    }

    /// <summary>A new settings folder whose palettes are those beside the tests (the program's folder is the test host's).</summary>
    static string Settings()
    {
        string dir = Path.Combine(Path.GetTempPath(), "imagertest" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string palettes = Path.Combine(Path.GetDirectoryName(typeof(MainWindow).Assembly.Location), "Palette");
        File.WriteAllText(Path.Combine(dir, "config.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<ConfigData>\n<Directories><PalettePath>" + palettes + "</PalettePath></Directories>\n</ConfigData>\n");
        return dir;
    }

    public override void Dispose()
    {
        base.Dispose();
        Directory.Delete(Dir, true);
    }
}

[CollectionDefinition("Main window")]
public class MainWindowCollection : ICollectionFixture<MainWindowFixture>
{
}
