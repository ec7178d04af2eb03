using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DordeLio;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;
using Xunit;

/// <summary>
/// The live measuring path: each test drives one job the way the program joins FormMain, the tools
/// and 016, and leaves the settings it changes as it found them.
/// </summary>
[Collection("Main window")]
public class MeasuringTests
{
    /// <summary>
    /// Any reaches members of every visibility, such as OnClick and the tools' private fields.
    /// </summary>
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
    readonly MainWindowFixture w;
    readonly Config conf;
    readonly TDordeLioFilterGraph fg;

    public MeasuringTests(MainWindowFixture fixture)
    {
        w = fixture;
        conf = w.Conf;
        fg = w.FG;
    }

    [Fact]
    public void CursorTemperatureFollowsTheMouseOverTheVideo()
    {
        ToolDigital cursor = w.Get<ToolDigital>("toolDigitalCursor");
        w.MoveMouseTo(new Point(0, 0));
        // The pause lets the cursor tool take up the new position.
        w.Pump(400);
        float cold = cursor.Temp;
        Assert.Equal(new Point(0, 0), w.Get<Point>("LastMousePosition"));
        // The warm spot moves on; the cursor is put on it again and again.
        Assert.True(w.Wait(() =>
        {
            w.MoveMouseTo(conf.HotSpotLoc);
            w.Pump(150);
            // The cursor must read at least 20 degrees above the cold corner.
            return cursor.Temp > cold + 20;
        }), "hot " + cursor.Temp + ", cold " + cold);
    }

    /// <summary>Drags the bottom right corner of area 2 (centred on (120, 85), 30 wide) by (10, 10).</summary>
    void DragCornerOfArea2()
    {
        w.MoveMouseTo(new Point(134, 99));
        w.Mouse("OnMouseDown", new Point(135, 100), MouseButtons.Left);
        for (int i = 1; i <= 10; i++)
            w.Mouse("OnMouseMove", new Point(135 + i, 100 + i), MouseButtons.Left);
        w.Mouse("OnMouseUp", new Point(145, 110), MouseButtons.Left);
        w.Pump(200);
    }

    [Fact]
    public void MouseResizesAnAreaUnlessTheMeasuringObjectsAreLocked()
    {
        MeasuringObject area = conf.Measuring.Objects[1];
        ToolStripMenuItem lockItem = w.Get<ToolStripMenuItem>("MenuItem_View_LockMeasuringObjects");
        try
        {
            // The first click locks the objects: the grippers are hidden and the drag must leave
            // the width at 30.
            lockItem.PerformClick();
            Assert.False(conf.Measuring.DisplayOverVideo.ShowMeasureAreaGrippers);
            DragCornerOfArea2();
            Assert.Equal(30, area.MRect.Width);
            // The second click unlocks, so the same drag grows the area.
            lockItem.PerformClick();
            float before = area.Temp;
            DragCornerOfArea2();
            Assert.Equal(40, area.MRect.Width);
            Assert.Equal(40, area.MRect.Height);
            // The engine measures the grown area: its picker was set up anew.
            Assert.True(w.Wait(() => area.Temp != before));
        }
        finally
        {
            // Area 2 is put back to its starting size.
            conf.Measuring.Objects[1].MRect = new ConfigFile.Rect(120, 85, 30, 30);
            w.Call("ConfigChanged", w.Main, true, true);
        }
    }

    [Fact]
    public void AreaValuesFollowTheSpotInDigitalAreaAndFlowAfterTheDiagramReset()
    {
        // A new temperature-time diagram clears the pickers' values; their set-up must stay.
        w.Call("UpdateTempTimeDiagram", true);
        ToolDigitalFlow flow = w.Get<ToolDigitalFlow>("toolDigitalFlow");
        ToolDigital area = w.Get<ToolDigital>("toolDigitalArea");
        float min = float.MaxValue, max = float.MinValue;
        Assert.True(w.Wait(() =>
        {
            w.Pump(200);
            min = Math.Min(min, conf.Measuring.Objects[0].Temp);
            max = Math.Max(max, conf.Measuring.Objects[0].Temp);
            // A swing of 20 degrees shows that the warm spot passed through area 1.
            return max - min >= 20;
        }), "area 1 from " + min + " to " + max);
        Assert.True(conf.Measuring.Objects[1].Temp > -20);
        // The area tool shows area 1, and flow item 1 shows area 2.
        Assert.Equal(conf.Measuring.Objects[0].Temp, area.Temp);
        object item = typeof(ToolDigitalFlow).GetMethod("GetItem", Any).Invoke(flow, new object[] { 1 });
        Assert.Equal(conf.Measuring.Objects[1].Temp, ((ToolDigitalFlowItem)item).Value);
    }

    [Fact]
    public void HotAreaRaisesTheApplicationAlarmUntilAcknowledged()
    {
        MeasuringObject area = conf.Measuring.Objects[0];
        ToolStripButton ack = w.Get<ToolStripButton>("toolStripButton_Device_AckAlarm");
        try
        {
            // Acknowledge alarm is offered only while an alarm is to be acknowledged.
            Assert.False(ack.Available);
            area.Alarms.Appl = true;
            // The alarm fires when the area goes above 40.
            area.Alarms.TempAlarmHi = 40;
            w.Call("ConfigChanged", w.Main, true, false);
            // The warm spot passes the area within its 8 s round.
            Assert.True(w.Wait(() => w.Get<bool>("ApplAlarmActive")));
            Assert.True(area.Alarms.ApplActive);
            Assert.True(w.Get<bool>("ApplAlarmMustConfirmed"));
            Assert.True(ack.Available);
            w.Get<ToolStripMenuItem>("MenuItem_Device_AckAlarm").PerformClick();
            // Acknowledging clears the must-confirm flag and hides the button again.
            Assert.False(w.Get<bool>("ApplAlarmMustConfirmed"));
            Assert.False(ack.Available);
        }
        finally
        {
            area.Alarms.Appl = false;
            w.Call("ConfigChanged", w.Main, true, false);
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
            ContextMenuStrip menu = w.Get<ContextMenuStrip>("contextMenuStrip_StatusBar");
            // The Tag tells the menu's Opening which label it serves, so it fills in the TAmb
            // field.
            menu.Tag = w.Get<ToolStripStatusLabel>("StatusLabel_TAmb");
            menu.Show(w.Main, Point.Empty);
            NumericUpDown field = ((ToolStripNumericUpDown)menu.Items[0]).NumericUpDownControl;
            field.Value = 31.5m;
            // The new value is effective at once, while the menu is still open.
            Assert.Equal(31.5, w.Get<EffectiveValues>("Effective").TDAmb, 3);
            // A digit typed into the field is no menu command (under Mono it ended the program).
            TextBox edit = System.Linq.Enumerable.Single(System.Linq.Enumerable.OfType<TextBox>(field.Controls));
            // 0x100 is WM_KEYDOWN.
            object[] key = { Message.Create(edit.Handle, 0x100, (IntPtr)Keys.D5, IntPtr.Zero), Keys.D5 };
            // False means the key was not taken as a shortcut and goes on to the text box.
            Assert.False((bool)typeof(Control).GetMethod("ProcessCmdKey", Any).Invoke(edit, key));
            menu.Close();
        }
        finally
        {
            s.UseFixedTAmb = useFixed;
            s.FixedTAmb = fixedTAmb;
            w.Call("ConfigChanged", w.Main, true, false);
        }
    }

    [Fact]
    public void OverlayOfTheCanvasIsPaintedOverTheVideo()
    {
        // video is the panel rectangle and ir the sensor's pixel rectangle. At maps a sensor pixel
        // to its point on the panel.
        Rectangle video = fg.GetVideoRect(0), ir = new Rectangle(Point.Empty, fg.get_ResolutionIR(0));
        // Area 1 is centred on (40, 40) and 30 wide: its frame runs along the top at y = 25.
        int differ = 0;
        Assert.True(w.Wait(() =>
        {
            Bitmap frame, shown = w.DrawPanel(out frame);
            differ = 0;
            for (int x = 30; x < 50; x++)
            {
                Color s = shown.GetPixel(MainWindow.At(video, ir, x, 25).X, MainWindow.At(video, ir, x, 25).Y), f = frame.GetPixel(x, 25);
                // A summed channel difference above 60 counts as a differing pixel; 16 of the 20
                // must differ.
                if (Math.Abs(s.R - f.R) + Math.Abs(s.G - f.G) + Math.Abs(s.B - f.B) > 60)
                    differ++;
            }
            w.Pump(100);
            return differ > 15;
        }), differ + " of 20 pixels of the frame line differ from the video");
    }

    [Fact]
    public void ProfilesCarryTheTemperaturesAlongTheirLines()
    {
        TempProfile[] profiles = null;
        Assert.True(w.Wait(() => (profiles = w.Get<TempProfile[]>("tempProfiles")) != null && profiles[0].Valid && profiles[1].Valid));
        // There is one temperature for each point of the line.
        Assert.Equal(profiles[0].Points.Length, profiles[0].Data.Length);
        ToolTempProfile tool = w.Get<ToolTempProfile>("toolTempProfileH");
        Assert.True(tool.MaxY > tool.MinY);
        float span = 0;
        for (int i = 0; i < profiles[0].Data.Length; i++)
            span = Math.Max(span, Math.Abs(profiles[0].Data[i] - profiles[0].Data[0]));
        Assert.True(span > 1, "the horizontal profile crosses the gradient: " + span);
        // A profile whose two ends are the same point.
        TempProfile dot = new TempProfile { P1 = new Point(5, 7), P2 = new Point(5, 7) };
        // A line of zero length still yields one point, at its position.
        Assert.Equal(new PointF(5, 7), dot.Points[0]);
    }

    [Fact]
    public void HistogramShowsTheDistributionOverTheRange()
    {
        ToolHistogram tool = w.Get<ToolHistogram>("toolHistogram");
        Assert.True(tool.ClassCount > 0);
        Assert.True(w.Wait(() => tool.ClassData != null && tool.MaxY > 0));
        long sum = 0;
        int used = 0;
        foreach (int c in tool.ClassData)
        {
            sum += c;
            if (c > 0)
                used++;
        }
        // Every sensor pixel falls into exactly one class, so the counts add up to width × height.
        Assert.Equal(fg.get_ResolutionIR(0).Width * fg.get_ResolutionIR(0).Height, sum);
        Assert.True(used > 5, used + " classes used");
    }

    [Fact]
    public void TemperatureTimeDiagramGrowsAndItsDataFileHoldsValues()
    {
        ToolTempTimeDiagram tool = w.Get<ToolTempTimeDiagram>("toolTempTimeDiagram");
        string file = Path.GetTempFileName();
        try
        {
            string[] lines = null;
            int rows = 0;
            Assert.True(w.Wait(() =>
            {
                w.Pump(500);
                tool.SaveData(file, 1, ".", ";");
                lines = File.ReadAllLines(file);
                double t;
                // A data row is time, area 1, area 2 and an empty field after the last ";", so 4
                // fields. The header has 4 fields too, but its second field is not a number.
                rows = lines.Count(l => l.Split(';').Length == 4 && double.TryParse(l.Split(';')[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out t));
                return rows > 10;
            }), rows + " rows with values");
            Assert.Contains("Time;Area 1;Area 2;", lines);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void ThreeDChartGetsTheTemperaturesInTheScaleOfItsRange()
    {
        Tool3DChart chart = w.Get<Tool3DChart>("tool3DChart");
        w.Call("Do3DChart", 0);
        short[] temps = chart.TempsData;
        // One value for each of the 160 × 120 = 19200 pixels.
        Assert.Equal(160 * 120, temps.Length);
        // Tenths of a degree above -100: the left top corner is cooler than the right bottom one.
        Assert.InRange(temps[0], 1000, 1600);
        Assert.True(temps[temps.Length - 1] > temps[0] + 50, temps[0] + " .. " + temps[temps.Length - 1]);
    }

    [Fact]
    public void PaletteNextAndPreviousChangeTheReferenceBar()
    {
        DordeLio.ConfigAppl.Config appl = w.Get<DordeLio.ConfigAppl.Config>("Appl");
        Assert.True(appl.PaletteFilenames.Count >= 3);
        ToolRefBar bar = w.Get<ToolRefBar>("toolReferenceBar");
        string start = conf.Settings.PaletteFilename;
        Color[] before = bar.PaletteData;
        // Next and then previous must lead back to the start palette and its colours.
        w.Get<ToolStripMenuItem>("MenuItem_View_PaletteNext").PerformClick();
        Assert.NotEqual(start, conf.Settings.PaletteFilename);
        Assert.NotEqual(before[128], bar.PaletteData[128]);
        w.Get<ToolStripMenuItem>("MenuItem_View_PalettePrev").PerformClick();
        Assert.Equal(start, conf.Settings.PaletteFilename);
        Assert.Equal(before[128], bar.PaletteData[128]);
    }

    [Fact]
    public void EachAutoRangeModeChangesTheReferenceBarRange()
    {
        ToolRefBar bar = w.Get<ToolRefBar>("toolReferenceBar");
        // The layout starts with mean +- 3 sigma.
        Assert.Equal(4, conf.Settings.AutoRangeMode);
        w.Pump(500);
        float threeSigma = bar.Max - bar.Min;
        w.ClickDock("buttonARM_1Sigma");
        // One sigma must span less than half of three sigma.
        Assert.True(w.Wait(() => bar.Max - bar.Min < threeSigma / 2), "1 sigma: " + bar.Min + " .. " + bar.Max + ", 3 sigma span " + threeSigma);
        float oneSigma = bar.Max - bar.Min;
        w.ClickDock("buttonARM_MinMax");
        Assert.True(w.Wait(() => bar.Max - bar.Min > oneSigma * 1.5f), "min/max: " + bar.Min + " .. " + bar.Max + ", 1 sigma span " + oneSigma);
        w.ClickDock("buttonARM_Manual");
        Assert.Equal(1, conf.Settings.AutoRangeMode);
        // Manual mode takes its maximum from TempRangeScale.
        Assert.Equal(conf.Settings.TempRangeScale.Max, bar.Max, 1);
        w.ClickDock("buttonARM_3Sigma");
        Assert.Equal(4, conf.Settings.AutoRangeMode);
        Assert.True(w.Wait(() => bar.Max - bar.Min > oneSigma * 1.5f), "3 sigma: " + bar.Min + " .. " + bar.Max);
    }

    [Fact]
    public void AltHMirrorsTheImage()
    {
        // The scene gets warmer to the right: its coldest pixel is at the left edge.
        Assert.True(w.Wait(() => conf.ColdSpotLoc.X < 40), "cold spot at " + conf.ColdSpotLoc);
        Message msg = new Message();
        // True means Alt+H was handled as a command.
        Assert.True((bool)w.Call("ProcessCmdKey", msg, Keys.H | Keys.Alt));
        Assert.True(conf.Settings.MirrorHorizontal);
        // Once mirrored, the cold edge moves from x < 40 to x > 120.
        Assert.True(w.Wait(() => conf.ColdSpotLoc.X > 120), "cold spot at " + conf.ColdSpotLoc);
        // A second Alt+H undoes the mirroring.
        w.Call("ProcessCmdKey", msg, Keys.H | Keys.Alt);
        Assert.False(conf.Settings.MirrorHorizontal);
    }

    [Fact]
    public void TemperatureRangeFromTheStatusBarMenuReachesTheCamera()
    {
        ContextMenuStrip menu = w.Get<ContextMenuStrip>("contextMenuStrip_StatusBar");
        menu.Tag = w.Get<ToolStripStatusLabel>("StatusLabel_TempRange");
        // Opening is called directly to fill the items for the range label; item 1 is the 250
        // range.
        w.Call("contextMenuStrip_StatusBar_Opening", menu, new System.ComponentModel.CancelEventArgs());
        Assert.Equal(3, menu.Items.Count);
        float before = conf.Measuring.Objects[1].Temp;
        menu.Items[1].PerformClick();
        Assert.Equal(250, conf.Settings.TempRange.Max);
        // The simulated scene spans the range's lower half: the right area warms by far.
        Assert.True(w.Wait(() => conf.Measuring.Objects[1].Temp > before + 40), before + " -> " + conf.Measuring.Objects[1].Temp);
        // The items are filled again after the change before item 0, the 100 range, is chosen.
        w.Call("contextMenuStrip_StatusBar_Opening", menu, new System.ComponentModel.CancelEventArgs());
        menu.Items[0].PerformClick();
        Assert.Equal(100, conf.Settings.TempRange.Max);
    }

    [Fact]
    public void CelsiusFromTheVideoMenuReachesTheToolsAndTheStatusBar()
    {
        w.Get<ToolStripMenuItem>("ContextMenuItem_TempUnit_Celsius").PerformClick();
        Assert.Equal(DordeLio.Temperature.TUnit.Celsius, w.Get<ToolRefBar>("toolReferenceBar").Unit);
        Assert.Equal(DordeLio.Temperature.TUnit.Celsius, w.Get<ToolHistogram>("toolHistogram").Unit);
        Assert.Equal(DordeLio.Temperature.TUnit.Celsius, w.Get<ToolTempProfile>("toolTempProfileH").Unit);
        Assert.Equal(DordeLio.Temperature.TUnit.Celsius, w.Get<ToolTempTimeDiagram>("toolTempTimeDiagram").TemperatureUnit);
        Assert.EndsWith(w.Get<Units>("units").Celsius, w.Get<ToolStripStatusLabel>("StatusLabel_TAmb").Text);
        w.Get<ToolStripMenuItem>("ContextMenuItem_TempUnit_Fahrenheit").PerformClick();
        Assert.Equal(DordeLio.Temperature.TUnit.Fahrenheit, w.Get<ToolRefBar>("toolReferenceBar").Unit);
    }

    [Fact]
    public void StatusBarShowsTheDisplayFrameRate()
    {
        ToolStripStatusLabel label = w.Get<ToolStripStatusLabel>("StatusLabel_Framerate");
        // The text must have a second value after "/" that does not start with 0.
        Assert.True(w.Wait(() => label.Text.Contains("/") && !label.Text.Contains("/0")), label.Text);
    }

    [Fact]
    public void DistanceToolButtonsSetTheFusionDistanceWithinItsRange()
    {
        ToolDist tool = w.Get<ToolDist>("toolDist");
        FusionSettings before = conf.Settings.Fusion;
        conf.Settings.Fusion = new FusionSettings();
        // OnClick is called on the private buttons as a click would call it.
        Action<string> click = name => typeof(Control).GetMethod("OnClick", Any).Invoke(typeof(ToolDist).GetField(name, Any).GetValue(tool), new object[] { EventArgs.Empty });
        click("buttonUpEnd");
        click("buttonUp");
        // UpEnd then Up stays at 100, the top of the range. DownEnd gives the bottom, 0.01, and
        // one step up from there is 0.011.
        Assert.Equal(100f, conf.Settings.Fusion.Dist);
        click("buttonDownEnd");
        Assert.Equal(0.01f, conf.Settings.Fusion.Dist);
        click("buttonUp");
        Assert.Equal(0.011f, conf.Settings.Fusion.Dist, 4);
        // The tool is set back to 1 and the saved fusion settings are restored.
        tool.Distance = 1;
        conf.Settings.Fusion = before;
    }
}
