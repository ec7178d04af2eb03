using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using PyrometerCommunication;
using PyrometerCommunication.Com;
using PyrometerCommunication.CT;
using PyrometerCommunication.CTxM;
using PyrometerCommunication.Devices;
using PyrometerStandIn;
using Xunit;

// One stand-in at a time: run side by side with RatioDeviceTests, detection failed now and then.
[Collection("CT stand-in")]
public class PyrometerTests : IDisposable
{
    private readonly CTPyrometer standIn = new CTPyrometer(DeviceModel.Get("CTxM"));
    private readonly CTxMDevice device;

    public PyrometerTests()
    {
        var port = new SerialPort(standIn.PortName, DeviceScanner.DEFAULT_BAUDRATE);
        port.Open();
        // as yields null for any other device type; the first test asserts it and Dispose checks
        // for it.
        device = CTDeviceDecider.GetDevice(port) as CTxMDevice;
    }

    public void Dispose()
    {
        if (device != null)
            device.Disconnect();
        standIn.Dispose();
    }

    [Fact]
    public void DetectsTheCTxMAndReadsItsDeviceInfo()
    {
        Assert.NotNull(device);
        Assert.Equal(DeviceType.CTxM, device.GetDeviceType());
        Assert.True(device.loadDeviceInfo());
        DeviceInfo info = device.GetDeviceInfo();
        Assert.Equal("CT2M", info.GetTypeName());
        // The type name follows the model word rather than being stored.
        info.ModelInfo.Modelword = DeviceInfo.MD_3M;
        Assert.Equal("CT3M", info.GetTypeName());
        Assert.Equal(123456u, info.SerialNumber);
        Assert.Equal(0x0203, info.FirmwareRevision);
        Assert.Equal(975, info.ModelInfo.maxTemp);
        Assert.StartsWith("LT15", device.ctxMConfiguration.ModelStrings[1]);
    }

    [Fact]
    public void LoadsTheWholeConfigurationAndKeepsItInAFile()
    {
        // Stored answers must be in place before load asks for them.
        standIn.Store(new byte[] { 0x11, 0x01, 0x21 }, CTPyrometer.Temperature(450));
        standIn.Store(new byte[] { 0x6E, (byte)Source.TempBox, 7 }, new byte[] { 0x04, 0xB0, 0x05, 0x14, (byte)LED.Green });
        Assert.True(device.loadDeviceInfo());
        Assert.True(device.load());

        CTxMConfiguration config = device.ctxMConfiguration;
        Assert.Equal(450, config.Outputs[1].Alarm.Threshold);
        Assert.Equal(new VisualAlarmEntry(Source.TempBox, 7) { MinRange = 20, MaxRange = 30, LED = LED.Green }, config.VisualAlarm.Entries[Source.TempBox][7]);
        Assert.Equal(1.0, config.Emissivity);
        Assert.Equal(Baudrate.Permanent115200, config.Baudrate);
        Assert.Equal(new byte[] { 1, 2, 3, 0 }, config.BurstString.Take(4));

        // Round trip through memory. Flush before rewinding, or the writer's buffer still holds
        // the text.
        var file = new MemoryStream();
        var writer = new StreamWriter(file);
        device.SaveDeviceConfigurationToFile(writer);
        writer.Flush();
        file.Position = 0;
        var read = new CTxMConfiguration();
        Assert.True(CTxMDevice.LoadDeviceConfigurationFromFile(new StreamReader(file), read));
        Assert.Equal(450, read.Outputs[1].Alarm.Threshold);
        Assert.Equal(30, read.VisualAlarm.Entries[Source.TempBox][7].MaxRange);
        Assert.True(config.Equals(config.Copy(config)));
    }

    [Fact]
    public void SetValuesAreReadBack()
    {
        Assert.True(device.SetEmissivity(0.95));
        Assert.True(device.SetAlarmThreshold(0, 123.4));
        var entry = new VisualAlarmEntry(Source.TempHead, 2) { MinRange = 40, MaxRange = 60.5, LED = LED.Red | LED.Blue };
        Assert.True(device.SetVisualAlarmEntry(Source.TempHead, 2, entry));

        Assert.Equal(0.95, device.GetEmissivity());
        Assert.Equal(123.4, device.GetAlarmThreshold(0));
        Assert.Equal(entry, device.GetVisualAlarmEntry(Source.TempHead, 2));
    }

    [Fact]
    public void RelaysAndLoopMaintenanceAreSetAndReadBack()
    {
        Assert.True(device.SetRelay1Source(Source.TempHead));
        Assert.True(device.SetRelay2Source(Source.TempBox));
        var entry = new Relay.Entry { Threshold = 250.5, Hysteresis = 2.5, Normally = Normally.Closed, DifferenceMode = DifferenceMode.Active };
        Assert.True(device.SetRelay2Entry(Source.TempBox, entry));
        Assert.True(device.SetLoopMaintenance1(12.5));
        Assert.True(device.SetLoopMaintenance2(4));

        Assert.Equal(Source.TempHead, device.GetRelay1Source());
        Assert.Equal(Source.TempBox, device.GetRelay2Source());
        Relay.Entry read = device.GetRelay2Entry(Source.TempBox);
        Assert.Equal(250.5, read.Threshold);
        Assert.Equal(2.5, read.Hysteresis);
        Assert.Equal(Normally.Closed, read.Normally);
        Assert.Equal(DifferenceMode.Active, read.DifferenceMode);
        // Setting relay 2 must leave relay 1's entry untouched.
        Assert.Equal(0, device.GetRelay1Entry(Source.TempBox).Hysteresis);
        Assert.Equal(12.5, device.GetLoopMaintenance1());
        Assert.Equal(4, device.GetLoopMaintenance2());
    }

    [Theory]
    [InlineData(CommunicationMode.Burst)]
    [InlineData(CommunicationMode.Standard)]
    public void TemperaturesAreStreamedOrPolled(CommunicationMode mode)
    {
        // Zero bytes after the first two end the list; each frame is 6 bytes, with temperatures at
        // offsets 2 and 4.
        var burstString = new byte[20];
        burstString[0] = 0x01;
        burstString[1] = 0x02;
        Assert.True(device.SetTemporaryBurstString(burstString, true));
        var frames = new List<byte[]>();
        Exception error = null;
        // The callbacks run off this thread, hence the locks around frames.
        device.StartReading(mode, frame => { lock (frames) frames.Add(frame); }, e => error = e);
        Thread.Sleep(300);
        device.StopReading();
        Assert.Null(error);

        List<double> tProc;
        lock (frames)
        {
            // More than 10 frames in 300 ms means over about 33 a second.
            Assert.True(frames.Count > 10, frames.Count + " frames");
            Assert.All(frames, f => Assert.Equal(6, f.Length));
            tProc = frames.Select(f => ByteUtil.BytesToTemperature(f, 2)).ToList();
            Assert.All(frames, f => Assert.InRange(ByteUtil.BytesToTemperature(f, 4), 30, 40));
        }
        Assert.All(tProc, t => Assert.InRange(t, 250, 350));
        // Differing first and last values show that live readings arrived, not one repeated frame.
        Assert.NotEqual(tProc.First(), tProc.Last());
        // Reading stopped, the line answers requests again.
        Assert.Equal(1.0, device.GetEmissivity());
    }

    [Fact]
    public void FactoryResetRestoresTheDefaults()
    {
        Assert.True(device.loadDeviceInfo());
        Assert.True(device.SetEmissivity(0.8));
        Assert.True(device.ResetFactoryDefault());
        Assert.Equal(1.0, device.ctxMConfiguration.Emissivity);
        Assert.Equal(1.0, device.GetEmissivity());
    }

    [Fact]
    public void LineFaultsAreRetriedAndThenReported()
    {
        // Retries absorb up to four faulty exchanges; five end in an IOException.
        standIn.ShortAnswers = 2;
        Assert.Equal(1.0, device.GetEmissivity());
        standIn.CorruptRequests = 4;
        Assert.True(device.SetEmissivity(0.9));
        Assert.Equal(0, standIn.CorruptRequests);

        standIn.ShortAnswers = 5;
        Assert.Throws<IOException>(() => device.GetEmissivity());
        standIn.CorruptRequests = 5;
        Assert.Throws<IOException>(() => device.SetEmissivity(0.7));
        // The failed set left the earlier 0.9 in place.
        Assert.Equal(0.9, device.GetEmissivity());
    }
}
