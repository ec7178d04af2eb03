using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DordeLio;
using DordeLio.FilterGraph;
using NetworkImager;
using Xunit;

public class RemoteDeviceTests
{
    static void WaitFor(Func<bool> done)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < 20000 && !done())
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        Assert.True(done());
    }

    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    static ToolStripMenuItem Item(ToolStripItemCollection items, string name)
    {
        return items.OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Name.StartsWith(name));
    }

    [Fact]
    public unsafe void RemoteDialogListsTheNetworkImagerWhichIsShownAndRemoved()
    {
        NetworkImagerServer server = new NetworkImagerServer(IPAddress.Loopback, 0, 0, new string[0]);
        server.Start();
        string path = Path.Combine(Path.GetTempPath(), "imager" + Guid.NewGuid().ToString("N"));
        // Message boxes are answered No; the remote dialog is given the imager's address and ports, then OK.
        bool dialogShown = false;
        Timer answer = new Timer { Interval = 100 };
        answer.Tick += (s, e) =>
        {
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                if (f is FormMessage) f.DialogResult = DialogResult.No;
                else if (f is FormRemoteDevice && f.Visible && !dialogShown)
                {
                    dialogShown = true;
                    ((CheckBox)f.Controls.Find("checkBoxEnableRemoteDevice", true)[0]).Checked = true;
                    f.Controls.Find("textBoxAddr", true)[0].Text = "127.0.0.1";
                    ((NumericUpDown)f.Controls.Find("numericUpDownPortControl", true)[0]).Value = server.ControlPort;
                    ((NumericUpDown)f.Controls.Find("numericUpDownPortFrames", true)[0]).Value = server.FramePort;
                    ((Button)f.Controls.Find("buttonOK", true)[0]).PerformClick();
                }
        };
        answer.Start();
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        try
        {
            // The main window is made but not shown, so it starts no link between instances (which
            // a process registers once); its device menu and dialogs work as in the running program.
            FormMain main = new FormMain(null, "/nosplash /Name=remotetest /Path=" + path);
            TDordeLioFilterGraph fg = Field<TDordeLioFilterGraph>(main, "ImagerFG");
            // Tools > Extended > Remote: the imager at the address is listed with its serial number.
            typeof(FormMain).GetMethod("MenuItem_Tools_Extended_Remote_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
            Assert.True(dialogShown);
            ToolStripItemCollection devices = Field<ToolStripMenuItem>(main, "MenuItem_Devices").DropDown.Items;
            ToolStripMenuItem remote = Item(devices, "MenuItem_Devices_Remote");
            Assert.Contains("#" + server.SerialNumber, remote.Text);
            // Connect: its frames are shown.
            Item(remote.DropDown.Items, "MenuItem_Devices_Remote_Connect").PerformClick();
            WaitFor(() => fg.IsRemoteDevice && fg.RemoteDeviceIsConnected && server.FramesServed > 3);
            Bitmap first = fg.GrabberColor[0].SingleBuffer;
            WaitFor(() => fg.GrabberColor[0].SingleBuffer != first);
            lock (fg.GrabberColor)
                Assert.Equal(new Size(160, 120), fg.GrabberColor[0].SingleBuffer.Size);
            // Remove: the device in use is freed and the address leaves the list.
            Item(remote.DropDown.Items, "MenuItem_Devices_Remote_Remove").PerformClick();
            Assert.False(fg.IsPreviewing);
            Assert.Null(Field<DordeLio.ConfigAppl.Config>(main, "Appl").RemoteDev.MRUList);
            main.Close();
            main.Dispose();
        }
        finally
        {
            answer.Dispose();
            server.Dispose();
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
        }
    }

    [Fact]
    public unsafe void EthernetImagerFoundLaterTakesThePlaceOfTheSearchEntryBeforeTheNetworkImagers()
    {
        string path = Path.Combine(Path.GetTempPath(), "imager" + Guid.NewGuid().ToString("N"));
        using (EthernetImager.Camera camera = new EthernetImager.Camera(new EthernetImager.Settings()))
        {
            camera.Start();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            FormMain main = new FormMain(null, "/nosplash /Name=ethmenutest /Path=" + path);
            DordeLio.ConfigAppl.Config appl = Field<DordeLio.ConfigAppl.Config>(main, "Appl");
            appl.EthernetDev.Enable = appl.RemoteDev.Enable = true;
            appl.RemoteDev.MRUList = new[] { "127.0.0.1" };
            // The menu is opened (its window has a handle): the Ethernet search runs behind it, the network imager is listed after it.
            Assert.NotEqual(IntPtr.Zero, main.Handle);
            typeof(FormMain).GetMethod("AddDevicesToMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { false });
            ToolStripItemCollection devices = Field<ToolStripMenuItem>(main, "MenuItem_Devices").DropDown.Items;
            WaitFor(() => devices.OfType<ToolStripItem>().Any(i => i.Text.Contains("#" + camera.Serial)));
            ToolStripItem ethernet = devices.OfType<ToolStripItem>().First(i => i.Text.Contains("#" + camera.Serial));
            // The menu position is the device index the choice hands on: the imagers stay together.
            Assert.True(devices.IndexOf(ethernet) < devices.IndexOf(Item(devices, "MenuItem_Devices_Remote")));
            main.Dispose();
        }
        if (Directory.Exists(path))
            Directory.Delete(path, true);
    }
}
