using System;
using System.Threading;
using Xunit;

namespace DordeLio.FilterGraph.Tests
{
    /// <summary>The simulated imager (stubs/Imager) opened live, and waits for what it delivers.</summary>
    public static class Live
    {
        public static TDordeLioFilterGraph Open(int format)
        {
            TDordeLioFilterGraph fg = new TDordeLioFilterGraph();
            fg.EnumVideoDevices(false);
            fg.ChooseLocalDevices(true);
            fg.SetVideoFormat(format);
            fg.SetTemperatureTable(new TemperatureCalcParams { Emissivity = 1, Transmissivity = 1, TempAmb = 20 });
            fg.BuildPreviewGraph(false);
            fg.StartPreview();
            return fg;
        }

        /// <summary>Polls until done, for a minute at most (a loaded machine delivers frames late).</summary>
        public static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 6000 && !done(); i++)
                Thread.Sleep(10);
            Assert.True(done());
        }
    }
}
