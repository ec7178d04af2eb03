using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using DordeLio;
using DordeLio.Ethernet;
using EthernetImager;
using Xunit;

// One class, so the tests run one after another on the stand-in's ports.
public class ImagerTests : IDisposable
{
    /// <summary>
    /// The camera serves the port the imager listens on.
    /// </summary>
    readonly Camera camera = new Camera(new Settings { UdpPort = Imager.ListenPort });
    readonly List<short[]> frames = new List<short[]>();
    Imager imager;
    DeviceData connected;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts with a fresh camera. Dispose
    /// shuts it down again.
    /// </summary>
    public ImagerTests()
    {
        camera.Start();
    }

    public void Dispose()
    {
        if (imager != null) {
            imager.Disconnect();
            Thread.Sleep(200);  // the UDP thread ends on the next packet
            imager.Dispose();
        }
        camera.Dispose();
    }

    static bool WaitFor(Func<bool> condition, int ms = 3000)
    {
        // Polls every 20 ms. The condition is evaluated once more at the end, so one met at the
        // deadline still counts.
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        while (!condition() && DateTime.Now < end) Thread.Sleep(20);
        return condition();
    }

    Imager Probe()
    {
        // Creates the imager without connecting. It is kept in the field so Dispose releases it.
        return imager = new Imager(false, false, Imager.ListenPort, Imager.UDPBufferSize, Imager.DropIncompleteFrames);
    }

    void Connect()
    {
        // 132 x 100 at 50 is the camera's first video format.
        imager = new Imager(false, false, Imager.ListenPort, TImagerType.v10_XI320, new VideoFormat(132, 100, 50.0), Imager.UDPBufferSize, true);
        imager.OnConnect += (s, d) => { connected = d; return 0; };
        // Frames arrive on the receive thread, so the list is locked, and each frame is copied
        // before it is stored.
        imager.OnNewFrame += (s, data) => { lock (frames) frames.Add((short[])data.Clone()); return 0; };
        imager.Connect();
        Assert.True(WaitFor(() => connected != null));
    }

    int FramesReceived()
    {
        lock (frames) return frames.Count;
    }

    // The number of the frame the stand-in sent with exactly these pixels, or -1.
    int SentFrame(short[] frame)
    {
        // Compares against every frame the camera has sent, so the assert holds whichever ones
        // were received.
        for (int n = 0; n < camera.FrameCount; n++)
            if (camera.Frame(n).SequenceEqual(frame)) return n;
        return -1;
    }

    [Fact]
    public void ReadsTheConfiguration()
    {
        DeviceData d = Probe().GetConfig();
        Assert.Equal(17000001u, d.SerialNumber);
        Assert.Equal(1000, d.HWRev);
        Assert.Equal(2000, d.FWRev);
        Assert.Equal("SimImager", d.ProductString);
        Assert.Equal("SimVendor", d.VendorString);
        Assert.Equal(IPAddress.Loopback, d.Address);
        Assert.Equal(DevType.Ethernet, d.DeviceType);
        Assert.Equal(new[] { "132x100@50", "160x120@25" }, d.VideoFormats.Select(f => f.W + "x" + f.H + "@" + f.FR));
    }

    [Fact]
    public void ConnectsAndReceivesWholeFrames()
    {
        Connect();
        Assert.Equal("SimImager", connected.ProductString);
        Assert.True(WaitFor(() => FramesReceived() >= 3));
        lock (frames)
            foreach (short[] f in frames) {
                Assert.Equal(132 * 100, f.Length);
                Assert.NotEqual(-1, SentFrame(f));
            }
    }

    [Fact]
    public void SelectsAVideoFormat()
    {
        VideoFormat f = Probe().SetVideoFormat(1);
        Assert.Equal(1, camera.FormatIndex);
        Assert.Equal("160x120@25", f.W + "x" + f.H + "@" + f.FR);
        f = imager.GetCurrentVideoFormat();
        Assert.Equal("160x120@25", f.W + "x" + f.H + "@" + f.FR);
    }

    [Fact]
    public void CyclesTheFlagAndReadsItsTemperature()
    {
        Connect();
        // The flag-cycle argument must reach the camera unchanged.
        imager.FlagCycle(0x0102);
        Assert.Equal(0x0102, camera.FlagCycles);
        Assert.Equal(25.0f, imager.GetTFlag());
        camera.FlagTemperature = -1.5f;
        Assert.Equal(-1.5f, imager.GetTFlag());
    }

    [Fact]
    public void ReadsAndSetsTheFocusPosition()
    {
        Connect();
        Assert.Equal(100, imager.FocusmotorMinPos);
        Assert.Equal(4000, imager.FocusmotorMaxPos);
        Assert.Equal(1234, imager.FocusmotorPos);
        imager.SetFocusMotorPos(0x0ABC);
        Assert.Equal(0x0ABC, camera.FocusPos);
    }

    [Fact]
    public void ReportsABrokenLinkAndFindsTheImagerAgain()
    {
        bool broken = false, found = false, testOver = false;
        Connect();
        imager.OnBroken += (s, e) => broken = true;
        // From testOver on, the handler returns false.
        imager.OnReconnectState += state => { found |= state == ReconnectState.Found; return !testOver; };
        Assert.True(WaitFor(() => FramesReceived() > 0));
        imager.Timeout = 300;   // from the next receive on
        int seen = FramesReceived();
        Assert.True(WaitFor(() => FramesReceived() > seen));
        // With sending stopped, no frame arrives within the 300 ms timeout, and the imager reports
        // the link as broken.
        camera.Sending = false;
        Assert.True(WaitFor(() => broken));
        Assert.False(imager.IsConnected);
        bool wasFound = WaitFor(() => found, 4000);
        testOver = true;
        Assert.True(wasFound);
        camera.Sending = true;
        // Reset before reconnecting, so the wait below only sees the new connection and its
        // frames.
        connected = null;
        lock (frames) frames.Clear();
        imager.Connect();
        Assert.True(WaitFor(() => connected != null && FramesReceived() > 0));
    }

    [Fact]
    public void DropsAFrameWithAGapInItsRows()
    {
        // Every second frame is sent with a gap in its rows. Only odd-numbered frames may arrive.
        camera.GapEvery = 2;
        Connect();
        Assert.True(WaitFor(() => FramesReceived() >= 3));
        lock (frames)
            foreach (short[] f in frames)
                Assert.Equal(1, SentFrame(f) % 2);
    }
}
