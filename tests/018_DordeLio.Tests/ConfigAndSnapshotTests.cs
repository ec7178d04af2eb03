using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DordeLio;
using Xunit;

public class ConfigAndSnapshotTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "imager-tests-" + Guid.NewGuid().ToString("N"));

    public ConfigAndSnapshotTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    [Fact]
    public void GpsPositionIsWrittenIntoTiffSnapshotAndReadBack()
    {
        string file = Path.Combine(dir, "snap.tiff");
        using (Bitmap bmp = new Bitmap(8, 6, PixelFormat.Format24bppRgb))
            bmp.Save(file, ImageFormat.Tiff);
        string rmc = "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A";

        Assert.True(GPSInfo.AppendGPSInfo(file, rmc));
        double lat = 0, lon = 0;
        Assert.True(GPSInfo.GetCoordinatesFromFile(file, ref lat, ref lon));
        Assert.Equal(48.1173, lat, 3);
        Assert.Equal(11.5167, lon, 3);
        using (Image img = Image.FromFile(file))
            Assert.Equal(8, img.Width);
    }

    [Fact]
    public void NonTiffFileIsRejected()
    {
        string file = Path.Combine(dir, "snap.png");
        using (Bitmap bmp = new Bitmap(4, 4))
            bmp.Save(file, ImageFormat.Png);
        double lat = 0, lon = 0;
        Assert.False(GPSInfo.GetCoordinatesFromFile(file, ref lat, ref lon));
    }
}
