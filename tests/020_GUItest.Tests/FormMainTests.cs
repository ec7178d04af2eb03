using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GUI_test;
using Xunit;
using static Ui;

/// <summary>The imager's end of the link for all tests, and a program started with mono, as the
/// imager is, that isRunning looks for: a second GUItest.exe.</summary>
public sealed class Imager : IDisposable
{
    /// <summary>
    /// One name for both ends of the link: the server here and the InstanceName of every form these
    /// tests start.
    /// </summary>
    public readonly string Name = Instance("guitest");
    public readonly IPCServer Server;
    private readonly Process program;

    public Imager()
    {
        Server = new IPCServer(Name);
        Server.Start();
        // The path is quoted so a base directory containing spaces stays one argument to mono.
        program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GUItest.exe") + "\"") { UseShellExecute = false });
    }

    public void Dispose()
    {
        // The program is killed and waited for before the server stops, so it has exited while the
        // server is still up.
        program.Kill();
        program.WaitForExit();
        Server.Stop();
    }
}

/// <summary>
/// With IClassFixture, one Imager and its server serve every test in this class, while this
/// constructor and Dispose run once per test.
/// </summary>
public unsafe class FormMainTests : IClassFixture<Imager>, IDisposable
{
    private readonly IPCServer server;
    private readonly string name;
    /// <summary>
    /// A new directory per test instance, deleted recursively in Dispose, so saved files never
    /// collide between tests.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "guitest" + Guid.NewGuid().ToString("N"));
    private FormMain form;

    public FormMainTests(Imager imager)
    {
        server = imager.Server;
        name = imager.Name;
        // Values persist on the shared server, so each test starts from these; one test raises
        // InitCounter to 40.
        server.Values["InitCounter"] = 0;
        server.Values["TempRangeDecimal[1]"] = 1;
        // 4 by 3 matches the 12 values that Frame sends.
        server.FrameInit(4, 3, 2);
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        // form stays null in tests that never call Start, such as the lock-in test.
        if (form != null)
            form.Close();
        Directory.Delete(dir, true);
    }

    private static void Run(object o, string name, params object[] args)
    {
        // The name must match exactly one non-public instance method. A missing name ends in a
        // NullReferenceException, and exceptions from the handler arrive wrapped in
        // TargetInvocationException.
        o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
    }

    private static MouseEventArgs Mouse(int x, int y)
    {
        return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
    }

    private void Start()
    {
        form = new FormMain();
        form.InstanceName = name;
        form.ImagerName = "GUItest";
        form.Show();
    }

    /// <summary>A 4x3 frame of temperatures in °C, as the imager sends them (T*10+1000).</summary>
    private void Frame(Func<int, double> t)
    {
        short[] f = new short[12];
        for (int i = 0; i < f.Length; i++)
            f[i] = (short)(t(i) * 10 + 1000);
        server.NewFrame(f, new FrameMetadata2());
    }

    private void Connected()
    {
        Start();
        // Pixel i is 20 + i, so the frame spans 20..31 °C, with the coldest pixel at (0,0) and the
        // hottest at (3,2); the live slider test relies on this range.
        Frame(i => 20 + i);
        Assert.True(Until(() => form.calibrated && form.cameraconnected));
    }

    /// <summary>Amplitude i/10 K and phase i/100 rad at pixel i, shown as results.</summary>
    private void Results()
    {
        for (int i = 0; i < 12; i++)
        {
            // These are static arrays, shared with the form. Pixel 5 gets 0.5 K and 0.05 rad, and
            // the whole frame spans 0..1.1 K and 0..0.11 rad.
            Imagefuns.A_data[i] = i / 10.0;
            Imagefuns.P_data[i] = i / 100.0;
        }
        Run(form, "show_results");
    }

    [Fact]
    public void StartsAndWaitsForTheImagerToCalibrate()
    {
        // A nonzero counter keeps the form waiting, with calibrated still false.
        server.Values["InitCounter"] = 40;
        Start();
        Label wait = Field<Label>(form, "WaitInfo");
        Assert.True(Until(() => wait.Text == "Calibrating Camera please wait..."), wait.Text);
        Assert.False(form.calibrated);
        server.Values["InitCounter"] = 0;
        // Only after the counter returns to 0 and a frame arrives may the initializing timer stop.
        Frame(i => 20);
        Assert.True(Until(() => !Field<Timer>(form, "InitializingTimer").Enabled));
        Assert.True(form.calibrated);
        Assert.True(Field<PictureBox>(form, "L_pictureBox").Visible);
        Assert.False(wait.Visible);
    }

    [Fact]
    public void SettingsDialogSetsFrequencyPeriodsDutyCycleAndDistance()
    {
        Start();
        Run(form, "settingsToolStripMenuItem_Click", null, EventArgs.Empty);
        Assert.True(form.o_form.Visible);
        Field<NumericUpDown>(form.o_form, "FrequencyNumericUpDown").Value = 2.5m;
        Field<NumericUpDown>(form.o_form, "PeriodsNumericUpDown").Value = 4;
        Field<NumericUpDown>(form.o_form, "dutycycleUpDown").Value = 0.25m;
        Field<NumericUpDown>(form.o_form, "DistanceNumericUpDown").Value = 1.5m;
        Field<Button>(form.o_form, "Ok_option_button").PerformClick();
        Assert.False(form.o_form.Visible);
        Assert.Equal(2.5, form.meas1->option.frequency);
        Assert.Equal(4, form.meas1->option.periods);
        Assert.Equal(0.25, form.meas1->option.dutyCycle);
        Assert.Equal(1.5, form.meas1->option.distance);
        // The expectation concatenates 2.5 the same way, so the decimal separator follows the
        // current culture on both sides.
        Assert.Equal("Frequency :  " + 2.5 + " Hz", Field<Label>(form, "FrequencyLabel").Text);
        Assert.Equal("Distance to Sample :  " + 1.5 + " m", Field<Label>(form, "DistanceLabel").Text);
    }

    [Fact]
    public void LockInYieldsAmplitudeAndPhaseOnlyAtItsFrequency()
    {
        LockInMeasurement* m = (LockInMeasurement*)GUI_test.Module1.ajk((uint)sizeof(LockInMeasurement));
        GUI_test.Module1.ady(m, 2, 1);
        m->option.frequency = 2;
        m->reset();
        double* frame = stackalloc double[2];
        // 20 frames a second over 10 periods; pixel 1 is modulated at 5 Hz.
        for (int k = 0; k < 100; k++)
        {
            // Steps of 0.05 s over 100 frames give 5 s: 10 periods at 2 Hz and 25 at 5 Hz. Both
            // are whole numbers of periods, so pixel 1 integrates to near zero against the 2 Hz
            // reference.
            double t = k * 0.05;
            frame[0] = 30 + 1.5 * Math.Sin(2 * Math.PI * 2 * t + 0.7);
            // Pixel 0 should come back with amplitude 1.5 and phase 0.7 rad to 3 decimals.
            frame[1] = 25 + 1.5 * Math.Sin(2 * Math.PI * 5 * t);
            m->add(frame, t);
        }
        m->result();
        Assert.Equal(1.5, m->A_data[0], 3);
        Assert.Equal(0.7, m->P_data[0], 3);
        Assert.True(m->A_data[1] < 0.001, m->A_data[1].ToString());
    }

    [Fact]
    public void MeasurementRunsFromStartToResults()
    {
        Connected();
        // Two periods at 2 Hz last 1 s, well inside the 3000 ms wait below.
        form.meas1->option.frequency = 2;
        form.meas1->option.periods = 2;
        Run(form, "StartButton_Click", null, EventArgs.Empty);
        // Pixel 5 heats by 10 K while the output is on.
        Assert.True(Until(() =>
        {
            // The value stays null until the form writes it. Pixel 5 then follows the output as a
            // 10 K step, 30 °C while on and 20 °C otherwise.
            object output = server.Values["PifOut[0]"];
            Frame(i => i == 5 && output != null && (float)output > 0 ? 30 : 20);
            return !form.measurement;
        }, 3000));
        // The measurement must leave the output off.
        Assert.Equal(0f, server.Values["PifOut[0]"]);
        Assert.True(Imagefuns.A_data[5] > 4, Imagefuns.A_data[5].ToString());
        Assert.True(Imagefuns.A_data[0] < 0.01, Imagefuns.A_data[0].ToString());
        Assert.True(Field<PictureBox>(form, "A_pictureBox").Visible);
    }

    [Fact]
    public void LiveAmplitudeAndPhaseViewsTakeTheirContrastFromTheSliders()
    {
        Connected();
        TrackBar live = Field<TrackBar>(form, "Live_min_trackBar");
        live.Value = 50;
        Run(form, "Live_min_trackBar_Scroll", null, EventArgs.Empty);
        // Slider 50 puts the minimum halfway through 20..31 °C: 20 + 11 * 0.5 = 25.5, shown as
        // "26".
        Assert.Equal((20 + 11 * 0.5).ToString("0") + "°C", Field<Label>(form, "Live_min_label").Text);
        // Pixel (0,0) at 20 °C lies below the minimum and must be drawn blue; pixel (3,2) at 31 °C
        // must be drawn red.
        Color low = form.imag1.L_bmp.GetPixel(0, 0), high = form.imag1.L_bmp.GetPixel(3, 2);
        Assert.True(low.B > 0 && low.R == 0 && high.R > 0 && high.B == 0, low + " " + high);

        Results();
        Field<TrackBar>(form, "Amplitude_min_trackBar").Value = 50;
        Run(form, "Amplitude_min_trackBar_Scroll", null, EventArgs.Empty);
        // Halfway through 0..1.1 K is 0.55 K.
        Assert.Equal(0.55.ToString("0.00") + " K", Field<Label>(form, "A_min_label").Text);
        // A double-click resets both the label and the slider to the bottom of the range.
        Run(form, "A_pictureBox_MouseDoubleClick", null, Mouse(0, 0));
        Assert.Equal(0.ToString("0.00") + " K", Field<Label>(form, "A_min_label").Text);
        Assert.Equal(0, Field<TrackBar>(form, "Amplitude_min_trackBar").Value);

        Field<TrackBar>(form, "Phase_max_trackBar").Value = 50;
        Run(form, "Phase_max_trackBar_Scroll", null, EventArgs.Empty);
        // Halfway through 0..0.11 rad is 0.055 rad, about 3.15°, shown as "3°".
        Assert.Equal((0.055 * 180 / Math.PI).ToString("0") + "°", Field<Label>(form, "P_max_label").Text);
    }

    [Fact]
    public void ImageToolsShowValueSelectContrastAndMeasureDistance()
    {
        Connected();
        Results();
        PictureBox a = Field<PictureBox>(form, "A_pictureBox");
        Run(form, "showValueButton_Click", null, EventArgs.Empty);
        // At 3/8 of the width the pointer lies in column 1 of 4, on row 0, which is pixel 1 with
        // 0.1 K.
        Run(form, "A_pictureBox_MouseMove", a, Mouse(a.Width * 3 / 8, 1));
        Assert.Equal(0.1.ToString("0.00") + " K", form.imag1.atool.showVal.ValueString);

        // Pixels 0, 1, 4, 5, 8, 9 of a 0..1.1 K range.
        Run(form, "magicToolButton_Click", null, EventArgs.Empty);
        Run(form, "A_pictureBox_MouseDown", a, Mouse(0, 0));
        Run(form, "A_pictureBox_MouseMove", a, Mouse(a.Width / 2 - 1, a.Height - 1));
        Run(form, "A_pictureBox_MouseUp", a, Mouse(a.Width / 2 - 1, a.Height - 1));
        Assert.Equal(0, form.imag1.A_rel_min, 6);
        // The largest selected value is pixel 9 at 0.9 K, so the top relative to the 1.1 K range
        // is 0.9 / 1.1 ≈ 0.818.
        Assert.Equal(0.9 / 1.1, form.imag1.A_rel_max, 6);

        // Three pixels across at 0.32 m with a 90° field of view over 4 pixels: 480 mm.
        server.Values["OpticsFOV[0]"] = 90;
        Run(form, "distanceToolButton_Click", null, EventArgs.Empty);
        Run(form, "A_pictureBox_MouseDown", a, Mouse(0, 0));
        // Width - 1 keeps the end point inside the last column.
        Run(form, "A_pictureBox_MouseUp", a, Mouse(a.Width - 1, 0));
        Assert.Equal(480, form.imag1.atool.distancetool.distance, 6);
    }

    [Fact]
    public void SnapshotSavesTheLiveView()
    {
        Connected();
        // Wait until a frame has been drawn, so the snapshot has content to compare.
        Assert.True(Until(() => form.imag1.L_bmp.GetPixel(3, 2).R > 0));
        // The click opens a modal dialog, and ShowDialog blocks until it closes. This timer ticks
        // inside that modal loop and closes it.
        Timer close = new Timer { Interval = 300 };
        close.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms)
                if (f.Modal)
                {
                    f.Close();
                    break;
                }
        };
        close.Start();
        Run(form, "SnapShotButton_MouseClick", null, Mouse(0, 0));
        close.Stop();
        string file = Path.Combine(dir, "snap.BMP");
        Field<SaveFileDialog>(form, "SnapShotFileDialog").FileName = file;
        // The FileOk handler is called directly with the name set, bypassing the dialog.
        Run(form, "SnapShotFileDialog_FileOk", null, new CancelEventArgs());
        using (Bitmap b = new Bitmap(file))
        {
            Assert.Equal(form.imag1.L_bmp.Size, b.Size);
            // Colors are compared by ToArgb, because Color equality also compares names.
            Assert.Equal(form.imag1.L_bmp.GetPixel(3, 2).ToArgb(), b.GetPixel(3, 2).ToArgb());
        }
    }

    [Fact]
    public void MeasurementIsSavedOpenedAndExported()
    {
        Connected();
        Results();
        // Saved with frequency 3 and A_data[5] = 0.5; both are then changed, so reopening must
        // restore them.
        form.meas1->option.frequency = 3;
        string dat = Path.Combine(dir, "m.dat"), csv = Path.Combine(dir, "m.csv"), bmp = Path.Combine(dir, "m.BMP");
        Field<SaveFileDialog>(form, "saveFileDialog").FileName = dat;
        Run(form, "saveFileDialog1_FileOk", null, new CancelEventArgs());
        Imagefuns.A_data[5] = 0;
        form.meas1->option.frequency = 1;

        Field<OpenFileDialog>(form, "openFileDialog").FileName = dat;
        Run(form, "openFileDialog_FileOk", null, new CancelEventArgs());
        Assert.Equal(0.5, Imagefuns.A_data[5]);
        Assert.Equal(3, form.meas1->option.frequency);
        Assert.Equal("Frequency :  3 Hz", Field<Label>(form, "FrequencyLabel").Text);

        SaveFileDialog export = Field<SaveFileDialog>(form, "exportFileDialog");
        export.FileName = csv;
        Run(form, "exportFileDialog_FileOk", null, new CancelEventArgs());
        string[] lines = File.ReadAllLines(csv);
        Assert.Equal(new[] { "Amplitude (K)", "0,0.1,0.2,0.3" }, new[] { lines[0], lines[1] });
        Assert.Equal("Phase (°)", lines[4]);
        export.FileName = bmp;
        Run(form, "exportFileDialog_FileOk", null, new CancelEventArgs());
        // The extension chooses the format. The width of 8 is twice the 4-pixel frame width.
        using (Bitmap b = new Bitmap(bmp))
            Assert.Equal(new Size(8, 3), b.Size);
    }
}
