using System.Collections.Generic;
using DordeLio.FilterGraph;
using Xunit;

namespace DordeLio.FilterGraph.Tests
{
    public unsafe class FilterGraphTests
    {
        [Fact]
        public void EnergyTableShortsDecodeAsTenthsOffset1000OrHundredths()
        {
            TDordeLioFilterGraph fg = new TDordeLioFilterGraph();
            float[] got = null;
            fg.OnEnergyTable += (tab, zero) => got = tab;
            short* tab1 = stackalloc short[] { 1000, 1253, 750 };
            // With mode 1 a short is (v - 1000) / 10: 1000 → 0, 1253 → 25.3, 750 → -25.
            fg.Callback_OnEnergyTable(0, tab1, 3, 0, 1);
            // 25.3 is not exact in a float, so values are compared within 1e-3.
            Assert.Equal(new[] { 0f, 25.3f, -25f }, got, new Close());
            short* tab2 = stackalloc short[] { 2534 };
            // With mode 2 a short is v / 100: 2534 → 25.34.
            fg.Callback_OnEnergyTable(0, tab2, 1, 0, 2);
            Assert.Equal(25.34f, got[0], 3);
        }

        [Fact]
        public void SamplePointTableReadsAduTemperaturePairs()
        {
            TDordeLioFilterGraph fg = new TDordeLioFilterGraph();
            ETSample[] got = null;
            fg.OnSamplePointTable += tab => got = tab;
            // Shorts come as (ADU, value) pairs; the second pair reads (2000 - 1000) / 10 = 100.
            short* pairs = stackalloc short[] { 300, 1253, 900, 2000 };
            fg.Callback_OnSamplePointTable(0, pairs, 2, 1);
            Assert.Equal(2, got.Length);
            Assert.Equal(900, got[1].ADU);
            Assert.Equal(100f, got[1].Temp, 3);
            fg.Callback_OnSamplePointTable(0, pairs, 1, 3);
            // With the last argument 3 the same short reads as hundredths: 1253 → 12.53.
            Assert.Equal(12.53f, got[0].Temp, 3);
        }

        [Fact]
        public void FlagStateIsReportedOnlyWhenItChanges()
        {
            TDordeLioFilterGraph fg = new TDordeLioFilterGraph();
            List<TFlagState> seen = new List<TFlagState>();
            fg.OnFlagState += (dev, state, time, count) => seen.Add(state);
            fg.CheckFlagState(TFlagState.fsClose);
            // A repeated state is dropped.
            fg.CheckFlagState(TFlagState.fsClose);
            fg.CheckFlagState(TFlagState.fsOpen);
            Assert.Equal(new[] { TFlagState.fsClose, TFlagState.fsOpen }, seen.ToArray());
        }

        [Fact]
        public void FrameInitGoesOutOnlyForTheChosenIpcFormat()
        {
            TDordeLioFilterGraph fg = new TDordeLioFilterGraph();
            List<FrameCfg> seen = new List<FrameCfg>();
            fg.OnIPCFrameInit += (dev, inst, cfg) => seen.Add(cfg);
            fg.IPCFramemode = IPCFrameMode.Temps;
            FrameConfig config = new FrameConfig { Width = 160, Height = 120, BitRate = 16 };
            fg.IP_OnFrameInit_Energy(0, 0, &config);
            fg.IP_OnFrameInit_Temp(0, 1, &config);
            fg.IP_OnFrameInit_Temp(0, 0, &config);
            // Only the temperature init on instance 0 is reported; the energy init doesn't match
            // the Temps mode and instance 1 isn't passed on.
            Assert.Single(seen);
        }

        [Fact]
        public void TemperatureParamsCopyReferencingOnlyWhenUsed()
        {
            TDordeLioFilterGraph fg = new TDordeLioFilterGraph();
            TemperatureCalcParams p = new TemperatureCalcParams { Emissivity = 0.95, Transmissivity = 1, AltEmissivities = new[] { 0.5, 0.8 }, TempAmb = 23, UseReferencing = false, Ref = new TemperatureCalcRefParams { TRef = 40 } };
            // -1 marks the field so the test can see it stays untouched while referencing is off.
            TempCalcStruct dest = new TempCalcStruct { Ref_TRef = -1 };
            fg.CopyTemperatureTable(&dest, p);
            // Doubles are narrowed to float, so comparison is to four places.
            Assert.Equal(0.95f, dest.Emissivity, 4);
            Assert.Equal(2, dest.AltEmissivitiesSize);
            Assert.Equal(0.8f, dest.AltEmissivities[1], 4);
            Assert.Equal(-1f, dest.Ref_TRef);
            p.UseReferencing = true;
            fg.CopyTemperatureTable(&dest, p);
            Assert.Equal(40f, dest.Ref_TRef);
        }

        [Fact]
        public void AutonomousSettingsRoundTripThroughTheNativeLayout()
        {
            AutonomousConfig cfg = new AutonomousConfig();
            cfg.TAmbient.FixedValue = 21.5;
            cfg.TReference.SlopeOffset = 2f;
            cfg.TempTEC_FixedValue = 30;
            cfg.FlagAutomatic_MaxInterval = 600;
            cfg.VideoFormatIndex = 3;
            // The buffer must be at least the size of the native struct; zeroing keeps fields
            // GetValues doesn't write at zero.
            byte* buf = stackalloc byte[160];
            for (int i = 0; i < 160; i++)
                buf[i] = 0;
            cfg.GetValues((tagAutonomousSettings*)buf);
            AutonomousConfig back = new AutonomousConfig((tagAutonomousSettings*)buf);
            Assert.Equal(21.5, back.TAmbient.FixedValue);
            Assert.Equal(2f, back.TReference.SlopeOffset);
            Assert.Equal(30, back.TempTEC_FixedValue);
            Assert.Equal(600, back.FlagAutomatic_MaxInterval);
            Assert.Equal(3, back.VideoFormatIndex);
        }

        private class Close : IEqualityComparer<float>
        {
            /// <summary>
            /// GetHashCode is constant, so Equals alone decides; the sequence comparison only uses
            /// Equals.
            /// </summary>
            public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 1e-3; }
            public int GetHashCode(float f) { return 0; }
        }
    }
}
