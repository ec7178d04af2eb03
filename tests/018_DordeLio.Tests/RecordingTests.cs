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

/// <summary>The main window on the simulated camera, shared by the recording tests.</summary>
public class MainWindowFixture : IDisposable
{
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "rectest" + Guid.NewGuid().ToString("N"));
    public readonly FormMain Main;
    private readonly Timer answer = new Timer { Interval = 100 };
    private readonly System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

    public unsafe MainWindowFixture()
    {
        // Questions (calibration files, layout of a file) are answered No.
        answer.Tick += (s, e) =>
        {
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                if (f is FormMessage) f.DialogResult = DialogResult.No;
        };
        answer.Start();
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        UnregisterInstanceChannels();
        Main = new FormMain(null, "/nosplash /Name=rectest /Path=" + Path.Combine(Dir, "cfg"));
        Main.Show();
        Pump(() => Main.Opacity == 1 && FG.IsPreviewing);
        Config conf = Get<Config>("Conf");
        conf.Recording.TemplatePath = Dir;
        conf.Recording.UseTemplateForManTrigRecs = true;
        conf.Recording.UseTemplateForManTrigSnaps = true;
    }

    /// <summary>
    /// A program has one main window: a closed one leaves its link to other instances (channel
    /// and service) registered in the process, which another main window registers again.
    /// </summary>
    private static void UnregisterInstanceChannels()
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

    public TDordeLioFilterGraph FG { get { return Get<TDordeLioFilterGraph>("ImagerFG"); } }
    public Config Conf { get { return Get<Config>("Conf"); } }

    public T Get<T>(string field)
    {
        return (T)typeof(FormMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
    }

    public object Call(string method, params object[] args)
    {
        foreach (MethodInfo m in typeof(FormMain).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance))
            if (m.Name == method && m.GetParameters().Length == args.Length)
                return m.Invoke(Main, args);
        throw new MissingMethodException(method);
    }

    /// <summary>Runs the window's messages until done (or 30 s).</summary>
    public void Pump(Func<bool> done)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done() && sw.ElapsedMilliseconds < 30000)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        Assert.True(done());
    }

    public void Wait(int ms)
    {
        Stopwatch sw = Stopwatch.StartNew();
        Pump(() => sw.ElapsedMilliseconds >= ms);
    }

    /// <summary>Records for ms; the recording is saved under the template and played.</summary>
    public string Record(int ms)
    {
        Conf.Recording.RecMode = RecordingMode.Video;
        Call("Recording");
        Assert.True(FG.IsCapturing);
        Wait(ms);
        Call("StopFile", false);
        Pump(() => FG.IsPlaying);
        return FG.PlayFile;
    }

    public void Dispose()
    {
        Main.Close();
        Main.Dispose();
        UnregisterInstanceChannels();
        answer.Dispose();
        System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
        Directory.Delete(Dir, true);
    }
}

public class RecordingTests : IClassFixture<MainWindowFixture>
{
    private readonly MainWindowFixture w;

    public RecordingTests(MainWindowFixture fixture)
    {
        w = fixture;
    }

    [Fact]
    public void RecordedFilmIsSavedAndPlaysPausesStepsAndStops()
    {
        string file = w.Record(1000);
        Assert.Equal(".ravi", Path.GetExtension(file));
        Assert.StartsWith(w.Dir, file);
        Assert.Contains(Path.GetFileName(file), w.Main.Text);
        Assert.InRange(w.FG.StopPosition, 80, 200);
        int first = w.FG.CurrentPosition;
        w.Pump(() => w.FG.CurrentPosition > first + 10);
        w.Call("Pause", true);
        Assert.True(w.FG.IsPaused);
        int paused = w.FG.CurrentPosition;
        w.Wait(200);
        Assert.Equal(paused, w.FG.CurrentPosition);
        w.Get<MainDockContent>("mainDockContent").StepFwd();
        Assert.Equal(paused + 1, w.FG.CurrentPosition);
        w.Call("StopFile", false);
        Assert.True(w.FG.IsPreviewing);
    }

    [Fact]
    public void TrimToSelectionWritesTheSelectionToAFileThatPlays()
    {
        w.Record(1000);
        MainDockContent media = w.Get<MainDockContent>("mainDockContent");
        media.PlayFileSelectionStart = 20;
        media.PlayFileSelectionEnd = 50;
        Edit("MenuItem_Edit_TrimToSelection_Click");
        Assert.Equal(30, w.FG.StopPosition);
        int start = w.FG.CurrentPosition;
        w.Pump(() => w.FG.CurrentPosition > start);
        w.Call("StopFile", false);
    }

    [Fact]
    public void CutOutSelectionAndRemovingAndAssigningTheLayoutRewriteThePlayedFile()
    {
        string file = w.Record(1000);
        Assert.NotNull(new DordeLio.Avi2.AviObject2(file).GetInfo().ConfigStream);
        int frames = w.FG.StopPosition;
        MainDockContent media = w.Get<MainDockContent>("mainDockContent");
        media.PlayFileSelectionStart = 20;
        media.PlayFileSelectionEnd = 50;
        Edit("MenuItem_Edit_CutOutSelection_Click");
        Assert.Equal(frames - 30, w.FG.StopPosition);
        Edit("MenuItem_Edit_RemoveLayoutFromFile_Click");
        Assert.Null(new DordeLio.Avi2.AviObject2(w.FG.PlayFile).GetInfo().ConfigStream);
        Assert.Equal(frames - 30, w.FG.StopPosition);
        Edit("MenuItem_Edit_AssignLayoutToFile_Click");
        Assert.NotNull(new DordeLio.Avi2.AviObject2(w.FG.PlayFile).GetInfo().ConfigStream);
        w.Call("StopFile", false);
    }

    /// <summary>An Edit menu item on the played file; the copy plays when it is done.</summary>
    private void Edit(string handler)
    {
        typeof(FormMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w.Main, new object[] { null, EventArgs.Empty });
        w.Pump(() => !w.Get<bool>("IsCopying") && w.FG.IsPlaying);
        Assert.Equal(w.Conf.Recording.TempFilename, w.FG.PlayFile);
    }

    [Fact]
    public void SavedSnapshotOpensInPlaceOfTheLiveImageAndCopyFillsTheClipboard()
    {
        w.Conf.Recording.SnapshotFileType = TSnapshotFiletype.Tiff;
        string[] saved = new string[0];
        // Snapshots wait for the end of the blackout after a start of the live image.
        w.Pump(() =>
        {
            w.Call("Snapshot", false, false, false);
            w.Wait(300);
            saved = Directory.GetFiles(w.Dir, "*.tiff");
            return saved.Length > 0;
        });
        w.Call("OpenFile", saved[0], false);
        Assert.True(w.FG.IsShowing);
        using (Bitmap file = new Bitmap(saved[0]))
            lock (w.FG.GrabberColor)
            {
                Bitmap shown = w.FG.GrabberColor[0].SingleBuffer;
                Assert.Equal(file.GetPixel(40, 30), shown.GetPixel(40, 30));
                Assert.Equal(file.GetPixel(120, 90), shown.GetPixel(120, 90));
            }
        w.Call("StopFile", false);
        Assert.True(w.FG.IsPreviewing);
        Clipboard.Clear();
        w.Pump(() =>
        {
            w.Call("CopyToClipboard");
            w.Wait(300);
            return Clipboard.ContainsImage();
        });
    }

    [Fact]
    public void StopOfAShownSnapshotReturnsToTheLiveImageWithoutANewStart()
    {
        w.Conf.Recording.SnapshotFileType = TSnapshotFiletype.Tiff;
        w.Pump(Settled);
        w.Call("Snapshot", false, false, false);
        w.Pump(() => Directory.GetFiles(w.Dir, "*.tiff").Length > 0);
        w.Call("OpenFile", Directory.GetFiles(w.Dir, "*.tiff")[0], false);
        w.Call("StopFile", false);
        Assert.True(w.FG.IsPreviewing);
        Assert.True(Settled());
    }

    /// <summary>The live image runs past the blackout of its start, in which snapshots are dropped.</summary>
    private bool Settled()
    {
        return !w.Get<bool>("AfterInit") && w.Get<uint>("InitialBlackoutTimer") == 0;
    }

    [Fact]
    public void SnapshotRightAfterAStoppedPlayIsSaved()
    {
        w.Conf.Recording.SnapshotFileType = TSnapshotFiletype.Tiff;
        w.Pump(Settled);
        w.Record(500);
        w.Call("StopFile", false);
        int saved = Directory.GetFiles(w.Dir, "*.tiff").Length;
        w.Call("Snapshot", false, false, false);
        w.Pump(() => Directory.GetFiles(w.Dir, "*.tiff").Length > saved);
    }

    [Fact]
    public void TriggeredRecordingIsSavedUnderTheTemplateAndLiveGoesOn()
    {
        w.Conf.Recording.RecMode = RecordingMode.Video;
        int before = Directory.GetFiles(w.Dir, "*.ravi").Length;
        w.Call("SetRecording", "triggered");
        Assert.True(w.FG.IsCapturing);
        w.Wait(500);
        w.Call("SetRecording", new object[] { null });
        Assert.True(w.FG.IsPreviewing);
        Assert.Equal(before + 1, Directory.GetFiles(w.Dir, "*.ravi").Length);
        // The triggered mode stays until it is ended.
        w.Call("ReenableTriggeredRecording");
    }

    [Fact]
    public void RawRecordingReplaysAfterItEnds()
    {
        w.Conf.Recording.RecMode = RecordingMode.Raw;
        w.Call("Recording");
        Assert.True(w.FG.IsRawFileRecording);
        w.Wait(500);
        w.Call("StopFile", false);
        Assert.True(w.FG.IsRawFileStopped);
        Assert.True(File.Exists(Path.Combine(w.Dir, "cfg", "Imager.raw")));
        Assert.True(w.Get<ToolStripMenuItem>("MenuItem_File_Play").Enabled);
        w.Call("Play");
        Assert.True(w.FG.IsRawFileReplaying);
        w.Pump(() => w.FG.IsRawFileStopped);
        w.Conf.Recording.RecMode = RecordingMode.Video;
    }
}
