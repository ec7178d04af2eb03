using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using DordeLio.FilterGraph;
using Xunit;

namespace DordeLio.FilterGraph.Tests
{
    /// <summary>The jobs of the filter graph on the simulated imager (stubs/Imager), live.</summary>
    public unsafe class LiveImagerTests
    {
        [Fact]
        public void EnumeratesAndOpensTheImager()
        {
            using (TDordeLioFilterGraph fg = new TDordeLioFilterGraph())
            {
                Assert.Single(fg.EnumVideoDevices(false));
                Assert.True(fg.ChooseLocalDevices(true));
                Assert.Equal(13090017UL, fg.GetSerialnumber());
                Assert.Equal(2, fg.GetVideoFormatCount());
                Assert.Equal(382, fg.GetVideoFormat(1).W);
            }
        }

        [Fact]
        public void LiveViewDeliversFramesOfTheFormatSizeAndPaintsThem()
        {
            FrameCfg cfg = null;
            int frames = 0;
            using (System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel { Size = new Size(382, 288) })
            using (TDordeLioFilterGraph fg = new TDordeLioFilterGraph(panel))
            {
                fg.IPCFramemode = IPCFrameMode.Colors;
                fg.OnIPCFrameInit += (dev, index, c) => cfg = c;
                fg.OnIPCFrame += (dev, index, buffer) => frames++;
                fg.EnumVideoDevices(false);
                fg.ChooseLocalDevices(true);
                fg.SetVideoFormat(1);
                fg.BuildPreviewGraph(false);
                Assert.True(fg.StartPreview());
                Live.WaitFor(() => frames >= 5);
                Assert.Equal(fg.GetVideoFormat(1).FR, fg.GetCurrentFramerate(0).FramerateDevice, 1);
                Assert.True(fg.StopPreview());
                int stopped = frames;
                Thread.Sleep(100);
                Assert.Equal(stopped, frames);
                Assert.Equal(382, cfg.Width);
                Bitmap image = fg.GrabberColor[0].SingleBuffer;
                Assert.Equal(new Size(382, 288), image.Size);
                using (Bitmap shown = new Bitmap(382, 288))
                {
                    panel.DrawToBitmap(shown, new Rectangle(0, 0, 382, 288));
                    Assert.Equal(image.GetPixel(100, 100).ToArgb() | unchecked((int)0xFF000000), shown.GetPixel(100, 100).ToArgb());
                }
            }
        }

        [Fact]
        public void TemperatureAtAPointAndOfAnAreaFollowTheScene()
        {
            Point hot = Point.Empty;
            float[] points = null;
            float area = float.NaN;
            using (TDordeLioFilterGraph fg = Live.Open(0))
            {
                fg.OnHotspot += (dev, x, y) => hot = new Point(x, y);
                fg.OnTempPickerEx += (dev, data) => points = data;
                fg.OnAreas += (dev, buffer, count) => area = ((float*)buffer->LinesData.Value)[0];
                Live.WaitFor(() => hot != Point.Empty);
                Point spot = hot;
                fg.ConfigTempPickerEx(new PointF[] { spot, new PointF(0, 0) }, false);
                fg.ConfigTempPicker(0, new TempPickerConfig { TempPickerIndex = 0, rect = new Rectangle(spot.X - 2, spot.Y - 2, 5, 5), mode = TTempPickerMode.Area });
                Live.WaitFor(() => points != null && !float.IsNaN(area));
                float first = points[0];
                Assert.True(first > points[1] + 30, first + " at the warm spot, " + points[1] + " in the corner");
                Assert.InRange(area, points[1] + 20, first);
                // The spot moves on.
                Live.WaitFor(() => points[0] < first - 10);
                fg.ClearTempPickers(0);
                fg.ConfigTempPickerEx(new PointF[0], false);
            }
        }

        [Fact]
        public void EmissivityChangesTheTemperatureAsTheRadianceBalanceSays()
        {
            Point hot = Point.Empty;
            float[] points = null;
            int updates = 0;
            using (TDordeLioFilterGraph fg = Live.Open(0))
            {
                fg.OnHotspot += (dev, x, y) => hot = new Point(x, y);
                fg.OnTempPickerEx += (dev, data) => { points = data; updates++; };
                Live.WaitFor(() => hot != Point.Empty);
                fg.SetFreezeImage(0, true);
                fg.ConfigTempPickerEx(new PointF[] { hot }, false);
                Live.WaitFor(() => updates > 2);
                float black = points[0];
                fg.SetTemperatureTable(new TemperatureCalcParams { Emissivity = 0.8, Transmissivity = 1, TempAmb = 20 });
                int before = updates;
                Live.WaitFor(() => updates > before + 2);
                // The detector sees eps * S(T) + (1 - eps) * S(Tamb); S is linear in the raw value.
                float expected = fg.MergedDev_OnEnergyToTemp((short)Math.Round((fg.MergedDev_OnTempToEnergy(black) - 0.2 * fg.MergedDev_OnTempToEnergy(20)) / 0.8));
                Assert.Equal(expected, points[0], 1);
                Assert.True(points[0] > black + 5, black + " -> " + points[0]);
                fg.SetFreezeImage(0, false);
                fg.ConfigTempPickerEx(new PointF[0], false);
            }
        }

        [Fact]
        public void FlagCycleReportsClosingClosedOpeningOpen()
        {
            List<int> states = new List<int>();
            using (TDordeLioFilterGraph fg = Live.Open(0))
            {
                fg.OnFlagState += (dev, state, time, count) => { lock (states) states.Add((int)state); };
                Assert.Equal(0, fg.StartImagerFlag(false));
                Live.WaitFor(() => states.Count >= 4);
                Assert.Equal(new[] { 3, 1, 2, 0 }, states.ToArray());
            }
        }

        [Fact]
        public void FlagCycleGoesOnWhenTheGraphRestartsDuringIt()
        {
            // 018 freezes the image while the flag is not open and starts capture right after a flag.
            List<int> states = new List<int>();
            using (TDordeLioFilterGraph fg = Live.Open(0))
            {
                fg.OnFlagState += (dev, state, time, count) => { lock (states) states.Add((int)state); };
                Assert.Equal(0, fg.StartImagerFlag(false));
                Live.WaitFor(() => states.Count >= 1);
                Assert.True(fg.StopPreview() && fg.StartPreview());
                Live.WaitFor(() => { lock (states) return states[states.Count - 1] == 0; });
            }
        }

        private static float[] Range(TDordeLioFilterGraph fg, byte mode)
        {
            float min = 0, max = 0;
            fg.set_AutoRangeMode(0, mode);
            Live.NextFrames(fg);
            fg.GetImagerRange(0, &min, &max);
            return new float[] { min, max };
        }

        [Fact]
        public void AutoRangeModesSetTheDisplayRange()
        {
            using (TDordeLioFilterGraph fg = Live.Open(0))
            {
                float[] minMax = Range(fg, 2), sigma1 = Range(fg, 3), sigma3 = Range(fg, 4);
                Assert.True(minMax[0] < 20 && minMax[1] > 60, minMax[0] + ".." + minMax[1]);
                Assert.True(sigma1[1] - sigma1[0] < sigma3[1] - sigma3[0] && sigma3[1] - sigma3[0] < minMax[1] - minMax[0]);
                fg.set_AutoRangeMode(0, 1);
                fg.SetImagerRange(0, 10, 50);
                Assert.Equal(new float[] { 10, 50 }, Range(fg, 1));
                fg.set_AutoRangeMode(0, 2);
            }
        }

        [Fact]
        public void HistogramCountsEveryPixelIntoItsClass()
        {
            using (TDordeLioFilterGraph fg = Live.Open(0))
            {
                ushort classes;
                Assert.Equal(0, fg.ConfigHistogramClasses(0, -40f, 160f, (ushort)100, &classes, (short)-1));
                Assert.Equal(20, classes);
                Live.NextFrames(fg);
                float minX, maxX;
                int minY, maxY;
                int* data = stackalloc int[classes];
                fg.GetHistogramClasses(0, &minX, &maxX, &minY, &maxY, data);
                int sum = 0;
                for (int i = 0; i < classes; i++)
                    sum += data[i];
                Assert.Equal(160 * 120, sum);
                Assert.Equal(0, data[0]);
                Assert.True(maxY > 1000);
            }
        }

        [Fact]
        public void SnapshotOfTheColourImageGoesToAFile()
        {
            SnapshotData snapshot = null;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (TDordeLioFilterGraph fg = Live.Open(0))
            {
                fg.OnSnapshot += (dev, data) => snapshot = data;
                Assert.Equal(0, fg.ObtainSnapshot(new ObtainSnapshotData()));
                Live.WaitFor(() => snapshot != null);
            }
            Assert.True(snapshot.FileSnapshot);
            snapshot.ColorBmp.Save(file);
            using (Bitmap saved = new Bitmap(file))
                Assert.Equal(new Size(160, 120), saved.Size);
            File.Delete(file);
        }

        [Fact]
        public void RecordingReplaysTheRecordedFrames()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            List<uint> replayed = new List<uint>();
            using (TDordeLioFilterGraph fg = Live.Open(0))
            {
                fg.SetMasterConfigDirectory(dir);
                Live.WaitFor(() => fg.Metadata != null);
                uint first = fg.Metadata.CounterHW;
                Assert.Equal(0, fg.RawFileRecord());
                Assert.True(fg.IsRawFileRecording);
                Live.WaitFor(() => fg.Metadata.CounterHW > first + 20);
                fg.RawFileStop();
                uint last = fg.Metadata.CounterHW;
                Assert.True(File.Exists(Path.Combine(dir, "Imager.raw")));
                fg.OnIPCFrame += (dev, index, buffer) => { if (fg.IsRawFileReplaying) replayed.Add(fg.Metadata.CounterHW); };
                fg.IPCFramemode = IPCFrameMode.ADUs;
                Assert.Equal(0, fg.RawFileReplay());
                Assert.True(fg.IsRawFileReplaying);
                Live.WaitFor(() => fg.IsRawFileStopped);
                Assert.True(replayed.Count > 10);
                // The first callback may still carry the last live frame's metadata, and the frame the
                // engine was recording as it stopped may reach Metadata only after the stop.
                Assert.All(replayed.GetRange(1, replayed.Count - 1), c => Assert.InRange(c, first, last + 1));
            }
            Directory.Delete(dir, true);
        }
    }
}
