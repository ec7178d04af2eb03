using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using DordeLio;
using DordeLio.Merger;
using Xunit;

public class MergerTests
{
    class Merger : TDordeLioMerger
    {
        public Merger() : base("", false, false) { }
        /// <summary>
        /// Exposes the protected Init, so the merged size can be computed without connecting.
        /// </summary>
        public void InitDevice() { Init(); }
    }

    static MergerDstDev Config(string[] names, params Point[] locations)
    {
        MergerDstDev dev = new MergerDstDev();
        dev.Imagers = new MergerSrcDev[locations.Length];
        for (int i = 0; i < locations.Length; i++)
            dev.Imagers[i] = new MergerSrcDev { Name = names[i], Location = locations[i] };
        return dev;
    }

    [Fact]
    public void MergedSizeIsTheUnionOfTheImagersAtTheirLocations()
    {
        Merger merger = new Merger();
        // Each imager is 160 x 120. The union spans x 0..310 (150 + 160) and y 0..240 (120 + 120).
        merger.SetConfig(Config(new[] { "A", "B", "C" }, new Point(0, 0), new Point(150, 5), new Point(0, 120)), false, false);
        int changed = 0;
        merger.OnMergedDeviceChanged += () => changed++;
        merger.InitDevice();
        Assert.Equal(310, merger.FrameWidth);
        Assert.Equal(240, merger.FrameHeight);
        // One init raises the merged-device event once.
        Assert.Equal(1, changed);
    }

    [Fact]
    public void PointAndRectangleTransformsShiftRotateAndZoom()
    {
        TransformPoints.RectTransformation t = new TransformPoints.RectTransformation();
        t.imagerFrame = new Point[5];
        t.ZoomBoxModifier = new Rectangle[4];
        t.origin = new Point(10, 10);
        t.size = new Size(100, 50);
        t.refreshShape();
        TransformPoints.translate(t.imagerFrame, new Point(-5, -5));
        Assert.Equal(new Rectangle(15, 15, 100, 50), TransformPoints.BoundingBox(t.imagerFrame));
        t.recenterXY();
        // The frame spans 15..115 by 15..65. A point within 10 of its center (65, 40) means shift,
        // and one within 10 of its corner (115, 65) means rotate.
        Assert.Equal(TransformPoints.TransformMode.tmShift, t.IsCloseToAnyPoint(new Point(65, 40), 10));
        Assert.Equal(TransformPoints.TransformMode.tmRotate, t.IsCloseToAnyPoint(new Point(115, 65), 10));

        // The 90° turn swaps width and height, and the box keeps its top-left corner at 15, 15.
        TransformPoints.rotateLimitInitPos(t.imagerFrame, t.cXYstatic, 90);
        Assert.Equal(new Rectangle(15, 15, 50, 100), TransformPoints.BoundingBox(t.imagerFrame));
        // (20, 100) lies inside the turned 50 x 100 frame; (100, 20) lies past its right edge.
        Assert.True(t.IsInside(new Point(20, 100)));
        Assert.False(t.IsInside(new Point(100, 20)));

        t.SetZoomBox(Rectangle.Empty, 1);
        t.transformZoom = TransformPoints.TransformZoom.tzRight;
        // Dragging the right edge to x 40 gives a width of 26, from 15 up to and including 40.
        t.TransformZoom(new Point(40, 50));
        Assert.Equal(new Rectangle(15, 15, 26, 100), t.ZoomBox);
        // Shifting by (3, 4) moves the zoom box from (15, 15) to (18, 19).
        t.ShiftZoom(new Point(3, 4), t.ZoomBox.Location);
        Assert.Equal(new Point(18, 19), t.ZoomBox.Location);
        Assert.Equal(new Rectangle(26, 14, 11, 11), t.ZoomBoxModifier[0]);
    }

    /// <summary>
    /// An imager instance served by the IPC stand-in, in an application domain of its own as in
    /// a process of its own; it sends constant frames of 160 x 120.
    /// </summary>
    public class Imager : MarshalByRefObject
    {
        IPCServer server;

        public void Start(string name)
        {
            server = new IPCServer(name);
            server.Values["AvgTimePerFrame"] = 400000u;
            server.FrameInit(160, 120, 2);
            server.Start();
        }

        public void Send(short value, uint counter)
        {
            // Every pixel holds the same value, so each merged pixel shows which imager it came
            // from.
            short[] frame = new short[160 * 120];
            for (int p = 0; p < frame.Length; p++)
                frame[p] = value;
            server.NewFrame(frame, new FrameMetadata2 { Counter = counter });
        }
    }

    class Instances : IDisposable
    {
        public AppDomain[] Domains;
        public Imager[] Imagers;
        public string[] Names;

        public Instances(int count)
        {
            SynchronizationContext.SetSynchronizationContext(null);
            Domains = new AppDomain[count];
            Imagers = new Imager[count];
            Names = new string[count];
            for (int i = 0; i < count; i++)
            {
                // Unique names, so the IPC channels of the instances never collide.
                Names[i] = "Merge" + Guid.NewGuid().ToString("N");
                Domains[i] = AppDomain.CreateDomain(Names[i], null, AppDomain.CurrentDomain.SetupInformation);
                // Each imager runs in a domain of its own that shares this one's setup, so it can
                // load the test assembly.
                Imagers[i] = (Imager)Domains[i].CreateInstanceAndUnwrap(typeof(Imager).Assembly.FullName, typeof(Imager).FullName);
                Imagers[i].Start(Names[i]);
            }
        }

        public void Send(int index, short value, uint counter)
        {
            Imagers[index].Send(value, counter);
            Thread.Sleep(150);
        }

        public void Dispose()
        {
            // Unloading the domains ends the imagers and their servers.
            foreach (AppDomain d in Domains)
                AppDomain.Unload(d);
        }
    }

    static void WaitFor(Func<bool> condition)
    {
        // Waits up to 100 × 50 ms = 5 s, then asserts the condition.
        for (int i = 0; i < 100 && !condition(); i++)
            Thread.Sleep(50);
        Assert.True(condition());
    }

    [Fact]
    public void TwoSourceFramesMergeInPlaceWithTheOffsetInTheOverlap()
    {
        using (Instances inst = new Instances(2))
        {
            MergerDstDev dev = Config(inst.Names, new Point(0, 0), new Point(150, 5));
            dev.Adjust = false;
            // Imager B's values are shifted by -10: its 120 enters the merge as 110.
            dev.Imagers[1].ValuesOffset = -10;
            Merger merger = new Merger();
            merger.SetConfig(dev, false, false);
            short[] merged = null;
            merger.OnNewMergedFrame += (values, md) =>
            {
                // values is a pointer into the merger's memory; its pixels are copied into a
                // managed array before the handler returns.
                short[] copy = new short[merger.FrameWidth * merger.FrameHeight];
                Marshal.Copy(values, copy, 0, copy.Length);
                merged = copy;
                return true;
            };
            merger.EnableMerging = true;
            merger.DoInit();
            // Nothing is sent before the merged size is 310 and imager B is connected.
            WaitFor(() => merger.FrameWidth == 310 && merger.MergerInfos != null && merger.MergerInfos[1].IsConnected);
            for (uint counter = 1; counter <= 3; counter++)
            {
                inst.Send(0, 100, counter);
                inst.Send(1, 120, counter);
            }
            // Pixel (x, y) is at y * 310 + x. At (155, 10), A's 100 and B's shifted 110 overlap
            // and mix to 105.
            WaitFor(() => merged != null && merged[10 * 310 + 155] == 105);
            Assert.Equal(126, merger.FrameHeight);
            Assert.Equal(100, merged[2 * 310 + 155]);     // imager A only
            Assert.Equal(110, merged[10 * 310 + 165]);    // imager B only, offset -10
            Assert.Equal(105, merged[10 * 310 + 155]);    // overlap, mixed
            // (165, 2) lies right of A and above B, so it holds -32768, short.MinValue.
            Assert.Equal(-32768, merged[2 * 310 + 165]);  // neither
            merger.Dispose();
        }
    }

    [Fact]
    public void LostFrameIsCounted()
    {
        using (Instances inst = new Instances(1))
        {
            Merger merger = new Merger();
            merger.SetConfig(Config(inst.Names, new Point(0, 0)), false, false);
            merger.DoInit();
            WaitFor(() => merger.MergerInfos != null && merger.MergerInfos[0].IsConnected);
            inst.Send(0, 100, 1);
            // Counter 2 is skipped, so exactly one frame is counted as lost.
            inst.Send(0, 100, 3);
            WaitFor(() => merger.MergedImagers[0].countLostFrame == 1);
            merger.Dispose();
        }
    }
}
