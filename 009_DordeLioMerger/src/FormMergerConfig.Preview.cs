namespace DordeLio.Merger
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using static global::TransformPoints;

    public partial class FormMergerConfig
    {
        /// <summary>
        /// Asks for a repaint of the preview; may be called from the build worker.
        /// </summary>
        public void PaintFrame()
        {
            // BeginInvoke throws before the window handle exists, so requests that early are
            // dropped. Invalidate then runs on the UI thread.
            if (this.IsHandleCreated)
            {
                base.BeginInvoke(new OnVoidEventHandler(this.pictureBox.Invalidate));
            }
        }

        /// <summary>
        /// Draws the latest merged frame scaled to grey by the auto-range mode (Manual takes the
        /// scale trackbar), then each imager's outline with its pending shift, rotation and zoom
        /// box; the selected one gets its grips. The outlines are rebuilt from the imagers'
        /// locations and sizes whenever they were dropped.
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            MergerData data = this.Data;
            MergedImager[] imagers = data.Imagers;
            // Nothing is drawn, and IsPainting stays untouched, until imagers and a device exist.
            if ((imagers == null) || (data.Device == null))
            {
                return;
            }
            // Cleared in finally, so an exception while drawing cannot leave it set.
            this.IsPainting = true;
            try
            {
                if (this.resizePictureBox)
                {
                    this.pictureBox.ClientSize = this.bmp.Size;
                    this.resizePictureBox = false;
                }
                MergedDevice device = data.Device;
                // The bitmap is refilled only when a frame was written and its pixel count equals
                // the device image. The newest frame sits at (FrWriteP - 1) % 10; FrWriteP 23
                // reads slot 2.
                if (device.Conf.Preview && (data.FrWriteP > 0) && (this.rgbValues != null) && (this.bmp.Width * this.bmp.Height == device.ImageSize))
                {
                    this.FillBitmap(data.FrQueueOut[(data.FrWriteP - 1) % 10]);
                    this.NewFrame();
                }
                e.Graphics.DrawImage(this.bmp, 0, 0);

                // Recomputed on every paint from the current connection states.
                this.anyImagerDisconnected = false;
                for (int i = 0; i < imagers.Length; i++)
                {
                    this.anyImagerDisconnected |= !imagers[i].IsConnected;
                    ref RectTransformation t = ref this.imagerTransformation[i];
                    // A null frame marks dropped outlines. Setting refreshDrawing also rebuilds
                    // every later imager in this pass.
                    if (t.imagerFrame == null)
                    {
                        t.imagerFrame = new Point[5];
                        t.ZoomBoxModifier = new Rectangle[4];
                        t.origin = imagers[i].Data.Location;
                        t.size = imagers[i].Data.Size;
                        t.shift = Point.Empty;
                        t.refreshShape();
                        t.SetZoomBox(Rectangle.Empty, 1);
                        this.refreshDrawing = true;
                    }
                    if (this.refreshDrawing)
                    {
                        t.refreshShape();
                        // The pending shift is applied with inverted sign before recentring and
                        // rotating.
                        TransformPoints.translate(t.imagerFrame, new Point(-t.shift.X, -t.shift.Y));
                        t.recenterXY();
                        if (t.orientation != 0.0)
                        {
                            TransformPoints.rotateLimitInitPos(t.imagerFrame, t.cXYstatic, t.orientation);
                        }
                        // zoomMode 1 resets the zoom box on every rebuild.
                        if (t.zoomMode == 1)
                        {
                            t.SetZoomBox(Rectangle.Empty, 1);
                        }
                        t.SetZoomBoxModifier();
                    }
                    // Hidden outlines are still rebuilt, so they are current when shown again.
                    if (!this.showDrawings)
                    {
                        continue;
                    }
                    bool selected = i == this.SelectedDevice;
                    using (Pen pen = new Pen(selected ? Color.Yellow : Color.Gray))
                    {
                        e.Graphics.DrawPolygon(pen, t.imagerFrame);
                        if (selected)
                        {
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                            e.Graphics.DrawRectangle(pen, t.ZoomBox);
                            e.Graphics.DrawRectangles(pen, t.ZoomBoxModifier);
                            // Grip circle of radius 5 around cXYstatic.
                            e.Graphics.DrawEllipse(pen, t.cXYstatic.X - 5, t.cXYstatic.Y - 5, 10, 10);
                        }
                    }
                }
                // Cleared only after every imager has been rebuilt.
                this.refreshDrawing = false;
                if ((this.LSSlitCenterline != null) && (this.LSSlitCenterline.Length > 1))
                {
                    e.Graphics.DrawLines(Pens.Red, this.LSSlitCenterline);
                }
            }
            finally
            {
                this.IsPainting = false;
            }
        }

        /// <summary>
        /// Scales the frame's energies into the 24-bit preview bitmap. Invalid pixels stay black;
        /// with ShowOffsetPixels the pixels several imagers cover are tinted red.
        /// </summary>
        protected unsafe void FillBitmap(FrameObject frame)
        {
            int width = this.bmp.Width;
            int height = this.bmp.Height;
            short* values = frame.values;
            // Pixels beyond the shorter of bitmap and frame are treated as invalid and drawn
            // black.
            int size = Math.Min(width * height, frame.valueslength);
            MergerDstDev conf = this.Data.Device.Conf;
            int lo, hi;
            if (conf.AutoRangeMode == AutoRangeMode._Manual)
            {
                lo = (int)this.trackbarScale.Value1;
                hi = (int)this.trackbarScale.Value2;
            }
            else
            {
                long sum = 0, sum2 = 0;
                int n = 0;
                // Start inverted. If no pixel is valid they stay so, the trackbar is left alone
                // and range falls back to 1.
                lo = short.MaxValue;
                hi = short.MinValue;
                for (int p = 0; p < size; p++)
                {
                    int v = values[p];
                    // -32768 marks an invalid pixel and is left out of the statistics.
                    if (v == -32768)
                    {
                        continue;
                    }
                    lo = Math.Min(lo, v);
                    hi = Math.Max(hi, v);
                    sum += v;
                    // long sums are needed: one squared value can reach 32768² ≈ 1.07e9, so an int
                    // would overflow after a few pixels.
                    sum2 += (long)v * v;
                    n++;
                }
                if ((conf.AutoRangeMode == AutoRangeMode._3Sigma) && (n > 0))
                {
                    double mean = (double)sum / n;
                    // Variance as mean of squares minus squared mean. It is clamped at 0 because
                    // rounding can push it slightly negative.
                    double sigma = Math.Sqrt(Math.Max(0.0, ((double)sum2 / n) - (mean * mean)));
                    // Mean 1000 and sigma 50 give 850..1150. The window never widens past the
                    // observed minimum and maximum.
                    lo = Math.Max(lo, (int)(mean - 3.0 * sigma));
                    hi = Math.Min(hi, (int)(mean + 3.0 * sigma));
                }
                if (n > 0)
                {
                    // Only the trackbar values are clamped to its limits; RangeMin and RangeMax
                    // get the unclamped lo and hi.
                    this.trackbarScale.Value1 = Math.Max(this.trackbarScale.Minimum1, Math.Min(this.trackbarScale.Maximum1, lo));
                    this.trackbarScale.Value2 = Math.Max(this.trackbarScale.Minimum2, Math.Min(this.trackbarScale.Maximum2, hi));
                }
            }
            conf.RangeMin = (short)lo;
            conf.RangeMax = (short)hi;
            // Guards the division below when hi <= lo.
            int range = (hi > lo) ? (hi - lo) : 1;
            this.bmpData = this.bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            try
            {
                int stride = this.bmpData.Stride;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        int p = y * width + x;
                        // Three bytes per pixel and stride bytes per row. Format24bppRgb stores
                        // blue, green, red, so i + 2 is red.
                        int i = y * stride + x * 3;
                        int v = (p < size) ? values[p] : -32768;
                        // With lo 1000, hi 2000 and v 1500 the grey is 500 * 255 / 1000 = 127.
                        byte g = (byte)((v == -32768) ? 0 : Math.Max(0, Math.Min(255, ((v - lo) * 255) / range)));
                        this.rgbValues[i] = g;
                        this.rgbValues[i + 1] = g;
                        this.rgbValues[i + 2] = g;
                        // This counts over all imagers for every pixel, so the cost grows with
                        // width * height * imager count.
                        if (this.ShowOffsetPixels && (this.CoveringImagers(x, y) > 1))
                        {
                            this.rgbValues[i + 2] = 255;
                        }
                    }
                }
                // Copies no more than rgbValues holds.
                Marshal.Copy(this.rgbValues, 0, this.bmpData.Scan0, Math.Min(this.rgbValues.Length, stride * height));
            }
            finally
            {
                // Unlocked in finally, so a failure cannot leave the bitmap locked.
                this.bmp.UnlockBits(this.bmpData);
                this.bmpData = null;
            }
        }

        /// <summary>
        /// Counts imagers whose placed rectangle contains the point; 0 outside all of them.
        /// </summary>
        protected int CoveringImagers(int x, int y)
        {
            int n = 0;
            foreach (MergedImager imager in this.Data.Imagers)
            {
                if (new Rectangle(imager.Data.Location, imager.Data.Size).Contains(x, y))
                {
                    n++;
                }
            }
            return n;
        }

        /// <summary>
        /// Commits a drag or keyboard change of the selected imager: a shift moves its location in
        /// the live data and the configuration, a rotation or zoom stays with its outline. The
        /// merger then re-initialises through OnConfigChanged.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            int index = this.SelectedDevice;
            // Keyboard transforms are committed here as well as drags.
            bool pending = this.MousePressed || this.transformedByKeyb;
            this.MousePressed = false;
            // MousePressed is already cleared when this returns early.
            if (!pending || (index < 0) || (this.Data.Imagers == null) || (index >= this.Data.Imagers.Length))
            {
                return;
            }
            ref RectTransformation t = ref this.imagerTransformation[index];
            TransformMode mode = this.transformMode;
            if ((mode == TransformMode.tmShift) && (t.shift != Point.Empty))
            {
                Point loc = this.Data.Imagers[index].Data.Location;
                // Clamped to non-negative: location (10,5) with shift (-20,3) becomes (0,8).
                loc = new Point(Math.Max(0, loc.X + t.shift.X), Math.Max(0, loc.Y + t.shift.Y));
                this.Data.Imagers[index].Data.Location = loc;
                // Live data and configuration get the same location so they stay equal.
                this.Data.Device.Conf.Imagers[index].Location = loc;
                // Origin takes the new location and shift is cleared, so the next paint does not
                // apply the shift twice.
                t.origin = loc;
                t.shift = Point.Empty;
            }
            this.transformMode = TransformMode.tmNo;
            this.transformedByKeyb = false;
            this.Cursor = Cursors.Arrow;
            // Uses the mode captured before transformMode was reset above.
            if (mode != TransformMode.tmNo)
            {
                this.Merger_OnConfigChanged(index);
                this.FillList();
            }
        }
    }
}
