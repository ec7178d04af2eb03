using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using DordeLio;
using Xunit;

public class ConfigTypesTests
{
    static T RoundTrip<T>(T value, out string xml)
    {
        var serializer = new XmlSerializer(typeof(T));
        var writer = new StringWriter();
        serializer.Serialize(writer, value);
        xml = writer.ToString();
        return (T)serializer.Deserialize(new StringReader(xml));
    }

    [Fact]
    public void MergedDeviceConfigurationSurvivesXml()
    {
        var dev = new MergerDstDev();
        dev.Sync = true;
        dev.AutoRangeMode = AutoRangeMode._MinMax;
        dev.AdjustMaxTemp = 250.5f;
        dev.Imagers = new[] { new MergerSrcDev { Name = "Left", Location = new Point(0, 0) },
                              new MergerSrcDev { Name = "Right", Location = new Point(150, 4) } };
        dev.StartOptions.State = MergerStartState.Minimized;

        MergerDstDev back = RoundTrip(dev, out string xml);

        Assert.True(back.Sync);
        Assert.Equal(AutoRangeMode._MinMax, back.AutoRangeMode);
        Assert.Equal(250.5f, back.AdjustMaxTemp);
        Assert.Equal(MergerStartState.Minimized, back.StartOptions.State);
        Assert.Equal(2, back.Imagers.Length);
        Assert.Equal("Right", back.Imagers[1].Name);
        Assert.Equal(new Point(150, 4), back.Imagers[1].Location);
        // Values equal to their [DefaultValue] stay out of the file and come back from the constructor.
        Assert.DoesNotContain("<Preview>", xml);
        Assert.DoesNotContain("<AdjustMinTemp>", xml);
        Assert.True(back.Preview);
        Assert.Equal(-50f, back.AdjustMinTemp);
    }

    [Fact]
    public unsafe void TemperatureTableParamsDecodeRawValuesAndFillNativeStruct()
    {
        var tp = new TemperatureTableParams((ushort)1250, (ushort)3000, (short)10, (short)20, 8000000, (ushort)3, (ushort)2);
        TTParams native;
        tp.Params(&native);
        Assert.Equal(25.0f, native.T1, 3);
        Assert.Equal(200.0f, native.T3, 3);
        Assert.Equal(8.0f, native.Lambda, 5);
        Assert.Equal((ushort)2, native.NormtableFactor);
        Assert.Equal(25.0, new TemperatureTableParams(&native).T1, 3);
    }

    [Fact]
    public unsafe void VideoFormatReadsDirectShowMediaType()
    {
        tagVIDEOINFOHEADER vih = new tagVIDEOINFOHEADER();
        vih.bmiHeader.biWidth = 382;
        vih.bmiHeader.biHeight = 288;
        vih.AvgTimePerFrame = 125000; // 80 fps
        _AMMediaType mt = new _AMMediaType();
        mt.pbFormat = (byte*)&vih;

        var vf = new VideoFormat(&mt);

        Assert.Equal(382, vf.W);
        Assert.Equal(288, vf.H);
        Assert.Equal(80.0, vf.FR, 6);
        Assert.True(vf.Compare(&mt));
        Assert.True(vf.op_Equality(new VideoFormat(382, 288, 80.9)));
    }

    [Fact]
    public void DeviceSerialNumberPrefersFakeSerial()
    {
        var dd = new DeviceData(DevType.Ethernet);
        dd.Serial.Real = 1234;
        Assert.True(new DeviceData.EqualsSerialNumber(1234).Match(dd));
        dd.Serial.Fake = 99;
        Assert.Equal(99u, dd.SerialNumber);
        Assert.False(new DeviceData.EqualsSerialNumber(1234).Match(dd));
    }
}
