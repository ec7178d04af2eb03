using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DordeLio;
using NetworkImager;
using Xunit;

public class RemoteDeviceTests
{
    static ToolStripMenuItem Item(ToolStripItemCollection items, string name)
    {
        return items.OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Name.StartsWith(name));
    }

    /// <summary>
    /// A main window with the network imager as the remote dialog lists it, chosen by Devices > the
    /// imager > Connect; then test, given the window and the imager's entry.
    /// </summary>
    static void Connected(Action<MainWindow, ToolStripMenuItem> test)
    {
        string path = Path.Combine(Path.GetTempPath(), "imager" + Guid.NewGuid().ToString("N"));
        using (NetworkImagerServer server = new NetworkImagerServer(IPAddress.Loopback, 0, 0, new string[0]))
        using (MainWindow w = new MainWindow(path))
        {
            server.Start();
            DordeLio.ConfigAppl.Config appl = w.Get<DordeLio.ConfigAppl.Config>("Appl");
            appl.RemoteDev.Enable = true;
            appl.RemoteDev.MRUList = new[] { "127.0.0.1" };
            appl.RemoteDev.PortControl = server.ControlPort;
            appl.RemoteDev.PortFrames = server.FramePort;
            w.Call("AddDevicesToMenu", false);
            ToolStripMenuItem remote = Item(w.Get<ToolStripMenuItem>("MenuItem_Devices").DropDown.Items, "MenuItem_Devices_Remote");
            Item(remote.DropDown.Items, "MenuItem_Devices_Remote_Connect").PerformClick();
            Assert.True(w.Wait(() => w.FG.RemoteDeviceIsConnected && server.FramesServed > 3));
            test(w, remote);
        }
        Directory.Delete(path, true);
    }

    [Fact]
    public void ConnectingTheConnectedNetworkImagerAgainRunsItAtItsFramerate()
    {
        Connected((w, remote) =>
        {
            // Connect again: the graph stops the connection in use before the new one is made, whose frame rate it reads.
            Item(remote.DropDown.Items, "MenuItem_Devices_Remote_Connect").PerformClick();
            Assert.True(w.Wait(() => w.FG.RemoteDeviceIsConnected && w.FG.GetCurrentFramerate(0).FramerateDevice >= 1));
        });
    }

    [Fact]
    public unsafe void ConnectedNetworkImagerAnswersNoAutonomousAreaCount()
    {
        Connected((w, remote) =>
        {
            // The network imager has analog outputs, but no count of autonomous areas to give.
            ushort meas = 1, calc = 1;
            Assert.Equal(unchecked((int)0x80004001), w.FG.GetPifMaxAutonomousAreaCount(&meas, &calc));
            Assert.Equal(0, meas);
        });
    }

    [Fact]
    public void StatusBarLosesTheRemoteDeviceWhenTheSimulatedCameraIsChosen()
    {
        Connected((w, remote) =>
        {
            ToolStripItem status = w.Get<ToolStripStatusLabel>("StatusLabel_Text");
            Assert.Contains(w.FG.FriendlyName, status.Text);
            Item(w.Get<ToolStripMenuItem>("MenuItem_Devices").DropDown.Items, "MenuItem_Devices_Video").PerformClick();
            Assert.True(w.FG.IsLocalDevice);
            Assert.DoesNotContain(w.FG.FriendlyName, status.Text);
        });
    }

    [Fact]
    public void RemoteDialogListsTheNetworkImagerWhichIsShownAndRemoved()
    {
        NetworkImagerServer server = new NetworkImagerServer(IPAddress.Loopback, 0, 0, new string[0]);
        // 80 x 60, a frame size other than the simulated camera's.
        server.VideoFormatIndex = 2;
        server.Start();
        string path = Path.Combine(Path.GetTempPath(), "imager" + Guid.NewGuid().ToString("N"));
        try
        {
            using (MainWindow w = new MainWindow(path))
            {
                // The remote dialog is given the imager's address and ports, then OK.
                bool dialogShown = false;
                w.OnForm = f =>
                {
                    if (!(f is FormRemoteDevice) || dialogShown)
                        return;
                    dialogShown = true;
                    ((CheckBox)f.Controls.Find("checkBoxEnableRemoteDevice", true)[0]).Checked = true;
                    f.Controls.Find("textBoxAddr", true)[0].Text = "127.0.0.1";
                    ((NumericUpDown)f.Controls.Find("numericUpDownPortControl", true)[0]).Value = server.ControlPort;
                    ((NumericUpDown)f.Controls.Find("numericUpDownPortFrames", true)[0]).Value = server.FramePort;
                    ((Button)f.Controls.Find("buttonOK", true)[0]).PerformClick();
                };
                // Tools > Extended > Remote: the imager at the address is listed with its serial number.
                w.Click("MenuItem_Tools_Extended_Remote_Click");
                Assert.True(dialogShown);
                Assert.Null(w.Failure);
                ToolStripItemCollection devices = w.Get<ToolStripMenuItem>("MenuItem_Devices").DropDown.Items;
                ToolStripMenuItem remote = Item(devices, "MenuItem_Devices_Remote");
                Assert.Contains("#" + server.SerialNumber, remote.Text);
                // Connect: its frames are shown.
                Item(remote.DropDown.Items, "MenuItem_Devices_Remote_Connect").PerformClick();
                Assert.True(w.Wait(() => w.FG.IsRemoteDevice && w.FG.RemoteDeviceIsConnected && server.FramesServed > 3));
                Bitmap first = w.FG.GrabberColor[0].SingleBuffer;
                Assert.True(w.Wait(() => w.FG.GrabberColor[0].SingleBuffer != first));
                lock (w.FG.GrabberColor)
                    Assert.Equal(new Size(80, 60), w.FG.GrabberColor[0].SingleBuffer.Size);
                // The layout went over to the frame size: the horizontal profile ends inside the frame.
                Assert.Equal(new Size(80, 60), w.Conf.Main.Resolution);
                Assert.InRange(w.Conf.Measuring.DisplayOverVideo.TempProfile[0].P2.X, 40, 79);
                // Devices > Write configuration to device, with nothing read from it yet: the settings
                // are read from the device first, take the layout and are flashed.
                w.Click("MenuItem_Device_SetConfig_Click");
                Assert.Null(w.Failure);
                Assert.Equal(FlashConfigurationState.Progress, w.Get<FlashConfigurationState>("FlashingConfigurationState"));
                // Remove: the device in use is freed and the address leaves the list.
                Item(remote.DropDown.Items, "MenuItem_Devices_Remote_Remove").PerformClick();
                Assert.False(w.FG.IsPreviewing);
                Assert.Null(w.Get<DordeLio.ConfigAppl.Config>("Appl").RemoteDev.MRUList);
            }
        }
        finally
        {
            server.Dispose();
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }
    }

    [Fact]
    public void EthernetImagerFoundLaterTakesThePlaceOfTheSearchEntryBeforeTheNetworkImagersAndEthernetSettingsKeepItsListenPort()
    {
        // An address and frame port of its own, apart from other Ethernet imagers on this machine.
        EthernetImager.Settings settings = new EthernetImager.Settings { Address = "127.0.0." + new Random().Next(2, 255) };
        using (System.Net.Sockets.UdpClient free = new System.Net.Sockets.UdpClient(0))
            settings.UdpPort = ((IPEndPoint)free.Client.LocalEndPoint).Port;
        string path = Path.Combine(Path.GetTempPath(), "imager" + Guid.NewGuid().ToString("N"));
        using (EthernetImager.Camera camera = new EthernetImager.Camera(settings))
        {
            camera.Start();
            using (MainWindow w = new MainWindow(path))
            {
                DordeLio.ConfigAppl.Config appl = w.Get<DordeLio.ConfigAppl.Config>("Appl");
                appl.EthernetDev.Enable = appl.RemoteDev.Enable = true;
                appl.EthernetDev.Port = settings.UdpPort;
                appl.RemoteDev.MRUList = new[] { "127.0.0.1" };
                // The Ethernet search runs behind the menu, the network imager is listed after it.
                w.Call("AddDevicesToMenu", false);
                ToolStripItemCollection devices = w.Get<ToolStripMenuItem>("MenuItem_Devices").DropDown.Items;
                Assert.True(w.Wait(() => devices.OfType<ToolStripItem>().Any(i => i.Text.Contains("#" + camera.Serial))));
                ToolStripItem ethernet = devices.OfType<ToolStripItem>().First(i => i.Text.Contains("#" + camera.Serial));
                // The menu position is the device index the choice hands on: the imagers stay together.
                Assert.True(devices.IndexOf(ethernet) < devices.IndexOf(Item(devices, "MenuItem_Devices_Remote")));
                ethernet.PerformClick();
                Assert.True(w.Wait(() => w.FG.DeviceType == DevType.Ethernet));
                // Devices > Ethernet settings, OK without a change: the listen port is the one derived from
                // the device's address, the port an Ethernet imager sends to by default.
                bool shown = false;
                w.OnForm = f => { if (f is FormTCPIPSettings) { shown = true; ((Button)f.Controls.Find("buttonOK", true)[0]).PerformClick(); } };
                w.Click("MenuItem_Device_EthernetSettings_Click");
                Assert.True(shown);
                Assert.Equal(new EthernetImager.Settings().UdpPort, appl.EthernetDev.Port);
            }
        }
        Directory.Delete(path, true);
    }
}
