/*
 * An overlay canvas for video index 2 that draws an IR rectangle with a label over the video
 * through the filter graph's transfer device contexts. The constructor registers the transparent
 * color, reads the rendering resolution and sizes the canvas. NormRectIR turns a normalized
 * rectangle into pixels and refreshes the drawing flag, and Paint redraws the overlay and copies
 * it out when drawing is on. The graphics object, brushes, fonts and drawing helpers come from the
 * base class.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using DordeLio.ConfigConf;
using DordeLio.FilterGraph;

namespace DordeLio
{
    internal class VideoCanvasVis : VideoCanvas
    {

        private ValueType videoRectIR;
        private Rectangle RectIR;
        
        public VideoCanvasVis(
            Config conf,
            TDordeLioFilterGraph imagerFG)
            : base(conf, imagerFG, 2)
        {
             try
            {
                // VideoIndex is set before the filter-graph calls below, which take it or the
                // literal 2 as the stream index.
                VideoIndex = 2;
                ImagerFG.SetTransparentColor(2, this.TransparentColor);
             System.Drawing.Size resolutionForRenderingVis = ImagerFG.get_ResolutionForRenderingVis(this.VideoIndex);
             this.ResizeCanvas(resolutionForRenderingVis);
            }
            catch{base.Dispose(true);throw;}
        }
        // setter for resolution and resizing of the canvas items
      public unsafe int ResizeCanvas(Size resolutionVis)
        {
            // Tries the full setup at most twice. A non-negative result from ResizeItems is
            // returned at once, and after two negative results the last one is returned.
            int num = 0;
            int num2;
            do
            {
                PointF tf = new PointF(1f, 1f);
                this.PP = tf;
                this.Width = resolutionVis.Width;
                this.Height = resolutionVis.Height;
                // The device contexts and the bitmap are fetched or created again on each attempt,
                // so they match the current Width and Height.
                this.hTransferDC0 = this.ImagerFG.GetHDC0(this.VideoIndex);
                this.hTransferDC1 = this.ImagerFG.GetHDC1(this.VideoIndex);
                this.hdc = Module1.CreateCompatibleDC(this.hTransferDC0);
                this.hbmp = Module1.CreateCompatibleBitmap(this.hTransferDC0, this.Width, this.Height);
                this.BitsPixel = Module1.GetDeviceCaps(this.hdc, 12);
                this.SetColors();
                num2 = this.ResizeItems();
                if (num2 >= 0)
                {
                    return num2;
                }
                num++;
            }
            while (num < 2);
            return num2;
        }

        // for setting overlayIRrect     
        public void CheckDrawing()
        {
            // Copies the display setting into the local flag and into the filter graph, so Paint
            // and the graph agree on whether the overlay is drawn.
            bool drawing = this.displayOverVideo.ShowIRrect;
            this.drawing = drawing;
            this.ImagerFG.SetDrawing(this.VideoIndex, drawing);
        }


        // draws the overlay and copies it to the transfer DC.
        public void Paint()
        {
            Graphics g = this.G;
            if ((g != null) && this.drawing)
            {
                // SourceCopy makes the first fill replace every pixel, which erases the previous
                // overlay instead of blending with it. The second fill then blends normally.
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                this.G.FillRectangle(this.TransparentBrush0, 0, 0, this.Width, this.Height);
                this.G.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                this.G.FillRectangle(this.TransparentBrush1, 0, 0, this.Width, this.Height);
                if (this.displayOverVideo.ShowIRrect)
                {
                    int x = this.RectIR.Left;
                    int y = this.RectIR.Top;
                    int right = this.RectIR.Right;
                    int bottom = this.RectIR.Bottom;
                    this.DrawContrastedRectangle(this.G, x, y, right, bottom, (ushort)0, (ushort)4);
                    Font tempFont = this.TempFont;
                    string s = "IR-Rect";
                    // The label sits 20 pixels above the rectangle. With Top 15 it starts at y =
                    // -5 and lies partly outside the canvas.
                    int top = this.RectIR.Top - 20;
                    int left = this.RectIR.Left;
                    this.DrawContrastedTextOut(this.G, left, top, 1, s, tempFont, (ushort)0, (ushort)4, StringFormatDefault);
                }
                this.CopyDC();
            }
        }
        protected override void ResizeOverlays() // resolution change
        {
            SizeF sizeF = new SizeF((float)this.Width, (float)this.Height);
            this.ResizeOverlays(sizeF, sizeF);
        }
        protected override int GetIRIndex()
        {
            return 0;
        }
        new public RectangleF NormRectIR{
            set{
                // The value holds fractions of the canvas size, and each product is truncated
                // toward zero. With a 640 by 480 canvas, (0.25, 0.5, 0.5, 0.25) becomes x 160, y
                // 240, width 320, height 120.
                Rectangle rect = new Rectangle((int)((double)value.Left * (double)(float)Width),
                                               (int)((double)value.Top * (double)(float)Height),
                                               (int)((double)value.Width * (double)(float)Width),
                                               (int)((double)value.Height * (double)(float)Height));
                RectIR = rect;
                CheckDrawing();
            }
        }
        new public ValueType VideoRectIR
        {
            get { return videoRectIR; }
            set { videoRectIR = value; }
        }
        
    }// class VideoCanvasVis
} //namespace DordeLio
