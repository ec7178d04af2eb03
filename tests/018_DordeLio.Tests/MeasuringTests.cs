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
/// The main window on the simulated camera with two areas switched on (left above, right below
/// the middle) as the measuring dialog's OK does, shared by the measuring tests.
/// </summary>
public class MeasuringWindowFixture : IDisposable
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
    readonly string dir = Path.Combine(Path.GetTempPath(), "meastest" + Guid.NewGuid().ToString("N"));
    readonly Timer answer = new Timer { Interval = 100 };
    readonly System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
    public readonly FormMain Main;
    public readonly TDordeLioFilterGraph FG;
    public readonly Config Conf;

    public unsafe MeasuringWindowFixture()
    {
        // The question for the missing calibration files is answered No.
        answer.Tick += (s, e) =>
        {
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                if (f is FormMessage) f.DialogResult = DialogResult.No;
        };
        answer.Start();
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        UnregisterInstanceLink();
        // The palettes are those beside the tests (the program's own folder is the test host's).
        Directory.CreateDirectory(dir);
        string palettes = Path.Combine(Path.GetDirectoryName(typeof(MeasuringWindowFixture).Assembly.Location), "Palette");
        File.WriteAllText(Path.Combine(dir, "config.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<ConfigData>\n<Directories><PalettePath>" + palettes + "</PalettePath></Directories>\n</ConfigData>\n");
        Main = new FormMain(null, "/nosplash /Name=meastest /Path=" + dir);
        Main.Show();
        FG = Get<TDordeLioFilterGraph>("ImagerFG");
        Conf = Get<Config>("Conf");
        // Until the initial blackout has passed, range and alarm events are not taken.
        Assert.True(Wait(() => Main.Opacity == 1 && FG.IsPreviewing && Get<bool>("IsCaliDataLoaded") && Get<uint>("InitialBlackoutTimer") == 0, 40000));
        MeasuringObject left = new MeasuringObject { Name = "Area 1", Mode = MeasureMode.UserRect, MRect = new ConfigFile.Rect(40, 40, 30, 30) };
        MeasuringObject right = new MeasuringObject { Name = "Area 2", Mode = MeasureMode.UserRect, MRect = new ConfigFile.Rect(120, 85, 30, 30) };
        Conf.Measuring.Objects = new[] { left, right };
        Call("ConfigChanged", Main, true, true);
    }

    /// <summary>
    /// A closed main window leaves its link to other instances (channel and service) registered
    /// in the process; another main window registers it again.
    /// </summary>
    static void UnregisterInstanceLink()
    {
        foreach (System.Runtime.Remoting.Channels.IChannel c in System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels)
            if (c.ChannelName == "ipc")
                System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(c);
        System.Collections.Hashtable uris = (System.Collections.Hashtable)typeof(System.Runtime.Remoting.RemotingServices)
            .GetField("uri_hash", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        lock (uris)
            foreach (object key in new System.Collections.ArrayList(uris.Keys))
                if (key.ToString().EndsWith("InstCommObject"))
                    uris.Remove(key);
    }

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

    /// <summary>Runs the window's messages until done or ms passed; whether done.</summary>
    public bool Wait(Func<bool> done, int ms)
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

    /// <summary>A mouse event (OnMouseMove, OnMouseDown, OnMouseUp) of the video panel at an IR pixel.</summary>
    public void Mouse(string handler, Point pixel, MouseButtons buttons)
    {
        Control panel = Get<Control>("VideoPanel");
        Size ir = FG.get_ResolutionIR(0);
        Point p = new Point((2 * pixel.X + 1) * panel.ClientSize.Width / (2 * ir.Width), (2 * pixel.Y + 1) * panel.ClientSize.Height / (2 * ir.Height));
        typeof(Control).GetMethod(handler, Any).Invoke(panel, new object[] { new MouseEventArgs(buttons, 0, p.X, p.Y, 0) });
    }

    public void MoveMouseTo(Point pixel)
    {
        Mouse("OnMouseMove", pixel, MouseButtons.None);
    }

    public void Dispose()
    {
        Main.Close();
        Main.Dispose();
        UnregisterInstanceLink();
        answer.Dispose();
        System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
        if (Directory.Exists(dir))
        Directory.Delete(dir, true);
    }
}

/// <summary>
/// The live measuring path: each test drives one job the way the program joins FormMain, the tools
/// and 016, and leaves the settings it changes as it found them.
/// </summary>
public class MeasuringTests : IClassFixture<MeasuringWindowFixture>
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
    readonly MeasuringWindowFixture w;
    readonly Config conf;
    readonly TDordeLioFilterGraph fg;

    public MeasuringTests(MeasuringWindowFixture fixture)
    {
        w = fixture;
        conf = w.Conf;
        fg = w.FG;
    }

    T Get<T>(string field)
    {
        return w.Get<T>(field);
    }

    object Call(string method, params object[] args)
    {
        return w.Call(method, args);
    }

    bool Wait(Func<bool> done, int ms)
    {
        return w.Wait(done, ms);
    }

    void Pump(int ms)
    {
        w.Pump(ms);
    }

    void MoveMouseTo(Point pixel)
    {
        w.MoveMouseTo(pixel);
    }

    [Fact]
    public void CursorTemperatureFollowsTheMouseOverTheVideo()
    {
        ToolDigital cursor = Get<ToolDigital>("toolDigitalCursor");
        MoveMouseTo(new Point(0, 0));
        Pump(400);
        float cold = cursor.Temp;
        Assert.Equal(new Point(0, 0), Get<Point>("LastMousePosition"));
        // The warm spot moves on; the cursor is put on it again and again.
        float hot = float.MinValue;
        Stopwatch sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < 3000)
        {
            MoveMouseTo(conf.HotSpotLoc);
            Pump(150);
            hot = Math.Max(hot, cursor.Temp);
        }
        Assert.True(hot > cold + 20, "hot " + hot + ", cold " + cold);
    }

    /// <summary>Drags the bottom right corner of area 2 (centred on (120, 85), 30 wide) by (10, 10).</summary>
    void DragCornerOfArea2()
    {
        w.MoveMouseTo(new Point(134, 99));
        w.Mouse("OnMouseDown", new Point(135, 100), MouseButtons.Left);
        for (int i = 1; i <= 10; i++)
            w.Mouse("OnMouseMove", new Point(135 + i, 100 + i), MouseButtons.Left);
        w.Mouse("OnMouseUp", new Point(145, 110), MouseButtons.Left);
        Pump(200);
    }

    [Fact]
    public void MouseResizesAnAreaUnlessTheMeasuringObjectsAreLocked()
    {
        MeasuringObject area = conf.Measuring.Objects[1];
        ToolStripMenuItem lockItem = Get<ToolStripMenuItem>("MenuItem_View_LockMeasuringObjects");
        try
        {
            lockItem.PerformClick();
            Assert.False(conf.Measuring.DisplayOverVideo.ShowMeasureAreaGrippers);
            DragCornerOfArea2();
            Assert.Equal(30, area.MRect.Width);
            lockItem.PerformClick();
            float before = area.Temp;
            DragCornerOfArea2();
            Assert.Equal(40, area.MRect.Width);
            Assert.Equal(40, area.MRect.Height);
            // The engine measures the grown area: its picker was set up anew.
            Assert.True(Wait(() => area.Temp != before, 2000));
        }
        finally
        {
            conf.Measuring.Objects[1].MRect = new ConfigFile.Rect(120, 85, 30, 30);
            Call("ConfigChanged", w.Main, true, true);
        }
    }

    [Fact]
    public void AreaValuesFollowTheSpotInDigitalAreaAndFlowAfterTheDiagramReset()
    {
        // A new temperature-time diagram clears the pickers' values; their set-up must stay.
        Call("UpdateTempTimeDiagram", true);
        ToolDigitalFlow flow = Get<ToolDigitalFlow>("toolDigitalFlow");
        ToolDigital area = Get<ToolDigital>("toolDigitalArea");
        float min = float.MaxValue, max = float.MinValue;
        Stopwatch sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < 8000 && max - min < 20)
        {
            Pump(200);
            float t = conf.Measuring.Objects[0].Temp;
            min = Math.Min(min, t);
            max = Math.Max(max, t);
        }
        Assert.True(max - min >= 20, "area 1 from " + min + " to " + max);
        Assert.True(conf.Measuring.Objects[1].Temp > -20);
        Assert.Equal(conf.Measuring.Objects[0].Temp, area.Temp);
        object item = typeof(ToolDigitalFlow).GetMethod("GetItem", Any).Invoke(flow, new object[] { 1 });
        Assert.Equal(conf.Measuring.Objects[1].Temp, ((ToolDigitalFlowItem)item).Value);
    }

    [Fact]
    public void HotAreaRaisesTheApplicationAlarmUntilAcknowledged()
    {
        MeasuringObject area = conf.Measuring.Objects[0];
        ToolStripButton ack = Get<ToolStripButton>("toolStripButton_Device_AckAlarm");
        try
        {
            // Acknowledge alarm is offered only while an alarm is to be acknowledged.
            Assert.False(ack.Available);
            area.Alarms.Appl = true;
            area.Alarms.TempAlarmHi = 40;
            Call("ConfigChanged", w.Main, true, false);
            // The warm spot passes the area within its 8 s round.
            Assert.True(Wait(() => Get<bool>("ApplAlarmActive"), 10000));
            Assert.True(area.Alarms.ApplActive);
            Assert.True(Get<bool>("ApplAlarmMustConfirmed"));
            Assert.True(ack.Available);
            Get<ToolStripMenuItem>("MenuItem_Device_AckAlarm").PerformClick();
            Assert.False(Get<bool>("ApplAlarmMustConfirmed"));
            Assert.False(ack.Available);
        }
        finally
        {
            area.Alarms.Appl = false;
            Call("ConfigChanged", w.Main, true, false);
        }
    }

    [Fact]
    public void AmbientTemperatureSetInTheStatusBarIsTakenAtOnce()
    {
        var s = conf.Settings;
        bool useFixed = s.UseFixedTAmb;
        double fixedTAmb = s.FixedTAmb;
        try
        {
            s.UseFixedTAmb = true;
            // The status bar's menu on the TAmb label (its Opening fills it).
            ContextMenuStrip menu = Get<ContextMenuStrip>("contextMenuStrip_StatusBar");
            menu.Tag = Get<ToolStripStatusLabel>("StatusLabel_TAmb");
            menu.Show(w.Main, Point.Empty);
            NumericUpDown field = ((ToolStripNumericUpDown)menu.Items[0]).NumericUpDownControl;
            field.Value = 31.5m;
            Assert.Equal(31.5, Get<EffectiveValues>("Effective").TDAmb, 3);
            // A digit typed into the field is no menu command (under Mono it ended the program).
            TextBox edit = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<TextBox>(field.Controls));
            object[] key = { Message.Create(edit.Handle, 0x100, (IntPtr)Keys.D5, IntPtr.Zero), Keys.D5 };
            Assert.False((bool)typeof(Control).GetMethod("ProcessCmdKey", Any).Invoke(edit, key));
            menu.Close();
        }
        finally
        {
            s.UseFixedTAmb = useFixed;
            s.FixedTAmb = fixedTAmb;
            Call("ConfigChanged", w.Main, true, false);
        }
    }

    [Fact]
    public void OverlayOfTheCanvasIsPaintedOverTheVideo()
    {
        Pump(500);
        Control panel = Get<Control>("VideoPanel");
        Bitmap shown = new Bitmap(panel.Width, panel.Height);
        Bitmap frame;
        // The frame stays while the panel is drawn.
        lock (fg.GrabberColor)
        {
            panel.DrawToBitmap(shown, new Rectangle(Point.Empty, panel.Size));
            frame = new Bitmap(fg.GrabberColor[0].SingleBuffer);
        }
        Rectangle video = fg.GetVideoRect(0);
        Size ir = fg.get_ResolutionIR(0);
        // Area 1 is centred on (40, 40) and 30 wide: its frame runs along the top at y = 25.
        int differ = 0;
        for (int x = 30; x < 50; x++)
        {
            Color s = shown.GetPixel(video.X + (2 * x + 1) * video.Width / (2 * ir.Width), video.Y + (2 * 25 + 1) * video.Height / (2 * ir.Height));
            Color f = frame.GetPixel(x, 25);
            if (Math.Abs(s.R - f.R) + Math.Abs(s.G - f.G) + Math.Abs(s.B - f.B) > 60)
                differ++;
        }
        Assert.True(differ > 15, differ + " of 20 pixels of the frame line differ from the video");
    }

    [Fact]
    public void ProfilesCarryTheTemperaturesAlongTheirLines()
    {
        TempProfile[] profiles = null;
        Assert.True(Wait(() => (profiles = Get<TempProfile[]>("tempProfiles")) != null && profiles[0].Valid && profiles[1].Valid, 3000));
        Assert.Equal(profiles[0].Points.Length, profiles[0].Data.Length);
        ToolTempProfile tool = Get<ToolTempProfile>("toolTempProfileH");
        Assert.True(tool.MaxY > tool.MinY);
        float span = 0;
        for (int i = 0; i < profiles[0].Data.Length; i++)
            span = Math.Max(span, Math.Abs(profiles[0].Data[i] - profiles[0].Data[0]));
        Assert.True(span > 1, "the horizontal profile crosses the gradient: " + span);
    }

    [Fact]
    public void HistogramShowsTheDistributionOverTheRange()
    {
        ToolHistogram tool = Get<ToolHistogram>("toolHistogram");
        Assert.True(tool.ClassCount > 0);
        Assert.True(Wait(() => tool.ClassData != null && tool.MaxY > 0, 3000));
        long sum = 0;
        int used = 0;
        foreach (int c in tool.ClassData)
        {
            sum += c;
            if (c > 0)
                used++;
        }
        Assert.Equal(fg.get_ResolutionIR(0).Width * fg.get_ResolutionIR(0).Height, sum);
        Assert.True(used > 5, used + " classes used");
    }

    [Fact]
    public void TemperatureTimeDiagramGrowsAndItsDataFileHoldsValues()
    {
        Pump(3000);
        ToolTempTimeDiagram tool = Get<ToolTempTimeDiagram>("toolTempTimeDiagram");
        string file = Path.GetTempFileName();
        try
        {
            tool.SaveData(file, 1, ".", ";");
            string[] lines = File.ReadAllLines(file);
            Assert.Contains("Time;Area 1;Area 2;", lines);
            int rows = 0;
            foreach (string line in lines)
            {
                string[] v = line.Split(';');
                double t;
                if (v.Length == 4 && double.TryParse(v[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out t))
                    rows++;
            }
            Assert.True(rows > 10, rows + " rows with values");
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void ThreeDChartGetsTheTemperaturesInTheScaleOfItsRange()
    {
        Tool3DChart chart = Get<Tool3DChart>("tool3DChart");
        Call("Do3DChart", 0);
        short[] temps = chart.TempsData;
        Assert.Equal(160 * 120, temps.Length);
        // Tenths of a degree above -100: the left top corner is cooler than the right bottom one.
        Assert.InRange(temps[0], 1000, 1600);
        Assert.True(temps[temps.Length - 1] > temps[0] + 50, temps[0] + " .. " + temps[temps.Length - 1]);
    }

    [Fact]
    public void PaletteNextAndPreviousChangeTheReferenceBar()
    {
        DordeLio.ConfigAppl.Config appl = Get<DordeLio.ConfigAppl.Config>("Appl");
        Assert.True(appl.PaletteFilenames.Count >= 3);
        ToolRefBar bar = Get<ToolRefBar>("toolReferenceBar");
        string start = conf.Settings.PaletteFilename;
        Color[] before = bar.PaletteData;
        Get<ToolStripMenuItem>("MenuItem_View_PaletteNext").PerformClick();
        Assert.NotEqual(start, conf.Settings.PaletteFilename);
        Assert.NotEqual(before[128], bar.PaletteData[128]);
        Get<ToolStripMenuItem>("MenuItem_View_PalettePrev").PerformClick();
        Assert.Equal(start, conf.Settings.PaletteFilename);
        Assert.Equal(before[128], bar.PaletteData[128]);
    }

    static void ClickArm(MainDockContent dock, string button)
    {
        Button b = (Button)typeof(MainDockContent).GetField(button, Any).GetValue(dock);
        typeof(Control).GetMethod("OnClick", Any).Invoke(b, new object[] { EventArgs.Empty });
    }

    [Fact]
    public void EachAutoRangeModeChangesTheReferenceBarRange()
    {
        ToolRefBar bar = Get<ToolRefBar>("toolReferenceBar");
        MainDockContent dock = Get<MainDockContent>("mainDockContent");
        // The layout starts with mean +- 3 sigma.
        Assert.Equal(4, conf.Settings.AutoRangeMode);
        Pump(500);
        float threeSigma = bar.Max - bar.Min;
        ClickArm(dock, "buttonARM_1Sigma");
        Assert.True(Wait(() => bar.Max - bar.Min < threeSigma / 2, 3000), "1 sigma: " + bar.Min + " .. " + bar.Max + ", 3 sigma span " + threeSigma);
        float oneSigma = bar.Max - bar.Min;
        ClickArm(dock, "buttonARM_MinMax");
        Assert.True(Wait(() => bar.Max - bar.Min > oneSigma * 1.5f, 3000), "min/max: " + bar.Min + " .. " + bar.Max + ", 1 sigma span " + oneSigma);
        ClickArm(dock, "buttonARM_Manual");
        Assert.Equal(1, conf.Settings.AutoRangeMode);
        Assert.Equal(conf.Settings.TempRangeScale.Max, bar.Max, 1);
        ClickArm(dock, "buttonARM_3Sigma");
        Assert.Equal(4, conf.Settings.AutoRangeMode);
        Assert.True(Wait(() => bar.Max - bar.Min > oneSigma * 1.5f, 3000), "3 sigma: " + bar.Min + " .. " + bar.Max);
    }

    [Fact]
    public void AltHMirrorsTheImage()
    {
        // The scene gets warmer to the right: its coldest pixel is at the left edge.
        Assert.True(Wait(() => conf.ColdSpotLoc.X < 40, 2000), "cold spot at " + conf.ColdSpotLoc);
        Message msg = new Message();
        Assert.True((bool)Call("ProcessCmdKey", msg, Keys.H | Keys.Alt));
        Assert.True(conf.Settings.MirrorHorizontal);
        Assert.True(Wait(() => conf.ColdSpotLoc.X > 120, 2000), "cold spot at " + conf.ColdSpotLoc);
        Call("ProcessCmdKey", msg, Keys.H | Keys.Alt);
        Assert.False(conf.Settings.MirrorHorizontal);
    }

    [Fact]
    public void TemperatureRangeFromTheStatusBarMenuReachesTheCamera()
    {
        ContextMenuStrip menu = Get<ContextMenuStrip>("contextMenuStrip_StatusBar");
        menu.Tag = Get<ToolStripStatusLabel>("StatusLabel_TempRange");
        Call("contextMenuStrip_StatusBar_Opening", menu, new System.ComponentModel.CancelEventArgs());
        Assert.Equal(3, menu.Items.Count);
        float before = conf.Measuring.Objects[1].Temp;
        menu.Items[1].PerformClick();
        Assert.Equal(250, conf.Settings.TempRange.Max);
        // The simulated scene spans the range's lower half: the right area warms by far.
        Assert.True(Wait(() => conf.Measuring.Objects[1].Temp > before + 40, 3000), before + " -> " + conf.Measuring.Objects[1].Temp);
        Call("contextMenuStrip_StatusBar_Opening", menu, new System.ComponentModel.CancelEventArgs());
        menu.Items[0].PerformClick();
        Assert.Equal(100, conf.Settings.TempRange.Max);
    }

    [Fact]
    public void CelsiusFromTheVideoMenuReachesTheToolsAndTheStatusBar()
    {
        Get<ToolStripMenuItem>("ContextMenuItem_TempUnit_Celsius").PerformClick();
        Assert.Equal(DordeLio.Temperature.TUnit.Celsius, Get<ToolRefBar>("toolReferenceBar").Unit);
        Assert.Equal(DordeLio.Temperature.TUnit.Celsius, Get<ToolHistogram>("toolHistogram").Unit);
        Assert.Equal(DordeLio.Temperature.TUnit.Celsius, Get<ToolTempProfile>("toolTempProfileH").Unit);
        Assert.Equal(DordeLio.Temperature.TUnit.Celsius, Get<ToolTempTimeDiagram>("toolTempTimeDiagram").TemperatureUnit);
        Assert.EndsWith(Get<Units>("units").Celsius, Get<ToolStripStatusLabel>("StatusLabel_TAmb").Text);
        Get<ToolStripMenuItem>("ContextMenuItem_TempUnit_Fahrenheit").PerformClick();
        Assert.Equal(DordeLio.Temperature.TUnit.Fahrenheit, Get<ToolRefBar>("toolReferenceBar").Unit);
    }

    [Fact]
    public void StatusBarShowsTheDisplayFrameRate()
    {
        ToolStripStatusLabel label = Get<ToolStripStatusLabel>("StatusLabel_Framerate");
        Assert.True(Wait(() => label.Text.Contains("/") && !label.Text.Contains("/0"), 4000), label.Text);
    }

    [Fact]
    public void DistanceToolButtonsSetTheFusionDistanceWithinItsRange()
    {
        ToolDist tool = Get<ToolDist>("toolDist");
        FusionSettings before = conf.Settings.Fusion;
        conf.Settings.Fusion = new FusionSettings();
        Action<string> click = name => typeof(Control).GetMethod("OnClick", Any).Invoke(typeof(ToolDist).GetField(name, Any).GetValue(tool), new object[] { EventArgs.Empty });
        click("buttonUpEnd");
        click("buttonUp");
        Assert.Equal(100f, conf.Settings.Fusion.Dist);
        click("buttonDownEnd");
        Assert.Equal(0.01f, conf.Settings.Fusion.Dist);
        click("buttonUp");
        Assert.Equal(0.011f, conf.Settings.Fusion.Dist, 4);
        tool.Distance = 1;
        conf.Settings.Fusion = before;
    }
}
