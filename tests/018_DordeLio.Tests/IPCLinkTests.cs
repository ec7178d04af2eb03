using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;
using DordeLio;
using DordeLio.FilterGraph;
using Xunit;

public class IPCLinkTests
{
    // Runs the UI message loop (FormIPC's timer, its Invoke of client requests) until done.
    private static bool Pump(Func<bool> done)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done() && sw.ElapsedMilliseconds < 5000)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
        return done();
    }

    [Fact]
    public unsafe void ClientReadsAreaTemperaturesAndSetsEmissivity()
    {
        string name = "test" + Guid.NewGuid().ToString("N");
        DordeLio.ConfigConf.Config conf = new DordeLio.ConfigConf.Config(false);
        conf.ExtComm.Mode = DordeLio.ConfigConf.ExternalCommunicationMode.IPC;
        using (Form main = new Form())
        using (FormIPC ipc = new FormIPC(new TDordeLioFilterGraph(), null, null, conf, new EffectiveValues(),
            new Version(1, 2, 3, 4), new Units(), name, main, new Panel(), false))
        {
            bool configChanged = false;
            ipc.ConfigChangedHandler = (s, self, rebuild) => configChanged = true;
            ipc.IPCStateHandler = (s, state) => { };
            Assert.True(Pump(() => IPC.Init(0, name) == IPC.S_OK));

            float[] temps = { 21.5f, 37.25f };
            fixed (float* p = temps)
            {
                AreaBuffer buffer = new AreaBuffer();
                buffer.LinesData.Value = p;
                ipc.OnIPCAreas(&buffer, temps.Length);
            }
            Assert.Equal(2, IPC.GetMeasureAreaCount(0));
            Assert.Equal(37.25f, IPC.GetTempMeasureArea(0, 1));

            Task<float> set = Task.Run(() => IPC.SetFixedEmissivity(0, 0.9f));
            Assert.True(Pump(() => set.IsCompleted));
            Assert.Equal(0.9f, set.Result, 3);
            Assert.Equal(0.9, conf.Settings.Emissivity, 3);
            Assert.True(configChanged);
            IPC.Release(0);
        }
    }

    [Fact]
    public unsafe void MergerNamingTheMasterMakesTheImagerAMergedInstance()
    {
        string name = "test" + Guid.NewGuid().ToString("N");
        string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name);
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        FormMain main = new FormMain(null, "/nosplash /Name=" + name + " /Path=" + path);
        System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        ((DordeLio.ConfigConf.Config)typeof(FormMain).GetField("Conf", flags).GetValue(main)).ExtComm.Mode = DordeLio.ConfigConf.ExternalCommunicationMode.IPC;
        typeof(FormMain).GetMethod("CreateExtComm", flags).Invoke(main, null);
        Assert.True(Pump(() => IPC.Init(0, name) == IPC.S_OK));
        // The merger names its master instance on each of its sources.
        Task set = Task.Run(() => IPC.SetMasterInstanceName(0, "Master"));
        Assert.True(Pump(() => set.IsCompleted));
        Assert.True((bool)typeof(FormMain).GetField("IsMergedInstance", flags).GetValue(main));
        IPC.Release(0);
        ((Form)typeof(FormMain).GetField("formExtComm", flags).GetValue(main)).Dispose();
        main.Dispose();
        System.IO.Directory.Delete(path, true);
        System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
    }
}
