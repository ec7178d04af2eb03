using System.Drawing;
using Diagram;
using Xunit;

// WinForms text measuring (libgdiplus and pango) is not safe from two test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DiagramGrowthTests
{
    [Fact]
    public void ALongRecordingAtFineResolutionReallocatesItsTracksOnlyAFewTimes()
    {
        // 0.0001 s per sample as CompactPlusConnect's default: 30 s of 200 frames a second reach
        // sample 300000.
        var chart = new DiagramControl { Size = new Size(400, 300), GraphCount = 3, MaxData = 1000000, MemMode = MemoryMode.Extended, XResolution = 0.0001 };
        chart.Clear(0, 10, ScaleMode.Global);
        long memory = chart.CurMemory;
        int reallocations = 0;
        for (int frame = 0; frame < 6000; frame++)
        {
            for (int graph = 0; graph < 3; graph++)
                chart.Insert(graph, frame * 0.005, 300 + graph);
            if (chart.CurMemory != memory)
            {
                memory = chart.CurMemory;
                reallocations++;
            }
        }
        Assert.InRange(reallocations, 1, 40);
        Assert.Equal(301, chart.GetData(1, 29.995), 3);
    }
}
