using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DordeLio;
using Xunit;

public class StartupTests : IDisposable
{
    /// <summary>
    /// Kept to be restored in Dispose.
    /// </summary>
    private readonly CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

    // The settings read the region of the UI culture (invariant under the test runner).
    public StartupTests()
    {
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
    }

    public void Dispose()
    {
        // A disposed main window leaves messages (Mono disposes its menus' drop-downs on a later
        // one): they pass here, before the next test's window.
        Application.DoEvents();
        Thread.CurrentThread.CurrentUICulture = culture;
    }

    private static object Field(object o, string name)
    {
        // Reads an instance field whether it is public or not.
        return o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    private static string NewFolder()
    {
        // A fresh folder for each test, so no settings of another run are read.
        string path = Path.Combine(Path.GetTempPath(), "imager" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(path);
        return path;
    }

    private static unsafe FormMain NewMain(string path, string switches)
    {
        return new FormMain(null, "/nosplash /Name=startuptest /Path=" + path + " " + switches);
    }

    private static bool IsInstanceRunning(string name)
    {
        // IsInstanceRunning is private to Program and is reached by reflection.
        return (bool)typeof(FormMain).Assembly.GetType("Program").GetMethod("IsInstanceRunning", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { name });
    }

    private static bool WaitFor(Func<bool> done, int ms)
    {
        Stopwatch sw = Stopwatch.StartNew();
        // Polls every 200 ms until done or ms has passed.
        while (!done() && sw.ElapsedMilliseconds < ms)
            Thread.Sleep(200);
        // Asked once more, so a condition met at the last moment still counts.
        return done();
    }

    // imager.exe as the README starts it, in a process of its own.
    private static Process StartImager(string args)
    {
        // The assembly path is quoted in case it holds spaces.
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + typeof(FormMain).Assembly.Location + "\" " + args);
        info.UseShellExecute = false;
        // Standard output is left to the caller to read.
        info.RedirectStandardOutput = true;
        info.RedirectStandardError = true;
        info.EnvironmentVariables["LANG"] = "en_US.UTF-8";
        // Lets Mono find paths whatever their case or separators.
        info.EnvironmentVariables["MONO_IOMAP"] = "all";
        Process p = Process.Start(info);
        p.ErrorDataReceived += (s, e) => { };
        // The error output is read and dropped, so a full pipe cannot block the child.
        p.BeginErrorReadLine();
        return p;
    }

    // A running instance with its own name and settings folder, set not to ask for the simulated
    // imager's missing calibration files.
    private static Process StartInstance(string name, string path, string switches)
    {
        // Saved before the start, so the new instance reads them.
        DordeLio.ConfigAppl.Config appl = new DordeLio.ConfigAppl.Config(path);
        appl.Load();
        appl.Debug.DontNotifyMissingCalifiles = true;
        appl.Save();
        Process first = StartImager("/nosplash /Name=" + name + " /Path=" + path + " " + switches);
        first.OutputDataReceived += (s, e) => { };
        // Read for the same reason as the error output.
        first.BeginOutputReadLine();
        // Up to 60 s for the instance to be found under its name.
        Assert.True(WaitFor(() => IsInstanceRunning(name), 60000));
        return first;
    }

    [Fact]
    public void SwitchesOfTheCommandLineReachTheMainWindow()
    {
        string path = NewFolder();
        // The file to open comes after the other switches.
        string file = Path.Combine(path, "scene.jpg");
        File.WriteAllBytes(file, new byte[16]);
        try
        {
            using (FormMain main = NewMain(path, "/Maximized /Invisible /Embedded /FullScreen /Layout=\"Two tools\" /IPC=Temps " + file))
            {
                Assert.Equal(FormWindowState.Maximized, Field(main, "WindowStateOnCall"));
                // /Invisible keeps the window out of the taskbar.
                Assert.False(main.ShowInTaskbar);
                Assert.True((bool)Field(main, "IsEmbedded"));
                Assert.True((bool)Field(main, "StartFullScreen"));
                Assert.Equal("Two tools", Field(main, "LayoutOnCall"));
                object extComm = Field(main, "ExtCommOnCall");
                // /IPC sets mode 1; /COM below sets mode 2.
                Assert.Equal(1, Field(extComm, "Mode"));
                Assert.Equal((int)DordeLio.FilterGraph.IPCFrameMode.Temps, Field(extComm, "IPCFramemode"));
                Assert.Equal(file, Field(main, "CommandLineFilename"));
            }
            using (FormMain main = NewMain(path, "/Minimized /COM=3,19200"))
            {
                Assert.Equal(FormWindowState.Minimized, Field(main, "WindowStateOnCall"));
                Assert.True(main.ShowInTaskbar);
                object extComm = Field(main, "ExtCommOnCall");
                Assert.Equal(2, Field(extComm, "Mode"));
                Assert.Equal(3, Field(extComm, "Comport"));
                Assert.Equal(19200, Field(extComm, "Baudrate"));
                // Without a file the name is empty, not null.
                Assert.Equal("", Field(main, "CommandLineFilename"));
            }
            // A switch given last without its value.
            using (FormMain main = NewMain(path, "/Layout="))
                Assert.Equal("", Field(main, "LayoutOnCall"));
        }
        finally
        {
            Directory.Delete(path, true);
        }
    }

    [Fact]
    public void MinimizedSwitchLeavesTheShownWindowMinimized()
    {
        // Only a window manager minimizes a window: one runs on the display (unless one does already).
        Process wm = Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false, RedirectStandardError = true });
        string path = NewFolder();
        try
        {
            // Gives the window manager a second to take the display.
            Thread.Sleep(1000);
            using (MainWindow w = new MainWindow(path, " /Minimized"))
            {
                // The start-up questions are answered and the window manager has done its part.
                w.Pump(2000);
                Assert.Equal(FormWindowState.Minimized, w.Main.WindowState);
            }
        }
        finally
        {
            // A window manager that found one running has already exited, so only a live one is
            // killed.
            if (!wm.HasExited)
                wm.Kill();
            Directory.Delete(path, true);
        }
    }

    [Fact]
    public void RecentFilesOfTheLastRunFillFileReopen()
    {
        string path = NewFolder();
        try
        {
            DordeLio.ConfigAppl.Config appl = new DordeLio.ConfigAppl.Config(path);
            appl.Load();
            appl.Main.MRUList = new string[] { "/data/last.ravi", "/data/before.jpg" };
            appl.Save();
            using (FormMain main = NewMain(path, ""))
            {
                ToolStripMenuItem reopen = (ToolStripMenuItem)Field(main, "MenuItem_File_ReopenFile");
                // The items are named by the paths, in the order of the list.
                Assert.Equal(new string[] { "/data/last.ravi", "/data/before.jpg" }, reopen.DropDownItems.Cast<ToolStripItem>().Select(i => i.Name));
            }
            // Mono disposes the menu's drop-down on a later message: let it pass here.
        }
        finally
        {
            Directory.Delete(path, true);
        }
    }

    [Fact]
    public void ConfigurationChangeSchedulesNothingButItsTimerEvents()
    {
        string path = NewFolder();
        try
        {
            using (FormMain main = NewMain(path, ""))
            {
                MethodInfo configChanged = typeof(FormMain).GetMethod("ConfigChanged", BindingFlags.NonPublic | BindingFlags.Instance,
                    null, new Type[] { typeof(object), typeof(bool), typeof(bool) }, null);
                configChanged.Invoke(main, new object[] { main, true, false });
                // MaxValue: nothing is scheduled while there are no timer events.
                Assert.Equal(DateTime.MaxValue, Field(main, "NextTimeControlledRecording"));
                Assert.Equal(DateTime.MaxValue, Field(main, "NextTimeControlledSnapshot"));

                DateTime at = DateTime.Now.AddHours(1);
                DordeLio.ConfigConf.Config conf = (DordeLio.ConfigConf.Config)Field(main, "Conf");
                conf.Recording.TimerEvents = new TimerEvent[] { new TimerEvent { EventType = TimerEventType.Snapshot, StartTime = at } };
                configChanged.Invoke(main, new object[] { main, true, false });
                // A snapshot an hour ahead schedules the snapshot only.
                Assert.Equal(at, Field(main, "NextTimeControlledSnapshot"));
                Assert.Equal(DateTime.MaxValue, Field(main, "NextTimeControlledRecording"));
            }
            // Lets the messages of the disposed window pass, as in Dispose.
            Application.DoEvents();
        }
        finally
        {
            Directory.Delete(path, true);
        }
    }

    [Fact]
    public void SecondStartClosesTheRunningInstanceOfItsNameOnly()
    {
        // Eight hex digits of a new GUID keep the name apart from other runs.
        string name = "startup" + Guid.NewGuid().ToString("N").Substring(0, 8);
        string path = NewFolder();
        Process first = StartInstance(name, path, "");
        try
        {
            // Another name is free: an instance of it would run beside this one.
            Assert.False(IsInstanceRunning(name + "b"));
            Process second = StartImager("/Close /Name=" + name);
            // Read before the wait, so a full pipe cannot hold the exit back.
            System.Threading.Tasks.Task<string> output = second.StandardOutput.ReadToEndAsync();
            bool exited = second.WaitForExit(30000);
            // Killed before the assert, so a hung process does not outlive the test.
            if (!exited)
                second.Kill();
            Assert.True(exited);
            Assert.Contains("Application closed", output.Result);
            // The close must end the first instance as well.
            Assert.True(first.WaitForExit(30000));
            Assert.False(IsInstanceRunning(name));
        }
        finally
        {
            if (!first.HasExited)
                first.Kill();
            Directory.Delete(path, true);
        }
    }

    [Fact]
    public void IPCSwitchLetsAClientConnectWithoutTheDialog()
    {
        string name = "startup" + Guid.NewGuid().ToString("N").Substring(0, 8);
        string path = NewFolder();
        Process first = StartInstance(name, path, "/IPC=Temps");
        try
        {
            // Retried for up to 20 s until the instance accepts the client.
            Assert.True(WaitFor(() => IPC.Init(0, name) == IPC.S_OK, 20000));
            // Released so the connection does not outlast the test.
            IPC.Release(0);
        }
        finally
        {
            first.Kill();
            first.WaitForExit(10000);
            Directory.Delete(path, true);
        }
    }
}
