using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using DordeLio;
using Xunit;

public class ConfigTypesTests
{
    /// <summary>
    /// The XML is handed out so tests can check what was written, not only what came back.
    /// </summary>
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
        // 250.5 is exact in a float, so the exact comparison below holds.
        dev.AdjustMaxTemp = 250.5f;
        dev.Imagers = new[] { new MergerSrcDev { Name = "Left", Location = new Point(0, 0) },
                              new MergerSrcDev { Name = "Right", Location = new Point(150, 4) } };
        // StartOptions exists after construction; the test writes into it without creating it.
        dev.StartOptions.State = MergerStartState.Minimized;

        MergerDstDev back = RoundTrip(dev, out string xml);

        Assert.True(back.Sync);
        Assert.Equal(AutoRangeMode._MinMax, back.AutoRangeMode);
        Assert.Equal(250.5f, back.AdjustMaxTemp);
        Assert.Equal(MergerStartState.Minimized, back.StartOptions.State);
        // Both array entries and their order survive.
        Assert.Equal(2, back.Imagers.Length);
        Assert.Equal("Right", back.Imagers[1].Name);
        Assert.Equal(new Point(150, 4), back.Imagers[1].Location);
        // Values equal to their [DefaultValue] stay out of the file and come back from the constructor.
        Assert.DoesNotContain("<Preview>", xml);
        Assert.DoesNotContain("<AdjustMinTemp>", xml);
        Assert.True(back.Preview);
        Assert.Equal(-50f, back.AdjustMinTemp);
    }
}
