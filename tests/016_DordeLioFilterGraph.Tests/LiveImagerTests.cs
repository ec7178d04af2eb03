using System;
using System.Drawing;
using System.Threading;
using DordeLio.FilterGraph;
using Xunit;

namespace DordeLio.FilterGraph.Tests
{
    /// <summary>The jobs of the filter graph on the simulated imager (stubs/Imager), live.</summary>
    public unsafe class LiveImagerTests
    {
        [Fact]
        public void EnumeratesAndOpensTheImager()
        {
            using (TDordeLioFilterGraph fg = new TDordeLioFilterGraph())
            {
                // The simulated imager is the only device found.
                Assert.Single(fg.EnumVideoDevices(false));
                Assert.True(fg.ChooseLocalDevices(true));
                Assert.Equal(13090017UL, fg.GetSerialnumber());
                Assert.Equal(2, fg.GetVideoFormatCount());
                // Format indices are zero-based, so 1 is the second of two formats, 382 pixels
                // wide.
                Assert.Equal(382, fg.GetVideoFormat(1).W);
            }
        }

        [Fact]
        public void LiveViewDeliversFramesOfTheFormatSizeAndPaintsThem()
        {
            FrameCfg cfg = null;
            int frames = 0;
            using (System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel { Size = new Size(382, 288) })
            using (TDordeLioFilterGraph fg = new TDordeLioFilterGraph(panel))
            {
                // Colors mode makes OnIPCFrameInit and OnIPCFrame fire for the colour frames.
                fg.IPCFramemode = IPCFrameMode.Colors;
                fg.OnIPCFrameInit += (dev, index, c) => cfg = c;
                fg.OnIPCFrame += (dev, index, buffer) => frames++;
                fg.EnumVideoDevices(false);
                fg.ChooseLocalDevices(true);
                fg.SetVideoFormat(1);
                fg.BuildPreviewGraph(false);
                Assert.True(fg.StartPreview());
                // Frames are awaited before the frame rate is read, so it is measured on a running
                // stream.
                Live.WaitFor(() => frames >= 5);
                Assert.Equal(fg.GetVideoFormat(1).FR, fg.GetCurrentFramerate(0).FramerateDevice, 1);
                Assert.True(fg.StopPreview());
                // After StopPreview no frame may arrive, checked over 100 ms.
                int stopped = frames;
                Thread.Sleep(100);
                Assert.Equal(stopped, frames);
                Assert.Equal(382, cfg.Width);
                Bitmap image = fg.GrabberColor[0].SingleBuffer;
                Assert.Equal(new Size(382, 288), image.Size);
                using (Bitmap shown = new Bitmap(382, 288))
                {
                    panel.DrawToBitmap(shown, new Rectangle(0, 0, 382, 288));
                    // The OR forces full alpha on the buffer's pixel, so only colour is compared
                    // with the opaque panel copy.
                    Assert.Equal(image.GetPixel(100, 100).ToArgb() | unchecked((int)0xFF000000), shown.GetPixel(100, 100).ToArgb());
                }
            }
        }
    }
}
