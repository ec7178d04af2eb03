using System;
using Xunit;

namespace DordeLio.FilterGraph.Tests
{
    /// <summary>Snapshots on the simulated imager (stubs/Imager).</summary>
    public unsafe class RecordingTests
    {
        [Fact]
        public void SnapshotCarriesTheTemperaturesAndOneForTheMeasureAreaGoesToAFile()
        {
            SnapshotData snapshot = null;
            using (TDordeLioFilterGraph fg = Live.Open(0))
            {
                fg.OnSnapshot += (dev, data) => snapshot = data;
                // 0 means the request was accepted; the snapshot arrives later through OnSnapshot.
                Assert.Equal(0, fg.ObtainSnapshot(new ObtainSnapshotData(ObtainSnapshotData.SnapshotMode.SaveToFilefromMeasureArea, true, false, false)));
                Live.WaitFor(() => snapshot != null);
                // Once the snapshot has been delivered, no request is left pending.
                Assert.Null(fg.ObtainSnapshotDataOfPendingSnapshot);
            }
            Assert.True(snapshot.FileSnapshot);
            // One temperature per pixel of a 160 × 120 frame.
            Assert.Equal(160 * 120, snapshot.TempBuf.Temps.Length);
            short min = short.MaxValue, max = short.MinValue;
            foreach (short t in snapshot.TempBuf.Temps)
            {
                min = Math.Min(min, t);
                max = Math.Max(max, t);
            }
            // The scene: a background of the range's lower third (-20..100 degrees) and a warm spot.
            Assert.InRange((min - 1000) / 10f, 10, 40);
            // 300 raw units is a 30-degree spread.
            Assert.True(max > min + 300, min + " .. " + max);
        }
    }
}
