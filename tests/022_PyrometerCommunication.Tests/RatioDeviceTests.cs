using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using PyrometerCommunication;
using PyrometerCommunication.Com;
using PyrometerCommunication.CT;
using PyrometerCommunication.CTRatio;
using PyrometerCommunication.Devices;
using PyrometerStandIn;
using Xunit;

[Collection("CT stand-in")]
public class RatioDeviceTests : IDisposable
{
    private readonly CTPyrometer standIn = new CTPyrometer(DeviceModel.Get("CTRatio"));
    private readonly RatioDevice device;

    public RatioDeviceTests()
    {
        var port = new SerialPort(standIn.PortName, DeviceScanner.DEFAULT_BAUDRATE);
        port.Open();
        device = CTDeviceDecider.GetDevice(port) as RatioDevice;
    }

    public void Dispose()
    {
        if (device != null)
            device.Disconnect();
        standIn.Dispose();
    }

    [Fact]
    public void DetectsTheCTRatioAndReadsItsDeviceInfo()
    {
        Assert.NotNull(device);
        Assert.True(device.loadDeviceInfo());
        DeviceInfo info = device.GetDeviceInfo();
        Assert.Equal(DeviceType.CTRatio, info.DeviceType);
        Assert.Equal("CTRatio", info.GetTypeName());
        Assert.Equal(123456u, info.SerialNumber);
        Assert.Equal(1800, info.ModelInfo.maxTemp);
        ModelInfo model = device.ratioConfiguration.ModelInfo;
        Assert.True(model.HasDirtyWindow() && model.HasMinAttenuation() && model.HasOpticalSets());
        Assert.Equal(650, model.minTopTemp);
        Assert.StartsWith("2MH", device.ratioConfiguration.ModelStrings[1]);
    }

    [Fact]
    public void CopiesTheLoadedConfiguration()
    {
        Assert.True(device.loadDeviceInfo());
        Assert.True(device.load());
        RatioConfiguration copy = device.ratioConfiguration.Copy(device.ratioConfiguration);
        Assert.NotSame(device.ratioConfiguration, copy);
        Assert.Equal(device.ratioConfiguration, copy);
    }

    [Fact]
    public void LoadsTheWholeConfigurationAndKeepsItInAFile()
    {
        standIn.Store(new byte[] { 0x08 }, CTPyrometer.Word(1050));
        standIn.Store(new byte[] { 0x11, 0x01, 0x21 }, CTPyrometer.Temperature(1450));
        standIn.Store(new byte[] { 0x15, 0x02, 0xA2, 0x00 }, CTPyrometer.Temperature(900));
        standIn.Store(new byte[] { 0x6E, (byte)Source.TempD2, 7 }, new byte[] { 0x2A, 0xF8, 0x2E, 0xE0, (byte)LED.Green });
        Assert.True(device.loadDeviceInfo());
        Assert.True(device.load());

        RatioConfiguration config = device.ratioConfiguration;
        Assert.Equal(1.05, config.Slope);
        Assert.Equal(95, config.MaxAttenuation);
        Assert.Equal(1450, config.Outputs[1].Alarm.Threshold);
        Assert.Equal(900, config.IOPins[2].UncommittedValueLow);
        Assert.Equal(new VisualAlarmEntry(Source.TempD2, 7) { MinRange = 1000, MaxRange = 1100, LED = LED.Green }, config.VisualAlarm.Entries[Source.TempD2][7]);
        Assert.Equal(1.0, config.DefaultDistiFieldCalibration.TopGain);
        Assert.Equal(new byte[] { 1, 2, 3, 0 }, config.BurstString.Take(4));

        var file = new MemoryStream();
        var writer = new StreamWriter(file);
        device.SaveDeviceConfigurationToFile(writer);
        writer.Flush();
        file.Position = 0;
        var read = new RatioConfiguration();
        Assert.True(RatioDevice.LoadDeviceConfigurationFromFile(new StreamReader(file), read));
        Assert.Equal(1.05, read.Slope);
        Assert.Equal(1450, read.Outputs[1].Alarm.Threshold);
        Assert.Equal(900, read.IOPins[2].UncommittedValueLow);
        Assert.Equal(config.VisualAlarm.Entries[Source.TempD2][7], read.VisualAlarm.Entries[Source.TempD2][7]);
        Assert.Equal(config.BurstString, read.BurstString);
        var broken = new MemoryStream(System.Text.Encoding.ASCII.GetBytes("[File]\nSlope=x\n"));
        Assert.False(RatioDevice.LoadDeviceConfigurationFromFile(new StreamReader(broken), read));
    }

    [Fact]
    public void RatioParametersAreSetAndReadBack()
    {
        Assert.True(device.loadDeviceInfo());
        var entry = new VisualAlarmEntry(Source.TempRatio, 2) { MinRange = 800, MaxRange = 950.5, LED = LED.Red | LED.Blue };
        Assert.True(device.SetSlope(0.985));
        Assert.True(device.SetHoldMode(HoldMode.AdvPeak));
        Assert.True(device.SetMinAttenuationMode(MaxAttenuationMode.LastValidValue));
        Assert.True(device.SetOpticalSet(3));
        Assert.True(device.SetMultidropAddress(7));
        Assert.True(device.SetProcessSource(ProcessSource.TNB));
        Assert.True(device.SetUserFieldCalibrationT2Gain(1.25));
        Assert.True(device.SetDistiFieldCalibrationT1Offset(-2.5));
        Assert.True(device.SetOutputMode(0, OutputMode.Alarm));
        Assert.True(device.SetAlarmNormally(0, Normally.Closed));
        Assert.True(device.SetIOPinAnalogSlopeHigh(1, 1.1));
        Assert.True(device.SetVisualAlarmEntry(Source.TempRatio, 2, entry));

        device.ratioConfiguration = new RatioConfiguration();
        Assert.True(device.loadDeviceInfo());
        Assert.True(device.load(true));
        RatioConfiguration config = device.ratioConfiguration;
        Assert.Equal(0.985, config.Slope);
        Assert.Equal(HoldMode.AdvPeak, config.HoldMode);
        Assert.Equal(MaxAttenuationMode.LastValidValue, config.MinAttenuationMode);
        Assert.Equal(3, config.OpticalSetNumber);
        Assert.Equal(7, config.MultiDropAddress);
        Assert.Equal(ProcessSource.TNB, config.ProcessSource);
        Assert.Equal(1.25, config.UserFieldCalibration.BottomGain);
        Assert.Equal(-2.5, config.DistiFieldCalibration.TopOffset);
        Assert.Equal(OutputMode.Alarm, config.Outputs[0].Mode);
        Assert.Equal(Normally.Closed, config.Outputs[0].Alarm.Normally);
        Assert.Equal(1.1, config.IOPins[1].AnalogSlopeHigh);
        Assert.Equal(entry, config.VisualAlarm.Entries[Source.TempRatio][2]);
    }

    [Theory]
    [InlineData(CommunicationMode.Burst)]
    [InlineData(CommunicationMode.Standard)]
    public void RatioTemperaturesAndAttenuationAreStreamedOrPolled(CommunicationMode mode)
    {
        var burstString = new byte[20];
        burstString[0] = RatioDevice.TRatio.cmd[0];
        burstString[1] = RatioDevice.T1.cmd[0];
        burstString[2] = RatioDevice.T2.cmd[0];
        burstString[3] = RatioDevice.Attenuation.cmd[0];
        Assert.True(device.SetTemporaryBurstString(burstString, true));
        var frames = new List<byte[]>();
        Exception error = null;
        device.StartReading(mode, frame => { lock (frames) frames.Add(frame); }, e => error = e);
        Thread.Sleep(300);
        device.StopReading();
        Assert.Null(error);

        List<double> tRatio;
        lock (frames)
        {
            Assert.True(frames.Count > 10, frames.Count + " frames");
            Assert.All(frames, f => Assert.Equal(10, f.Length));
            tRatio = frames.Select(f => RatioDevice.TRatio.converter.FromBytes(new[] { f[2], f[3] })).ToList();
            foreach (byte[] f in frames)
            {
                double t = RatioDevice.TRatio.converter.FromBytes(new[] { f[2], f[3] });
                Assert.InRange(RatioDevice.T1.converter.FromBytes(new[] { f[4], f[5] }), t - 300, t - 10);
                Assert.InRange(RatioDevice.T2.converter.FromBytes(new[] { f[6], f[7] }), t - 300, t - 10);
                Assert.InRange(RatioDevice.Attenuation.converter.FromBytes(new[] { f[8], f[9] }), 10, 50);
            }
        }
        Assert.All(tRatio, t => Assert.InRange(t, 900, 1100));
        Assert.NotEqual(tRatio.First(), tRatio.Last());
        // Reading stopped, the line answers requests again.
        Assert.InRange(device.GetAttenuation(), 10, 50);
    }

    [Fact]
    public void DynamicSlopeAndTheDirtyWindowTable()
    {
        Assert.True(device.loadDeviceInfo());
        Assert.True(device.SetTRefForDynamicSlope(device.GetUncommittedValue()));
        Assert.InRange(device.GetEpsilonTopForDynamicSlope(), 0.4, 0.95);
        Assert.InRange(device.GetEpsilonBottomForDynamicSlope(), 0.4, 0.95);
        byte[] counts = device.GetADCCount4();
        Assert.True(ByteUtil.BytesToUInt32(counts, 0) > ByteUtil.BytesToUInt32(counts, 4));

        var table = new byte[126][];
        for (int i = 0; i < 126; i++)
        {
            table[i] = new byte[16];
            for (int j = 0; j < 4; j++)
                BitConverter.GetBytes(0.05f + 0.005f * (4 * i + j)).CopyTo(table[i], 4 * j);
            Assert.True(device.SetDirtyWindowTable(i, table[i]));
        }
        Assert.True(device.RecalcTables());
        Assert.Equal(table[41], device.GetDirtyWindowTable(41));
        Assert.Equal(table[125], device.ratioConfiguration.DirtyWindowTable[125]);
        Assert.True(device.SetDirtyWindowActive(true));
        Assert.True(device.GetDirtyWindowActive());

        Assert.True(device.SetDirtyWindowTable(20, table[10]));
        Assert.False(device.RecalcTables());
    }

    [Fact]
    public void LoopMaintenanceIsSetAndReadBack()
    {
        Assert.True(device.SetLoopMaintenance1(12.5));
        Assert.True(device.SetLoopMaintenance2(4));
        Assert.Equal(12.5, device.GetLoopMaintenance1());
        Assert.Equal(4, device.GetLoopMaintenance2());
    }

    [Fact]
    public void FactoryResetRestoresTheDefaultsSetBefore()
    {
        Assert.True(device.loadDeviceInfo());
        Assert.True(device.SetSlope(1.1));
        Assert.True(device.SetAsFactoryDefault());
        Assert.True(device.SetSlope(1.2));
        Assert.True(device.ResetFactoryDefault());
        Assert.Equal(1.1, device.ratioConfiguration.Slope);
    }
}
