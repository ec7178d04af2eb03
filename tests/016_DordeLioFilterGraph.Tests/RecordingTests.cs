using System;
using System.Drawing;
using System.IO;
using System.Threading;
using Xunit;

namespace DordeLio.FilterGraph.Tests
{
    /// <summary>Recording, playing and showing files and snapshots on the simulated imager (stubs/Imager).</summary>
    public unsafe class RecordingTests
    {
        [Fact]
        public void RecordedFilmPlaysBackWithItsTemperaturesAndStepsWhilePaused()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ravi");
            Point hot = Point.Empty;
            float[] points = null;
            using (TDordeLioFilterGraph fg = Live.Open(0))
            {
                fg.CaptureFile = file;
                Assert.True(fg.AllocCaptureFile());
                fg.RecMD_Emissivity = 955;
                fg.RecMD_TempMinRange = 800;
                fg.RecMD_TempMaxRange = 2000;
                fg.BuildCaptureGraph(true, false, new Reducing(), new Reducing(), new MemoryStream(new byte[] { 1, 2, 3 }), 0, 0);
                Assert.True(fg.StartCapture());
                Live.WaitFor(() => fg.RecFileSize > 100 * 160 * 120 * 2);
                fg.StopCapture();
                fg.RecMD_Emissivity = 0;

                fg.OnHotspot += (dev, x, y) => hot = new Point(x, y);
                fg.OnTempPickerEx += (dev, data) => points = data;
                Assert.True(fg.BuildPlayGraph(file, true));
                Assert.Equal(955, fg.RecMD_Emissivity);
                Assert.True(fg.StartPlay());
                Assert.InRange(fg.StopPosition, 100, 200);
                Assert.InRange(fg.Duration, (long)((fg.StopPosition - 1) * 1e7 / 120), (long)(fg.StopPosition * 1e7 / 120));
                Live.WaitFor(() => hot != Point.Empty);
                fg.ConfigTempPickerEx(new PointF[] { hot }, false);
                Live.WaitFor(() => points != null);
                float first = points[0];
                // The spot has moved on.
                Live.WaitFor(() => fg.CurrentPosition > 90 && points[0] < first - 5);

                // Paused, the position stays; a new one shows that recorded frame.
                Assert.True(fg.PausePlay());
                int paused = fg.CurrentPosition;
                Thread.Sleep(200);
                Assert.Equal(paused, fg.CurrentPosition);
                uint counter = fg.Metadata.CounterHW;
                fg.CurrentPosition = 0;
                Live.WaitFor(() => fg.Metadata.CounterHW != counter);
                counter = fg.Metadata.CounterHW;
                fg.CurrentPosition = 10;
                Live.WaitFor(() => fg.Metadata.CounterHW != counter);
                Assert.Equal(counter + 10, fg.Metadata.CounterHW);
                Assert.True(fg.StopPlay());
            }
            File.Delete(file);
        }

        [Fact]
        public void ShownSnapshotReplacesTheLiveImageAndItsTemperaturesAreMeasured()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (Bitmap bmp = new Bitmap(160, 120))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(Color.Red);
                bmp.Save(file);
            }
            TempBuffer temps = new TempBuffer(160, 120);
            for (int i = 0; i < temps.Size; i++)
                temps.Temps[i] = 50 * 10 + 1000;
            temps.Temps[60 * 160 + 80] = 90 * 10 + 1000;
            Point hot = Point.Empty;
            float[] points = null;
            using (TDordeLioFilterGraph fg = Live.Open(0))
            {
                fg.OnHotspot += (dev, x, y) => hot = new Point(x, y);
                fg.OnTempPickerEx += (dev, data) => points = data;
                fg.TearDownGraph();
                Assert.True(fg.BuildShowGraph(file, temps));
                Assert.True(fg.IsShowing);
                lock (fg.GrabberColor)
                    Assert.Equal(Color.Red.ToArgb(), fg.GrabberColor[0].SingleBuffer.GetPixel(10, 10).ToArgb());
                fg.ConfigTempPickerEx(new PointF[] { new PointF(80, 60), new PointF(10, 10) }, false);
                Live.WaitFor(() => hot == new Point(80, 60) && points != null && points.Length == 2);
                Assert.Equal(90, points[0], 0);
                Assert.Equal(50, points[1], 0);
                Thread.Sleep(300);
                lock (fg.GrabberColor)
                    Assert.Equal(Color.Red.ToArgb(), fg.GrabberColor[0].SingleBuffer.GetPixel(10, 10).ToArgb());
                Assert.True(fg.StopShow());
            }
            File.Delete(file);
        }

        [Fact]
        public void SnapshotCarriesTheTemperaturesAndOneForTheMeasureAreaGoesToAFile()
        {
            SnapshotData snapshot = null;
            using (TDordeLioFilterGraph fg = Live.Open(0))
            {
                fg.OnSnapshot += (dev, data) => snapshot = data;
                Assert.Equal(0, fg.ObtainSnapshot(new ObtainSnapshotData(ObtainSnapshotData.SnapshotMode.SaveToFilefromMeasureArea, true, false, false)));
                Live.WaitFor(() => snapshot != null);
                Assert.Null(fg.ObtainSnapshotDataOfPendingSnapshot);
            }
            Assert.True(snapshot.FileSnapshot);
            Assert.Equal(160 * 120, snapshot.TempBuf.Temps.Length);
            short min = short.MaxValue, max = short.MinValue;
            foreach (short t in snapshot.TempBuf.Temps)
            {
                min = Math.Min(min, t);
                max = Math.Max(max, t);
            }
            // The scene: a background of the range's lower third (-20..100 degrees) and a warm spot.
            Assert.InRange((min - 1000) / 10f, 10, 40);
            Assert.True(max > min + 300, min + " .. " + max);
        }
    }
}
