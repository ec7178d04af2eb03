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
        // The position is in ddmm.mmm form. 4807.038 N is 48 + 7.038/60 = 48.1173, and 01131.000 E
        // is 11 + 31/60 = 11.5167.
        Assert.Equal(48.1173, lat, 3);
        Assert.Equal(11.5167, lon, 3);
        // Writing the position leaves the image loadable with its width of 8.
        using (Image img = Image.FromFile(file))
            Assert.Equal(8, img.Width);

        // South and west, a time with one decimal and a latitude without decimals.
        string south = Path.Combine(dir, "south.tiff");
        using (Bitmap bmp = new Bitmap(8, 6, PixelFormat.Format24bppRgb))
            bmp.Save(south, ImageFormat.Tiff);
        Assert.True(GPSInfo.AppendGPSInfo(south, "$GPRMC,123519.5,A,4807,S,01131.000,W,022.4,084.4,230394,003.1,W*6A"));
        Assert.True(GPSInfo.GetCoordinatesFromFile(south, ref lat, ref lon));
        // S and W make the values negative. The latitude 4807 has no decimals, so it is 48 + 7/60
        // = 48.1167.
        Assert.Equal(-48.1167, lat, 3);
        Assert.Equal(-11.5167, lon, 3);
        GPSInfo info = null;
        Assert.True(GPSInfo.LoadGPSData(south, ref info));
        // Tag 7 holds the time as three rationals, numerator then denominator. The third is the
        // seconds: 123519.5 gives 195/10 or an equal fraction, so 19.5.
        byte[] seconds = info.GPSData.Find(e => e.TagID == 7).data[2];
        Assert.Equal(19.5, (double)BitConverter.ToUInt32(seconds, 0) / BitConverter.ToUInt32(seconds, 4), 3);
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
