using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using ImagerRemoteDevice;
using NetworkImager;
using Xunit;

public class DeviceTests : IDisposable
{
    /// <summary>
    /// The server's ports are read back through ControlPort and FramePort; the file named here is
    /// what MissingCalifile reports.
    /// </summary>
    readonly NetworkImagerServer server = new NetworkImagerServer(IPAddress.Loopback, 0, 0, new[] { "Cali_160x120.dat" });
    readonly Device device = new Device();

    public DeviceTests()
    {
        server.Start();
    }

    public void Dispose()
    {
        device.Dispose();
        server.Dispose();
    }

    void Open(int index)
    {
        // Both flags are set before Connect; index 0 is the control connection and 1 the frame
        // connection.
        device.Connections[index].Connecting = true;
        device.Connections[index].Disconnecting = false;
        device.Connect(index, IPAddress.Loopback, (short)(index == 0 ? server.ControlPort : server.FramePort));
    }

    void Close(int index)
    {
        device.Connections[index].Disconnecting = true;
        // With Disconnecting set, this call closes the connection.
        device.Connect(index, IPAddress.Loopback, 0);
    }

    static void WaitFor(Func<bool> condition)
    {
        // Waits at most 1000 x 10 ms, 10 s, and returns either way: the caller asserts afterwards.
        for (int i = 0; i < 1000 && !condition(); i++)
            Thread.Sleep(10);
    }

    [Fact]
    public void ConnectOpensControlReadsSerialAndDisconnects()
    {
        var events = new List<string>();
        device.OnControlConnected += (s, e) => events.Add("control");
        device.OnConnectFailed += (s, e) => events.Add("failed");
        Open(0);
        // The event has already come when Connect returns.
        Assert.Equal(new[] { "control" }, events);
        Assert.True(device.Connections[0].Connected);
        Assert.Equal(12345, device.SerialNumber);
        Assert.Equal(IPAddress.Loopback, device.ipConnectedAddress);
        Close(0);
        Assert.Null(device.Connections[0].clientSocket);

        int freePort = server.ControlPort;
        // The port is free once the server is gone, so this connect fails.
        server.Dispose();
        device.Connections[0].Connecting = true;
        device.Connections[0].Disconnecting = false;
        device.Connect(0, IPAddress.Loopback, (short)freePort);
        Assert.Equal(new[] { "control", "failed" }, events);
        Assert.False(device.Connections[0].Connected);
    }

    [Fact]
    public unsafe void QueriesReadTheCameraState()
    {
        Open(0);
        Assert.True(device.Init());
        Assert.Equal(160, device.ThreadData.FrameWidth);
        Assert.Equal(120, device.ThreadData.FrameHeight);
        Assert.Equal(2, device.ThreadData.FrameDepht);
        Assert.Equal(64, device.ThreadData.MetadataSize);
        Assert.Equal(new Version(1, 2, 1031, 0), device.Version);
        Assert.Equal(2, device.HardwareRev);
        Assert.Equal(87, device.FirmwareRev);
        Assert.Equal(27.0, device.Framerate);
        Assert.Equal(3, device.VideoFormatCount);
        var vf = device.GetVideoFormat(2);
        Assert.Equal(new object[] { 80, 60, 80.0 }, new object[] { vf.Width, vf.Height, vf.Framerate });
        // There are only three formats, so index 7 gives null.
        Assert.Null(device.GetVideoFormat(7));
        Assert.Equal(120.0, device.GetVideoConfig(0).Framerate);
        Assert.Equal(31.5f, device.TempChipRef);
        Assert.Equal(4711, device.PIFSerial);
        Assert.Equal(2, device.PifType);
        ushort ao;
        // A pointer to a local, hence unsafe.
        device.GetPifAOCount(&ao);
        Assert.Equal(3, ao);
        Assert.Equal("Cali_160x120.dat", device.MissingCalifile);
    }

    [Fact]
    public void SettingsAreSentAndReadBack()
    {
        Open(0);
        device.ReduceMode = TReduceMode.MOD_AVG;
        Assert.Equal(TReduceMode.MOD_AVG, device.ReduceMode);
        device.RemoteFramerate = 5;
        Assert.Equal(5, device.RemoteFramerate);
        device.VideoFormatIndex = 2;
        Assert.Equal(2, device.VideoFormatIndex);
        // Format 2 is 80 x 60, so the width follows it.
        Assert.Equal(80, device.FrameWidth);
        device.TempTec = 23.456f;
        // 23.456 arrives in hundredths as 2345; it reads back as 23.45.
        Assert.Equal(2345, server.TecTemp);
        device.TecEnable = true;
        Assert.True(server.TecEnable);
        Assert.Equal(23.45, device.TempChipRef, 3);
    }

    [Fact]
    public void CommandsReachTheCamera()
    {
        Open(0);
        device.StartFlag();
        Assert.Equal(1, server.FlagCount);
        device.SetOpticsAndTemprange(12, -20, 120);
        Assert.Equal(12, server.Fov);
        Assert.Equal("-20,120", server.TempRange);
        device.SetPifAO(512, 1);
        device.SetPifAO(2000, 1);
        // The later value of 2000 leaves 512 in place.
        Assert.Equal(512, server.PifAO[1]);
        device.SetPifDO(true, 1);
        // Channel 1 sets bit 1, the value 2.
        Assert.Equal(2u, server.PifDO);
        device.Command1("?FW");
        Assert.Equal("!FH=120", device.Command("?FH"));
        var broken = false;
        device.Connections[0].OnBroken += (s, e) => broken = true;
        device.Reboot();
        // A reboot breaks the control connection.
        Assert.True(broken);
        Assert.True(device.Connections[0].Broken);
    }

    [Fact]
    public void FrameConnectionReceivesWholeFrames()
    {
        Open(0);
        Assert.True(device.Init());
        device.FailSafe(true);
        var frames = new List<byte[]>();
        device.Connections[1].OnNewFrame += (sender, bytes, data, time, fragments) =>
        {
            // Frames come on another thread, hence the lock.
            lock (frames)
                frames.Add(data);
            return frames.Count;
        };
        bool connected = false;
        device.OnFrameConnected += (s, e) => connected = true;
        Open(1);
        WaitFor(() => { lock (frames) return frames.Count >= 3; });
        Close(1);
        Assert.True(connected);
        lock (frames)
        {
            Assert.True(frames.Count >= 3);
            // 160 x 120 pixels of 2 bytes plus 64 bytes of metadata: 38464 bytes.
            Assert.Equal(160 * 120 * 2 + 64, frames[2].Length);
            Assert.Equal(server.MakeFrame(2, true), frames[2]);
        }
    }

    [Fact]
    public void PingSweepReportsEveryLoopbackAddress()
    {
        var found = new List<string>();
        device.OnPing += (s, state, address, host, rtt, status) =>
        {
            lock (found)
                if (state == IPState.IP_SUCCESS)
                    found.Add(address.ToString());
            return true;
        };
        device.GetIPs(IPAddress.Parse("127.0.0.1"), IPAddress.Parse("127.0.0.5"));
        WaitFor(() => !device.PingStatus.IsRunning);
        // Replies come in any order.
        found.Sort();
        Assert.Equal(new[] { "127.0.0.1", "127.0.0.2", "127.0.0.3", "127.0.0.4", "127.0.0.5" }, found);
        Assert.Equal(5, device.PingStatus.TotalCount);
        Assert.Equal(5, device.PingStatus.RxCount);
    }

    [Fact]
    public void PingSweepStopsWhenTheHandlerSaysSo()
    {
        int reports = 0;
        device.OnPing += (s, state, address, host, rtt, status) => Interlocked.Increment(ref reports) > 3;
        device.GetIPs(IPAddress.Parse("127.0.1.1"), IPAddress.Parse("127.0.1.250"));
        // Waits until every ping sent has been reported.
        WaitFor(() => !device.PingStatus.IsRunning && device.PingStatus.TxCount == reports);
        Assert.False(device.PingStatus.IsRunning);
        Assert.Equal(device.PingStatus.TxCount, reports);
        // The sweep of 250 addresses ends early, after at least four reports.
        Assert.InRange(reports, 4, 110);
    }

    [Fact]
    public void CalifileUploadReportsProgressAndReady()
    {
        string file = Path.Combine(Path.GetTempPath(), "Cali_160x120.dat");
        var content = new byte[1500];
        new Random(1).NextBytes(content);
        File.WriteAllBytes(file, content);
        Open(0);
        // The camera does not yet hold the file.
        Assert.False(device.CheckCalifile(file));
        var progress = new List<int>();
        bool? ready = null;
        device.OnSendCalifileProgress += v => { progress.Add(v); return true; };
        device.OnSendCalifileReady += ok => ready = ok;
        device.SendCalifile(file);
        WaitFor(() => ready != null);
        // CheckCalifile below still answers once the local file is gone.
        File.Delete(file);
        Assert.True(ready);
        // Three reports for the 1500 bytes, ending at 100.
        Assert.Equal(new[] { 34, 68, 100 }, progress);
        Assert.True(device.CheckCalifile(file));
        // Nothing is missing after the upload.
        Assert.Equal("", device.MissingCalifile);
    }
}
