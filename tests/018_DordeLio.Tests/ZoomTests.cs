using System;
using System.Drawing;
using System.Windows.Forms;
using DordeLio;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;
using Xunit;

/// <summary>
/// Zooming the live view: the zoom bars of the main video area and the wheel over a measure area,
/// through FormMain, the canvas and 016 as the program joins them.
/// </summary>
[Collection("Main window")]
public class ZoomTests
{
    readonly MainWindowFixture w;
    readonly TDordeLioFilterGraph fg;

    public ZoomTests(MainWindowFixture fixture)
    {
        w = fixture;
        fg = w.FG;
    }

    static bool Near(Color a, Color b, int tolerance)
    {
        return Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B) <= tolerance;
    }

    [Fact]
    public void ZoomBarsZoomTheVideoItsOverlayAndTheCursor()
    {
        MainDockContent dock = w.Get<MainDockContent>("mainDockContent");
        // The camera's limits reached the bars: the whole image is shown.
        Assert.Equal(160m, dock.trackbarZoomWidth.Maximum2);
        Assert.Equal(new Rectangle(0, 0, 160, 120), dock.ImagerZoomRect);
        try
        {
            w.ClickDock("buttonZoomInWidth");
            w.ClickDock("buttonZoomInHeight");
            Rectangle zoom = new Rectangle(40, 30, 80, 60);
            Assert.Equal(zoom, dock.ImagerZoomRect);
            Assert.Equal(zoom, fg.GetVideoZoom(0, false));
            // The rulers show the zoomed part's pixels.
            Assert.Equal(new double[] { 40, 80, 30, 60 }, new[] { dock.HorizontalRulerStart, dock.HorizontalRulerRange, dock.VerticalRulerStart, dock.VerticalRulerRange });
            Rectangle video = fg.GetVideoRect(0);
            // The image between the areas is the frame's zoomed part; the right edge of area 1
            // (centred on (40, 40), 30 wide) is drawn over it at x = 55.
            int same = 0, line = 0;
            w.Wait(() =>
            {
                Bitmap frame, shown = w.DrawPanel(out frame);
                Func<int, int, Color> at = (x, y) => shown.GetPixel(MainWindow.At(video, zoom, x, y).X, MainWindow.At(video, zoom, x, y).Y);
                same = line = 0;
                for (int i = 0; i < 20; i++)
                {
                    if (Near(at(70 + i, 62), frame.GetPixel(70 + i, 62), 40))
                        same++;
                    if (!Near(at(55, 33 + i), frame.GetPixel(55, 33 + i), 60))
                        line++;
                }
                w.Pump(100);
                return same > 17 && line > 15;
            }, 10000);
            Assert.True(same > 17, same + " of 20 image pixels are the frame's");
            Assert.True(line > 15, line + " of 20 pixels of the frame line differ from the video");
            // The cursor's pixel is taken in the zoomed part.
            w.MoveMouseTo(new Point(10, 10));
            Assert.Equal(new Point(45, 35), w.Get<Point>("LastMousePosition"));
            w.MoveMouseTo(new Point(158, 118));
            Assert.Equal(new Point(119, 89), w.Get<Point>("LastMousePosition"));
        }
        finally
        {
            w.ClickDock("buttonZoomOutMax");
        }
        Assert.Equal(new Rectangle(0, 0, 160, 120), fg.GetVideoZoom(0, false));
    }

    [Fact]
    public void WheelOverTheCornerOfAnAreaScalesTheArea()
    {
        MeasuringObject area = w.Conf.Measuring.Objects[1];
        try
        {
            // Area 2 is centred on (120, 85), 30 wide: the wheel turns over its top left corner.
            w.MoveMouseTo(new Point(100, 60));
            w.MoveMouseTo(new Point(105, 70));
            w.Mouse("OnMouseWheel", new Point(105, 70), MouseButtons.None, 120);
            Assert.True(area.MRect.Width > 30, "width " + area.MRect.Width);
            int grown = area.MRect.Width;
            // The first turn the other way ends the growing, the second shrinks.
            for (int i = 0; i < 2; i++)
                w.Mouse("OnMouseWheel", new Point(105, 70), MouseButtons.None, -120);
            Assert.True(area.MRect.Width < grown, "width " + area.MRect.Width);
        }
        finally
        {
            w.Conf.Measuring.Objects[1].MRect = new ConfigFile.Rect(120, 85, 30, 30);
            w.Call("ConfigChanged", w.Main, true, true);
        }
    }
}
