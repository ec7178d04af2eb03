using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Diagram;
using Xunit;

public class DiagramTests
{
    /// <summary>Shows which buffer the control paints and lets a test run into the out-of-memory state.</summary>
    private class Chart : DiagramControl
    {
        public object Shown { get { return DataRef; } }
        public object Live { get { return data; } }
        public void RunOutOfMemory() { SetOutOfMemory(); }
    }

    /// <summary>
    /// XResolution 0.1 puts sample i at x = i * 0.1. The y range of ±1000 holds every value the
    /// tests insert.
    /// </summary>
    private static Chart NewChart(int graphs, MemoryMode mode = MemoryMode.Stop, long maxData = 100000)
    {
        var chart = new Chart { Size = new Size(400, 300), GraphCount = graphs, MaxData = maxData, MemMode = mode, XResolution = 0.1 };
        chart.YRangeMin = -1000;
        chart.YRangeMax = 1000;
        chart.Clear(0, 10, ScaleMode.Local);
        return chart;
    }

    [Fact]
    public void InsertedValuesAreKeptPerGraphAndGapsInterpolated()
    {
        var chart = NewChart(3);
        chart.Insert(0, 1.0, 10);
        chart.Insert(1, 1.0, -5);
        chart.Insert(2, 1.0, 7);
        chart.Insert(0, 2.0, 20);
        // Graph 1 gets a second value at a later x; the other graphs keep theirs.
        chart.Insert(1, 1.5, -6);

        // Graph 0 has no sample at 1.5, so the value there lies on the line from 10 at 1.0 to 20
        // at 2.0: 15.
        Assert.Equal(10, chart.GetData(0, 1.0));
        Assert.Equal(15, chart.GetData(0, 1.5), 3);
        Assert.Equal(20, chart.GetData(0, 2.0));
        Assert.Equal(-6, chart.GetData(1, 1.5));
        Assert.Equal(7, chart.GetData(2, 1.0));
    }

    [Fact]
    public void XFollowsTheDataByScaleMode()
    {
        var chart = NewChart(1);
        // With local scale the 10-wide x window follows the newest time: at 30 it spans 20..30.
        // The values i % 50 peak at 49, which is also what OnYMax reports.
        chart.InitialTime = 10;
        chart.YScaleMode = ScaleMode.Local;
        double yMax = 0;
        chart.OnYMax += (value, primary) => yMax = value;
        for (int i = 0; i <= 300; i++)
            chart.Insert(0, i * 0.1, i % 50);
        chart.CurrentTime = 30;
        chart.UpdateDiagram();
        Assert.Equal(30, chart.XMax, 3);
        Assert.Equal(20, chart.XMin, 3);
        Assert.InRange(yMax, 49, 50);
        Assert.Equal(yMax, chart.YMax, 3);

        // Manual scale stops following the data: XMax stays 30 after a value at 40.
        chart.XScaleMode = ScaleMode.Manual;
        chart.Insert(0, 40, 1);
        chart.CurrentTime = 40;
        chart.UpdateDiagram();
        Assert.Equal(30, chart.XMax, 3);

        // ScaleFrom0 keeps XMin at 0 and stretches XMax to the last sample: 250 * 0.1 = 25.
        chart.Clear(0, 10, ScaleMode.ScaleFrom0);
        for (int i = 0; i <= 250; i++)
            chart.Insert(0, i * 0.1, 1);
        chart.UpdateDiagram();
        Assert.Equal(0, chart.XMin);
        Assert.Equal(25, chart.XMax, 3);
    }

    [Fact]
    public void AHeldViewShowsAFrozenCopyWhileOverwriteCutsTheLiveData()
    {
        // With at most 200 values in overwrite mode, inserting 260 values cuts the oldest ones
        // from the live data.
        var chart = NewChart(1, MemoryMode.Overwrite, 200);
        for (int i = 0; i < 150; i++)
            chart.Insert(0, i * 0.1, i);
        // Switching to manual scale holds the view: from here on, the control shows a copy that
        // differs from the live buffer.
        chart.XScaleMode = ScaleMode.Manual;
        for (int i = 150; i < 260; i++)
            chart.Insert(0, i * 0.1, i);
        Assert.NotSame(chart.Live, chart.Shown);

        chart.UpdateDiagram();
        Assert.True(chart.XOffs > 0);
        // After the cut, sample i lies at x (i - XOffs) * 0.1. Adding 0.05 reads halfway into the
        // last step, which still yields 259.
        Assert.Equal(259, chart.GetData(0, (259 - chart.XOffs) * 0.1 + 0.05), 3);
        var frozen = (DiagramControl.Data)chart.Shown;
        // The held copy was not cut: its offset is still 0 and index 200 still holds 200.
        Assert.Equal(0, frozen.xOffs);
        Assert.Equal(200, frozen.tracks[0].data[200].value);

        // Back on local scale, the control shows the live data again.
        chart.XScaleMode = ScaleMode.Local;
        Assert.Same(chart.Live, chart.Shown);
    }

    [Fact]
    public void OutOfMemoryStopsTakingValuesUntilCleared()
    {
        var chart = NewChart(1);
        chart.Insert(0, 1.0, 5);
        int raised = 0;
        chart.OnOutOfMemory += (s, e) => raised++;
        chart.RunOutOfMemory();
        // After the out-of-memory state, inserts are dropped and the event was raised only once. A
        // missing value reads as 0.
        chart.Insert(0, 2.0, 6);
        Assert.Equal(1, raised);
        Assert.Equal(0, chart.GetData(0, 2.0));
        Assert.Equal("Out of memory", chart.rm.GetString("Str_OutOfMemory"));

        // Clear leaves the out-of-memory state, and inserts are taken again.
        chart.Clear(0, 10, ScaleMode.Local);
        chart.Insert(0, 2.0, 6);
        Assert.Equal(6, chart.GetData(0, 2.0));
    }

    [Fact]
    public void BinarySnapshotRoundTrips()
    {
        // Local names are saved as numbers. The loader maps each number to its own name, so "Head"
        // (3) comes back as "Kopf".
        var ids = new Dictionary<string, int> { { "Process", 2 }, { "Head", 3 } };
        var chart = NewChart(2);
        chart.GraphProps[0].Name = "TProc";
        chart.GraphProps[0].LocalName = "Process";
        chart.GraphProps[0].PenColor = Color.Red;
        chart.GraphProps[1].Name = "THead";
        chart.GraphProps[1].LocalName = "Head";
        for (int i = 0; i <= 50; i++)
        {
            chart.Insert(0, i * 0.1, 100 + i);
            chart.Insert(1, i * 0.1, 30.5);
        }
        string file = Path.GetTempFileName();
        var start = new DateTime(2026, 1, 2, 3, 4, 5);
        try
        {
            Assert.True(chart.SaveDataToBinary(file, start, ids));
            // The loaded chart starts with one graph; loading sets the graph count to the two that
            // were saved.
            var loaded = NewChart(1);
            using (Stream stream = File.OpenRead(file))
                Assert.True(loaded.LoadDataFromBinary(stream, new Dictionary<string, int> { { "Prozess", 2 }, { "Kopf", 3 } }));

            Assert.Equal(2, loaded.GraphCount);
            Assert.Equal("TProc", loaded.GraphProps[0].Name);
            Assert.Equal("Kopf", loaded.GraphProps[1].LocalName);
            Assert.Equal(Color.Red.ToArgb(), loaded.GraphProps[0].PenColor.ToArgb());
            Assert.Equal(start, loaded.StartDate);
            // x 5.0 is sample 50, which holds 100 + 50.
            Assert.Equal(150, loaded.GetData(0, 5.0));
            Assert.Equal(30.5, loaded.GetData(1, 2.5));
            // A loaded snapshot comes in with manual x scale.
            Assert.Equal(ScaleMode.Manual, loaded.XScaleMode);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void TextSnapshotRoundTrips()
    {
        var chart = NewChart(2);
        chart.GraphProps[0].Name = "TProc";
        chart.GraphProps[1].Name = "THead";
        for (int i = 0; i <= 50; i++)
        {
            chart.Insert(0, i * 0.1, 100 + i);
            chart.Insert(1, i * 0.1, 30.5);
        }
        string file = Path.GetTempFileName();
        try
        {
            Assert.True(chart.SaveData(file, 1, DateTime.Now, "°C", ""));
            var loaded = NewChart(2);
            using (Stream stream = File.OpenRead(file))
                Assert.True(loaded.LoadData(stream, "°C"));
            // x 4.0 is sample 40, which holds 100 + 40.
            Assert.Equal(140, loaded.GetData(0, 4.0), 3);
            Assert.Equal(30.5, loaded.GetData(1, 2.5), 3);
            Assert.Equal(150, loaded.GetData(0, 5.0), 3);
        }
        finally
        {
            File.Delete(file);
        }
    }
}
