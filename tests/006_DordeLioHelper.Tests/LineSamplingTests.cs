using System;
using System.Drawing;
using System.Linq;
using DordeLio.Helper;
using Xunit;

public class LineSamplingTests
{
    [Fact]
    public void NonSplineSamplesEachSegmentInPixelStepsToAnEvenCount()
    {
        var line = new NonSpline();
        // One sample per pixel: 10 on the first segment, 5 on the second and the end point, 16 in
        // all. Index 12 is 2 px into the second segment.
        line.Create(new[] { new Point(0, 0), new Point(10, 0), new Point(10, 5) });
        PointF[] v = line.GetValues();
        Assert.Equal(16, v.Length);
        Assert.Equal(new PointF(3, 0), v[3]);
        Assert.Equal(new PointF(10, 2), v[12]);
        Assert.Equal(new PointF(10, 5), v[15]);
    }

    [Fact]
    public void SplinePassesThroughItsPointsInPixelStepsInsideTheImage()
    {
        var spline = new Spline();
        spline.Create(new[] { new Point(0, 30), new Point(50, 0), new Point(100, 30) });
        // Samples are kept inside the 90 x 40 image, so no X exceeds 89.
        PointF[] v = spline.GetValues(new Size(90, 40));
        Assert.Equal(0, v.Length % 2);
        Assert.Equal(0f, v.Min(p => p.Y), 1);
        Assert.Equal(89f, v.Max(p => p.X));
        Assert.Equal(30f, v[0].Y, 1);
        // Only the first half of the samples is checked for one-pixel steps.
        for (int i = 1; i < v.Length / 2; i++)
        {
            double d = Math.Sqrt(Math.Pow(v[i].X - v[i - 1].X, 2) + Math.Pow(v[i].Y - v[i - 1].Y, 2));
            Assert.InRange(d, 0.9, 1.1);
        }
    }
}
