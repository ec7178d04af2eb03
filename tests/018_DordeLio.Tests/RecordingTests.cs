using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DordeLio;
using DordeLio.ConfigConf;
using Xunit;

[Collection("Main window")]
public class RecordingTests : IDisposable
{
    private readonly MainWindowFixture w;
    /// <summary>The frames that the last recording holds at most: it grows until it is stopped.</summary>
    private long recorded;

    public RecordingTests(MainWindowFixture fixture)
    {
        w = fixture;
    }

    public void Dispose()
    {
        w.FG.PlayRate = 1;
    }

    /// <summary>
    /// Records 100 frames or more; the recording is saved under the template and played, at a
    /// twentieth of the camera's 120 Hz, so that the test sees the film before its end.
    /// </summary>
    private string Record()
    {
        w.Conf.Recording.RecMode = RecordingMode.Video;
        w.Call("Recording");
        Assert.True(w.FG.IsCapturing);
        Assert.True(w.Wait(() => w.FG.RecFileSize > 100 * 160 * 120 * 2));
        w.FG.PlayRate = 0.05;
        w.Call("StopFile", false);
        recorded = w.FG.RecFileSize / (160 * 120 * 2);
        Assert.True(w.Wait(() => w.FG.IsPlaying));
        return w.FG.PlayFile;
    }

    [Fact]
    public void RecordingReducingChangedInLiveReachesTheRecordingStream()
    {
        DordeLio.FilterGraph.Reducing reducing = w.Conf.Recording.RecordingReducing;
        try
        {
            w.Conf.Recording.RecordingReducing = new DordeLio.FilterGraph.Reducing(DordeLio.FilterGraph.ReduceMode.Skip, 5, 100, 100);
            w.Call("ConfigChanged", w.Main, true, true);
            Assert.Equal(DordeLio.FilterGraph.ReduceMode.Skip, w.FG.get_RecordingReducing(0).Mode);
            Assert.Equal(5, w.FG.get_RecordingReducing(0).Framerate);
        }
        finally
        {
            w.Conf.Recording.RecordingReducing = reducing;
            w.Call("ConfigChanged", w.Main, true, true);
        }
    }

    [Fact]
    public void RecordedFilmIsSavedAndPlaysPausesStepsAndStops()
    {
        string file = Record();
        Assert.Equal(".ravi", Path.GetExtension(file));
        Assert.StartsWith(w.Dir, file);
        Assert.Contains(Path.GetFileName(file), w.Main.Text);
        Assert.InRange(w.FG.StopPosition, 80, recorded);
        int first = w.FG.CurrentPosition;
        Assert.True(w.Wait(() => w.FG.CurrentPosition > first + 10));
        w.Call("Pause", true);
        Assert.True(w.FG.IsPaused);
        int paused = w.FG.CurrentPosition;
        w.Pump(200);
        Assert.Equal(paused, w.FG.CurrentPosition);
        w.Get<MainDockContent>("mainDockContent").StepFwd();
        Assert.Equal(paused + 1, w.FG.CurrentPosition);
        w.Call("StopFile", false);
        Assert.True(w.FG.IsPreviewing);
        // Opened while the live image is frozen for the flag, the film plays its own frames.
        w.Click("MenuItem_Device_Flag_Click");
        w.Call("OpenFile", file, false);
        Assert.True(w.Wait(() => w.FG.GetTemperatures(0)[0] > 0));
        w.Call("StopFile", false);
    }

    [Fact]
    public void TrimAndCutOutSelectionAndRemovingAndAssigningTheLayoutRewriteThePlayedFile()
    {
        string file = Record();
        Assert.NotNull(new DordeLio.Avi2.AviObject2(file).GetInfo().ConfigStream);
        MainDockContent media = w.Get<MainDockContent>("mainDockContent");
        media.PlayFileSelectionStart = 20;
        media.PlayFileSelectionEnd = 50;
        Edit("MenuItem_Edit_TrimToSelection_Click");
        Assert.Equal(30, w.FG.StopPosition);
        int start = w.FG.CurrentPosition;
        Assert.True(w.Wait(() => w.FG.CurrentPosition > start));
        media.PlayFileSelectionStart = 5;
        media.PlayFileSelectionEnd = 15;
        Edit("MenuItem_Edit_CutOutSelection_Click");
        Assert.Equal(20, w.FG.StopPosition);
        Edit("MenuItem_Edit_RemoveLayoutFromFile_Click");
        Assert.Null(new DordeLio.Avi2.AviObject2(w.FG.PlayFile).GetInfo().ConfigStream);
        Assert.Equal(20, w.FG.StopPosition);
        Edit("MenuItem_Edit_AssignLayoutToFile_Click");
        Assert.NotNull(new DordeLio.Avi2.AviObject2(w.FG.PlayFile).GetInfo().ConfigStream);
        w.Call("StopFile", false);
    }

    /// <summary>An Edit menu item on the played file; the copy plays when it is done.</summary>
    private void Edit(string handler)
    {
        w.Click(handler);
        Assert.True(w.Wait(() => !w.Get<bool>("IsCopying") && w.FG.IsPlaying));
        Assert.Equal(w.Conf.Recording.TempFilename, w.FG.PlayFile);
    }

    [Fact]
    public void SavedSnapshotOpensInPlaceOfTheLiveImageAndCopyFillsTheClipboard()
    {
        w.Conf.Recording.SnapshotFileType = TSnapshotFiletype.Tiff;
        string[] saved = new string[0];
        // Snapshots wait for the end of the blackout after a start of the live image.
        Assert.True(w.Wait(() =>
        {
            w.Call("Snapshot", false, false, false);
            w.Pump(300);
            saved = Directory.GetFiles(w.Dir, "*.tiff");
            return saved.Length > 0;
        }));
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
        // An extension in capitals opens the same.
        string upper = Path.Combine(w.Dir, "upper.TIFF");
        File.Copy(saved[0], upper, true);
        try
        {
            Assert.True((bool)w.Call("OpenFile", upper, false));
            Assert.True(w.FG.IsShowing);
            w.Call("StopFile", false);
        }
        finally
        {
            File.Delete(upper);
        }
        Assert.True(w.FG.IsPreviewing);
        Clipboard.Clear();
        Assert.True(w.Wait(() =>
        {
            w.Call("CopyToClipboard");
            w.Pump(300);
            return Clipboard.ContainsImage();
        }));
    }

    [Fact]
    public void StopOfAShownSnapshotReturnsToTheLiveImageWithoutANewStart()
    {
        w.Conf.Recording.SnapshotFileType = TSnapshotFiletype.Tiff;
        Assert.True(w.Wait(Settled));
        w.Call("Snapshot", false, false, false);
        Assert.True(w.Wait(() => Directory.GetFiles(w.Dir, "*.tiff").Length > 0));
        w.Call("OpenFile", Directory.GetFiles(w.Dir, "*.tiff")[0], false);
        w.Call("StopFile", false);
        Assert.True(w.FG.IsPreviewing);
        Assert.True(Settled());
    }

    [Fact]
    public void FilesThatCannotBeReadAreToldAndTheLiveImageGoesOn()
    {
        byte[] garbage = new byte[5000];
        new Random(30).NextBytes(garbage);
        string ravi = Path.Combine(w.Dir, "garbage.ravi"), tiff = Path.Combine(w.Dir, "garbage.tiff");
        File.WriteAllBytes(ravi, garbage);
        File.WriteAllBytes(tiff, garbage);
        int told = 0;
        w.OnForm = f => { if (f.Text == "Error") { told++; f.DialogResult = DialogResult.OK; } };
        try
        {
            Assert.False((bool)w.Call("OpenFile", tiff, false));
            Assert.Equal(1, told);
            Assert.False((bool)w.Call("OpenFile", ravi, false));
            Assert.Equal(2, told);
            Assert.True(w.FG.IsPreviewing);
            Bitmap shown = w.FG.GrabberColor[0].SingleBuffer;
            Assert.True(w.Wait(() => w.FG.GrabberColor[0].SingleBuffer != shown));
            Assert.True(w.Get<ToolStripMenuItem>("MenuItem_File_Record").Enabled);
        }
        finally
        {
            w.OnForm = null;
        }
    }

    /// <summary>The live image runs past the blackout of its start, after which the snapshots asked for in it are taken.</summary>
    private bool Settled()
    {
        return !w.Get<bool>("AfterInit") && w.Get<uint>("InitialBlackoutTimer") == 0;
    }

    [Fact]
    public void SnapshotRightAfterAStoppedPlayIsSaved()
    {
        w.Conf.Recording.SnapshotFileType = TSnapshotFiletype.Tiff;
        Assert.True(w.Wait(Settled));
        Record();
        w.Call("StopFile", false);
        int saved = Directory.GetFiles(w.Dir, "*.tiff").Length;
        w.Call("Snapshot", false, false, false);
        Assert.True(w.Wait(() => Directory.GetFiles(w.Dir, "*.tiff").Length > saved));
    }

    [Fact]
    public void TriggeredRecordingIsSavedUnderTheTemplateAndLiveGoesOn()
    {
        w.Conf.Recording.RecMode = RecordingMode.Video;
        int before = Directory.GetFiles(w.Dir, "*.ravi").Length;
        w.Call("SetRecording", "triggered");
        Assert.True(w.FG.IsCapturing);
        w.Pump(500);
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
        w.Pump(500);
        w.Call("StopFile", false);
        Assert.True(w.FG.IsRawFileStopped);
        Assert.True(File.Exists(Path.Combine(w.Dir, "Imager.raw")));
        Assert.True(w.Get<ToolStripMenuItem>("MenuItem_File_Play").Enabled);
        w.Call("Play");
        Assert.True(w.FG.IsRawFileReplaying);
        // The replay's selection is the whole recording: a Pause past any leftover selection end goes on, not back.
        Assert.Equal(w.FG.StopPosition, w.Get<MainDockContent>("mainDockContent").PlayFileSelectionEnd);
        // Pause, then Play goes on with the replay (the status tells it).
        w.Call("Pause", true);
        Assert.True(w.FG.IsRawFilePlayPaused);
        w.Call("Play");
        Assert.Equal("Replaying raw data", w.Get<ToolStripStatusLabel>("StatusLabel_Text").Text);
        Assert.True(w.Wait(() => w.FG.IsRawFileStopped));
        w.Conf.Recording.RecMode = RecordingMode.Video;
    }
}
