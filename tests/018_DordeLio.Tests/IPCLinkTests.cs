using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DordeLio;
using DordeLio.FilterGraph;
using Xunit;

public class IPCLinkTests
{
    [Fact]
    public unsafe void ClientReadsAreaTemperaturesAndSetsEmissivity()
    {
        string name = "test" + Guid.NewGuid().ToString("N");
        DordeLio.ConfigConf.Config conf = new DordeLio.ConfigConf.Config(false);
        conf.ExtComm.Mode = DordeLio.ConfigConf.ExternalCommunicationMode.IPC;
        using (Form main = new Form())
        using (TDordeLioFilterGraph fg = new TDordeLioFilterGraph())
        using (FormIPC ipc = new FormIPC(fg, null, null, conf, new EffectiveValues(),
            new Version(1, 2, 3, 4), new Units(), name, main, new Panel(), false))
        {
            bool configChanged = false;
            ipc.ConfigChangedHandler = (s, self, rebuild) => configChanged = true;
            ipc.IPCStateHandler = (s, state) => { };
            // The UI message loop runs FormIPC's timer and its Invoke of client requests.
            Assert.True(MainWindow.Until(() => IPC.Init(0, name) == IPC.S_OK));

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
            Assert.True(MainWindow.Until(() => set.IsCompleted));
            Assert.Equal(0.9f, set.Result, 3);
            Assert.Equal(0.9, conf.Settings.Emissivity, 3);
            Assert.True(configChanged);
            IPC.Release(0);
        }
    }
}
