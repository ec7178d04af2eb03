using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DordeLio;
using DordeLio.FilterGraph;
using EthernetImager;
using NetworkImager;
using Xunit;

namespace DordeLio.FilterGraph.Tests
{
    /// <summary>The devices that deliver their own frames: the Ethernet imager and the network imager.</summary>
    public unsafe class DeviceTests
    {
        /// <summary>The program's string table, which names the chosen device.</summary>
        private class Strings : System.Resources.ResourceManager
        {
            public override string GetString(string name) { return name; }
        }

        /// <summary>Live ADU frames of a graph: the frame size and a copy of the newest frame.</summary>
        private class Frames
        {
            public FrameCfg Cfg;
            public short[] Last;
            public int Count;

            public Frames(TDordeLioFilterGraph fg)
            {
                fg.IPCFramemode = IPCFrameMode.ADUs;
                fg.OnIPCFrameInit += (dev, index, cfg) => Cfg = cfg;
                fg.OnIPCFrame += (dev, index, buffer) =>
                {
                    if (Cfg == null)
                        return;
                    short[] copy = new short[Cfg.Width * Cfg.Height];
                    System.Runtime.InteropServices.Marshal.Copy((IntPtr)buffer, copy, 0, copy.Length);
                    Last = copy;
                    Count++;
                };
            }
        }

        [Fact]
        public void EthernetImagerIsListedAndShowsTheFramesOfTheChosenFormat()
        {
            // An address and frame port of its own, apart from other Ethernet imagers on this machine
            // (tests/008 runs one on 127.0.0.1 at the same time).
            Settings settings = new Settings { Address = "127.0.0." + new Random().Next(2, 255) };
            using (UdpClient free = new UdpClient(0))
                settings.UdpPort = ((IPEndPoint)free.Client.LocalEndPoint).Port;
            using (Camera camera = new Camera(settings))
            using (TDordeLioFilterGraph fg = new TDordeLioFilterGraph())
            {
                camera.Start();
                fg.EthernetPort = settings.UdpPort;
                fg.EthernetDropIncompleteFrames = 1;
                Assert.Equal(2, fg.EnumVideoDevices(true).Count);
                Assert.True(fg.IsEthernetDeviceBySerialNumber(camera.Serial));
                // Its type comes from its revisions, which name it in the device menu.
                Assert.Equal(TImagerType.v10_XI320, fg.GetImagerType(camera.Serial));
                Assert.True(fg.ChooseLocalDevices(camera.Serial, true));
                Assert.Equal(DevType.Ethernet, fg.DeviceType);
                Frames frames = new Frames(fg);
                fg.BuildPreviewGraph(false);
                fg.StartPreview();
                Live.WaitFor(() => frames.Count > 3);
                Assert.Equal(132, frames.Cfg.Width);
                Assert.Equal(100, frames.Cfg.Height);
                Assert.True(SentByCamera(camera, frames.Last));
                // Another format is told to the camera and its frames follow.
                fg.SetVideoFormat(1);
                frames.Count = 0;
                Live.WaitFor(() => frames.Count > 3 && frames.Cfg.Width == 160);
                Assert.Equal(1, camera.FormatIndex);
                Assert.True(SentByCamera(camera, frames.Last));
                // The program freezes the image for a flag cycle until the flag is reported open again.
                bool closed = false, opened = false;
                fg.OnFlagState += (dev, state, time, count) => { opened = closed && state == TFlagState.fsOpen; closed |= state == TFlagState.fsClose; };
                Assert.Equal(0, fg.StartImagerFlag(true));
                Live.WaitFor(() => opened);
                fg.StopPreview();
            }
        }

        private static bool SentByCamera(Camera camera, short[] frame)
        {
            for (int n = camera.FrameCount - 1; n >= 0 && n >= camera.FrameCount - 200; n--)
                if (System.Linq.Enumerable.SequenceEqual(camera.Frame(n), frame))
                    return true;
            return false;
        }

        private static bool SentByServer(NetworkImagerServer server, short[] frame)
        {
            short[] pixels = new short[frame.Length];
            for (int n = server.FramesServed; n >= 0; n--)
            {
                Buffer.BlockCopy(server.MakeFrame(n, false), 0, pixels, 0, pixels.Length * 2);
                if (System.Linq.Enumerable.SequenceEqual(pixels, frame))
                    return true;
            }
            return false;
        }

        private static void ChooseNetworkImager(TDordeLioFilterGraph fg, NetworkImagerServer server)
        {
            fg.rm = new Strings();
            fg.RemoteDeviceIPAddress = IPAddress.Loopback;
            fg.RemoteDevicePortControl = (ushort)server.ControlPort;
            fg.RemoteDevicePortFrames = (ushort)server.FramePort;
            int width, height;
            Assert.True(fg.InitRemoteConnection(&width, &height));
            Assert.True(fg.ChooseRemoteDevices());
        }

        /// <summary>
        /// The main program renews the non-linear colour table when the graph starts, before the
        /// device's first frame (as a merged imager's): the frames of the new size still show in colours.
        /// </summary>
        [Fact]
        public void ColourTableRenewedBeforeTheFirstFrameOfANewSizeKeepsTheImageInColours()
        {
            NetworkImagerServer server = new NetworkImagerServer(IPAddress.Loopback, 0, 0, new string[0]);
            // 80 x 60, a size no other test hands to the engine.
            server.VideoFormatIndex = 2;
            server.Start();
            using (TDordeLioFilterGraph fg = new TDordeLioFilterGraph())
            {
                ChooseNetworkImager(fg, server);
                Frames frames = new Frames(fg);
                fg.BuildPreviewGraph(false);
                fg.StartPreview();
                fg.SetUseNonLinearColorTable(0, true);
                fg.RecalcNonLinearColorTable(0);
                Live.WaitFor(() => frames.Count > 1);
                lock (fg.GrabberColor)
                    Assert.NotEqual(fg.GrabberColor[0].SingleBuffer.GetPixel(0, 30), fg.GrabberColor[0].SingleBuffer.GetPixel(79, 30));
                fg.SetUseNonLinearColorTable(0, false);
                fg.StopPreview();
                fg.FreeRemoteConnections();
            }
            server.Dispose();
        }

        [Fact]
        public void NetworkImagerShowsFramesThatMoveOnUntilItRestarts()
        {
            NetworkImagerServer server = new NetworkImagerServer(IPAddress.Loopback, 0, 0, new string[0]);
            server.Start();
            try
            {
                using (TDordeLioFilterGraph fg = new TDordeLioFilterGraph())
                {
                    ChooseNetworkImager(fg, server);
                    Assert.Equal((ulong)server.SerialNumber, fg.GetSerialnumber());
                    Frames frames = new Frames(fg);
                    fg.BuildPreviewGraph(false);
                    fg.StartPreview();
                    Live.WaitFor(() => frames.Count > 3);
                    Assert.Equal(160, frames.Cfg.Width);
                    short[] first = frames.Last;
                    Assert.True(SentByServer(server, first));
                    Live.WaitFor(() => !System.Linq.Enumerable.SequenceEqual(first, frames.Last));
                    Assert.True(fg.RemoteDeviceIsConnected);
                    // The imager closes its program and the frames stop.
                    fg.RestartRemoteDevice();
                    Thread.Sleep(500);
                    int count = frames.Count;
                    Thread.Sleep(500);
                    Assert.Equal(count, frames.Count);
                    fg.StopPreview();
                    fg.FreeRemoteConnections();
                }
            }
            finally
            {
                server.Dispose();
            }
        }
    }
}
