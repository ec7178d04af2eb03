using System;
using System.Drawing;
using System.IO;
using DordeLio.ConfigConf;
using Xunit;

public class DataModelTests
{
    private static Config LayoutWithTwoAreas()
    {
        Config conf = new Config(false);
        MeasuringObject rect = new MeasuringObject { Name = "Area 1", MRect = new ConfigFile.Rect(new Rectangle(10, 20, 30, 40)) };
        MeasuringObject poly = new MeasuringObject { Name = "Area 2", MPoly = new ConfigFile.Polygon(new[] { new Point(1, 2), new Point(50, 2), new Point(25, 60) }) };
        conf.Measuring.Objects = new[] { rect, poly };
        return conf;
    }

    private static void AssertTwoAreas(Config loaded)
    {
        Assert.Equal(2, loaded.Measuring.Objects.Length);
        Assert.Equal("Area 1", loaded.Measuring.Objects[0].Name);
        Assert.Equal(40, loaded.Measuring.Objects[0].MRect.Height);
        Assert.Equal(new Point(25, 60), loaded.Measuring.Objects[1].MPoly.Points[2]);
    }

    [Fact]
    public void LayoutWithMeasuringObjectsIsWrittenToXmlAndReadBack()
    {
        string dir = Path.Combine(Path.GetTempPath(), "imager-layout-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, "layout.xml");
        Config conf = LayoutWithTwoAreas();
        conf.Measuring.Objects[0].GraphProps.PenWidth = 1;
        conf.CaptureScreenConf.CaptureMode = DordeLio.CaptureScreenMode.ApplicationForm;
        conf.Save(file, false);
        Config loaded = new Config(false);
        loaded.Load(file, false, dir, false);
        AssertTwoAreas(loaded);
        Assert.Equal(1, loaded.Measuring.Objects[0].GraphProps.PenWidth);
        Assert.False(loaded.Measuring.Objects[1].MPoly != conf.Measuring.Objects[1].MPoly);
        Assert.Equal(DordeLio.CaptureScreenMode.ApplicationForm, loaded.CaptureScreenConf.CaptureMode);
        Directory.Delete(dir, true);
    }

    [Fact]
    public void CopiedLayoutKeepsTheUserSettings()
    {
        Config conf = LayoutWithTwoAreas();
        conf.Measuring.DisplayOverVideo.ShowMeasureAreaGripperLabels = false;
        conf.Linescanner.UserScanTime = 2.5;
        conf.Recording.currentTSnapshotSubfolderSelectionMode = TSnapshotSubfolderSelectionMode.month;
        conf.CaptureScreenConf.TemplateName = "Capture_1.wmv";
        Config copy = new Config(conf);
        AssertTwoAreas(copy);
        Assert.False(copy.Measuring.DisplayOverVideo.ShowMeasureAreaGripperLabels);
        Assert.Equal(2.5, copy.Linescanner.UserScanTime);
        Assert.Equal(TSnapshotSubfolderSelectionMode.month, copy.Recording.currentTSnapshotSubfolderSelectionMode);
        Assert.True(copy.Measuring.CalcOnTBBLevel);
        Assert.Equal("Capture_1.wmv", copy.CaptureScreenConf.TemplateName);
        copy.Settings.PIF.FS.FlagCycle = 5;
        Assert.Equal(1, conf.Settings.PIF.FS.FlagCycle);
    }

    [Fact]
    public void ExcludeAreasFollowTheRelativeAreasWhenTheseWereReduced()
    {
        MeasuringSection measuring = new MeasuringSection();
        measuring.SpotExcludeAreas = new[] { new ConfigFile.Rect(0, 0, 16, 12), new ConfigFile.Rect(80, 60, 16, 12) };
        measuring.SpotExcludeAreasF = new[] { new ConfigFile.RectF(0.5f, 0.5f, 0.1f, 0.1f) };
        measuring.RelativeToPixel(new Size(160, 120));
        Assert.Single(measuring.SpotExcludeAreas);
        Assert.Equal(80, measuring.SpotExcludeAreas[0].X);
    }

    [Fact]
    public void BoxImagerKeepsItsVideoFormatAndRangeOnTextNotInTheList()
    {
        var formats = new System.Collections.Generic.List<string> { "382x288@27Hz", "764x480@32Hz" };
        var ranges = new System.Collections.Generic.List<string> { "-20 - 100", "0 - 250" };
        var box = new DordeLio.ConfigFlightBox.imager { videoFormat = formats, videoformatindex = 1, tempRangeS = ranges, tempRangeIndex = 1 };
        var box2 = new DordeLio.ConfigFlightBox2.imager { videoFormat = formats, videoformatindex = 1, tempRangeS = ranges, tempRangeIndex = 1 };
        box.VideoFormatIndex = box2.VideoFormatIndex = "800x600";
        box.TemperatureRange = box2.TemperatureRange = "0 - 900";
        Assert.Equal("764x480@32Hz", box.VideoFormatIndex);
        Assert.Equal("0 - 250", box.TemperatureRange);
        Assert.Equal("764x480@32Hz", box2.VideoFormatIndex);
        Assert.Equal("0 - 250", box2.TemperatureRange);
        var control = new DordeLio.ConfigFlightBox2.ImagerControl { paletteNames = new System.Collections.Generic.List<string> { "Iron", "Rainbow" }, palette = 2 };
        control.PaletteID = "Hot";
        Assert.Equal("Rainbow", control.PaletteID);
    }

    [Fact]
    public void BoxImagerTakesAFieldOfViewWithoutDegreeSignAndRaisesANegativeCelsiusRangeToZero()
    {
        var box = new DordeLio.ConfigFlightBox.imager { tUnit = DordeLio.Temperature.TUnit.Celsius };
        var box2 = new DordeLio.ConfigFlightBox2.imager();
        box.FOV = box2.FOV = "30";
        Assert.Equal("30°", box.FOV);
        Assert.Equal("30°", box2.FOV);
        box.FOV = "45°";
        Assert.Equal(45, box.fov);
        box.palette.temperatureMax = 100;
        box.RangeMin = -20;
        Assert.Equal(0, box.palette.temperatureMin);
        box.palette.temperatureMin = 10;
        box.RangeMax = -5;
        Assert.Equal(11, box.palette.temperatureMax);
    }

    [Fact]
    public void AreaWithoutPointsIsGivenAPolygonThatMeasuresItsInterior()
    {
        MeasuringObject area = new MeasuringObject { Mode = MeasureMode.Polygon };
        // The measuring dialog gives an area without points its first polygon on this test, and reads
        // its points after the second.
        Assert.True(area.MPoly == null);
        area.MPoly = new ConfigFile.Polygon(new[] { new Point(0, 0), new Point(20, 0), new Point(0, 20) });
        Assert.True(null != area.MPoly);
        area.MRect = new ConfigFile.Rect(10, 10, 21, 21);
        area.EllipseToMatrix(area.MRect, null);
        Assert.True(area.Matrix[2, 2], "a corner of the triangle");
        Assert.False(area.Matrix[15, 15], "beyond the triangle's long side");
    }
}
