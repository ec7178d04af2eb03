/*
 * Draws the diagram in the picture box and turns toolbar and scroll bar input into new X and Y
 * windows. pictureBox_Paint only reads layout fields that DiagramResize computed earlier (Origin,
 * EndP, gx, gy, yDist, label strings) and hands each curve to SmartLine. The X zoom and scroll
 * handlers move the window through SetRange in sample indices and put the X axis in Manual mode.
 * The Y handlers write yMin and yMax directly, call DiagramResize, move the scroll bar thumb to
 * match and raise OnYMin and OnYMax. The secondary-axis handlers repeat this on the y2 fields and
 * pass false as the axis flag.
 */
namespace Diagram
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    partial class DiagramControl
    {

        /// <summary>
        /// Paints one frame from the layout fields as they stand; nothing here rescales, so a
        /// changed window shows correctly only after DiagramResize has run. An exception inside the
        /// frame is caught, and the frame stays as far as it got.
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Either lock suppresses painting. The constructor holds both while the child controls
            // are created, and paintLock is held for the whole frame so that a nested paint
            // request returns at once.
            if (this.paintLock || this.paintLock2)
                return;
            this.paintLock = true;
            try
            {
                Graphics graphics = e.Graphics;
                // One brush serves three uses: the white background fill, then black for the axis
                // text, then each graph's pen colour for the legend and readout lines.
                SolidBrush solidBrush1 = new SolidBrush(Color.White);
                graphics.FillRectangle((Brush)solidBrush1, this.ClientRectangle);
                SolidBrush solidBrush2 = solidBrush1;
                Color black1 = Color.Black;
                Color color1 = black1;
                solidBrush2.Color = color1;
                this.pen.Width = 1f;
                Color black2 = Color.Black;
                Color color2 = black2;
                this.pen.Color = color2;
                // Screen Y grows downward, so Origin is the bottom-left corner of the plot and
                // EndP the top-right; these lines are the X axis, the left Y axis and the right
                // border.
                Point pt2_1 = new Point(this.EndP.X, this.Origin.Y);
                graphics.DrawLine(this.pen, this.Origin, pt2_1);
                Point pt2_2 = new Point(this.Origin.X, this.EndP.Y);
                graphics.DrawLine(this.pen, this.Origin, pt2_2);
                Point pt2_3 = new Point(this.EndP.X, this.EndP.Y);
                Point pt2_4 = new Point(this.EndP.X, this.Origin.Y);
                graphics.DrawLine(this.pen, pt2_4, pt2_3);
                // The limits go at the ends of the axes: the top value at the top-left corner, the
                // bottom value just above the X axis, and the first X value centred under the
                // origin (>> 1 halves the label width).
                graphics.DrawString(this.sy_max, this.Font, solidBrush1, 2f, 2f);
                Size size = TextRenderer.MeasureText(this.sy_min, this.Font);
                graphics.DrawString(this.sy_min, this.Font, solidBrush1, 2f, (float)(this.Origin.Y - size.Height));
                size = TextRenderer.MeasureText(this.sx_min, this.Font);
                graphics.DrawString(this.sx_min, this.Font, solidBrush1, (float)(this.Origin.X - (size.Width >> 1)), (float)(this.Origin.Y + 2.0));
                // The secondary-axis limit labels sit to the right of the plot and appear only
                // when two Y axes are in use.
                if (!this.useOneYAxis)
                    graphics.DrawString(this.sy2_max, this.Font, solidBrush1, (float)this.EndP.X + 5f, (float)this.EndP.Y);
                if (!this.useOneYAxis)
                {
                    size = TextRenderer.MeasureText(this.sy2_min, this.Font);
                    graphics.DrawString(this.sy2_min, this.Font, solidBrush1, (float)this.EndP.X + 5f, (float)(this.Origin.Y - size.Height));
                }
                // Primary Y ticks step up from the origin by yDist value units at gy pixels per
                // unit. Example: Origin.Y 300, yDist 5 and gy 10 put tick 2 at pixel row 200,
                // labelled 5·2 + YYMin.
                for (long index = 1; index <= this.yMaxLineCount; ++index)
                {
                    double num1 = (double)index;
                    double num2 = this.YYMin;
                    long num3 = (long)this.Origin.Y - (long)((this.yDist * num1 + num2 - num2) * this.gy);
                    Size sizeY1_1 = TextRenderer.MeasureText(this.sy_max, this.Font);
                    Size sizeY1_2 = TextRenderer.MeasureText(this.sy_min, this.Font);
                    // Stops once a tick label's top would come within one label height of the top
                    // edge, where the maximum label is drawn.
                    if (num3 - (sizeY1_1.Height >> 1) < sizeY1_2.Height + 2)
                        break;
                    int y1_1 = (int)num3;
                    graphics.DrawLine(this.pen, this.Origin.X - 3, y1_1, this.Origin.X, y1_1);
                    // The pen is shared by every drawing step and by SmartLine, so the dotted grid
                    // colour is set only for this line and solid black is restored before the next
                    // tick.
                    this.pen.Color = this.gridColor;
                    this.pen.DashStyle = DashStyle.Dot;
                    graphics.DrawLine(this.pen, this.Origin.X, y1_1, this.EndP.X, y1_1);
                    Color black3 = Color.Black;
                    Color color3 = black3;
                    this.pen.Color = color3;
                    this.pen.DashStyle = DashStyle.Solid;
                    string s1 = string.Format(this.YFormat, this.yDist * num1 + this.YYMin);
                    Size sizeY1_3 = TextRenderer.MeasureText(s1, this.Font);
                    graphics.DrawString(s1, this.Font, solidBrush1, 2f, (float)(num3 - (sizeY1_3.Height >> 1)));
                }
                // Secondary ticks draw only a short mark on the right border and a label to its
                // right, with no grid line, stepping by y2Dist at gy2 pixels per unit.
                for (long index = 1; !this.useOneYAxis && index <= this.y2MaxLineCount; ++index)
                {
                    double num1 = (double)index;
                    double num2 = this.YY2Min;
                    long num3 = (long)this.Origin.Y - (long)((this.y2Dist * num1 + num2 - num2) * this.gy2);
                    Size sizeY2_1 = TextRenderer.MeasureText(this.sy2_max, this.Font);
                    Size sizeY2_2 = TextRenderer.MeasureText(this.sy2_min, this.Font);
                    if (num3 - (sizeY2_1.Height >> 1) < sizeY2_2.Height + 2)
                        break;
                    int y2 = (int)num3;
                    graphics.DrawLine(this.pen, this.EndP.X, y2, this.EndP.X + 3, y2);
                    Color black3 = Color.Black;
                    Color color3 = black3;
                    this.pen.Color = color3;
                    this.pen.DashStyle = DashStyle.Solid;
                    string s1 = string.Format(this.YFormat, this.y2Dist * num1 + this.YY2Min);
                    Size sizeY2_3 = TextRenderer.MeasureText(s1, this.Font);
                    graphics.DrawString(s1, this.Font, solidBrush1, (float)this.EndP.X + 5f, (float)(num3 - (sizeY2_3.Height >> 1)));
                }
                // sizeOri holds the right edge, in pixels, of the previous X label, so that the
                // last label can keep clear of it.
                long sizeOri = 0;
                for (long split = 1L; split <= this.xMaxLineCount; ++split)
                {
                    double num = (double)split;
                    // xDist is in seconds: dividing by xResolution gives samples, and gx turns
                    // samples into pixels. Example: xDist 20, xResolution 0.1 and gx 0.5 place
                    // tick 1 at Origin.X + 100.
                    long num1 = (long)this.Origin.X + (long)((double)((this.xDist * num) * this.gx / this.xResolution));
                    int x = (int)num1;
                    graphics.DrawLine(this.pen, x, this.Origin.Y - 3, x, this.Origin.Y);
                    this.pen.Color = this.gridColor;
                    this.pen.DashStyle = DashStyle.Dot;
                    graphics.DrawLine(this.pen, x, this.Origin.Y, x, this.EndP.Y);
                    Color black = Color.Black;
                    Color color = black;
                    this.pen.Color = color;
                    this.pen.DashStyle = DashStyle.Solid;
                    // The label shows absolute time: the buffer offset plus the window start, in
                    // samples, times xResolution, plus split tick steps.
                    string s1 = string.Format(this.XFormat, (double)(((Diagram.DiagramControl.Data)this.DataRef).xOffs + this.xMin) * this.xResolution + this.xDist * num);
                    Size size1 = TextRenderer.MeasureText(s1, this.Font);
                    long num2 = (long)size1.Width;
                    // Labels are centred on their tick. Only the last one is moved a whole width
                    // to the left so that it ends at its tick, unless that would bring it within 5
                    // pixels of the previous label's right edge.
                    if (split < this.xMaxLineCount || num1 - num2 - 5L < sizeOri)
                        num2 >>= 1;
                    graphics.DrawString(s1, this.Font, solidBrush1, (float)(num1 - num2), (float)(this.Origin.Y + 2));
                    sizeOri = num2 + num1;
                }
                // When the primary range spans zero, a solid line marks the value 0. YYMin is then
                // negative, so the line lies |YYMin|·gy pixels above the origin; YYMin −10 with gy
                // 5 gives 50 pixels.
                if ((double)this.YYMin < 0.0 && (double)this.YYMax > 0.0)
                {
                    long num = (long)this.Origin.Y + (long)(this.gy * this.YYMin);
                    int y = (int)num;
                    graphics.DrawLine(this.pen, this.EndP.X, y, this.Origin.X, y);
                }
                // Draws the same zero line for the secondary scale, using gy2 and YY2Min.
                if (!this.useOneYAxis && (double)this.YY2Min < 0.0 && (double)this.YY2Max > 0.0)
                {
                    long num = (long)this.Origin.Y + (long)(this.gy2 * this.YY2Min);
                    int y = (int)num;
                    graphics.DrawLine(this.pen, this.EndP.X, y, this.Origin.X, y);
                }
                // rm reads the control's own strings unless the owner sets its own. While out of
                // memory, curves, legend and readout are all skipped.
                if (this.OutOfMemory)
                {
                    graphics.DrawString(this.rm.GetString("Str_OutOfMemory"), this.NamesFont, (Brush)solidBrush1, (float)this.Origin.X * 1.5f, (float)this.EndP.Y);
                }
                else
                {
                    // Curves are drawn in paintOrder, so a graph listed later is painted over the
                    // earlier ones. A curve needs a non-empty X window and a positive value span
                    // on its own axis.
                    for (long split = 0; split < (long)this.graphCount; ++split)
                    {
                        int paintOrder = this.paintOrder[(int)split];
                        DiagramControl.GraphProperties graphProperty = this.graphProperties[paintOrder];
                        if (graphProperty.ShowGraph && this.xDiff > 0L)
                        {
                            bool flag;
                            if ((flag = graphProperty.PrimaryYAxis) && this.YYDiff > 0.0)
                                this.SmartLine(graphics, (long)paintOrder, true);
                            else if (!flag && this.YY2Diff > 0.0)
                                this.SmartLine(graphics, (long)paintOrder, false);
                        }
                    }
                    // size2 is measured for the secondary unit text so that label can be
                    // right-aligned against the plot's right edge. The time axis unit is written
                    // as [s].
                    Size size2 = TextRenderer.MeasureText("["+secondaryAxisUnit+"]", this.NamesFont);
                    graphics.DrawString("[s]", this.NamesFont, (Brush)solidBrush1, (float)this.EndP.X - 35f, (float)this.Origin.Y - 30f);
                    graphics.DrawString("[" + this.primaryAxisUnit + "]", this.NamesFont, (Brush)solidBrush1, (float)this.Origin.X + 5f, (float)this.EndP.Y + 5f);
                    if (!this.useOneYAxis)
                        graphics.DrawString("[" + secondaryAxisUnit + "]", this.NamesFont, (Brush)solidBrush1, (float)this.EndP.X - (float)size2.Width, (float)this.EndP.Y + 5f);
                    // Legend names stack downward from the top, starting at 1.5 times the left
                    // margin. sizeOri now tracks the widest name in the current column.
                    DiagramControl.GraphProperties[] graphProperties = this.graphProperties;
                    long num = (long)((double)this.Origin.X * 1.5);
                    long val1_1 = (long)this.EndP.Y;
                    long val1_2 = (long)this.EndP.Y;
                    sizeOri = 0L;
                    Size size4 = TextRenderer.MeasureText(graphProperties[0].LocalName, this.NamesFont);
                    for (long index = 0; index < (long)this.graphCount; ++index)
                    {
                        int num2 = (int)index;
                        DiagramControl.GraphProperties graphProperty = graphProperties[num2];
                        if (graphProperty.ShowGraph && graphProperty.ShowName)
                        {
                            solidBrush1.Color = graphProperty.PenColor;
                            Size size1 = TextRenderer.MeasureText(graphProperties[num2].LocalName, this.NamesFont);
                            long num3 = size1.Width <= sizeOri ? sizeOri : (long)size1.Width;
                            sizeOri = num3;
                            if (graphProperties[num2].PrimaryYAxis)
                            {
                                graphics.DrawString(graphProperties[num2].LocalName, this.NamesFont, (Brush)solidBrush1, (float)num, (float)val1_1);
                                val1_1 += (long)(size1.Height + 2);
                                // When a column passes the X axis, it restarts at the top, one
                                // column further right by the widest name plus 5 pixels.
                                if (val1_1 > (long)this.Origin.Y)
                                {
                                    val1_1 = (long)this.EndP.Y;
                                    num += num3 + 5L;
                                    sizeOri = 0L;
                                }
                            }
                            else
                            {
                                // Secondary-axis names are right-aligned against EndP.X in their
                                // own stack. A wrap there also moves num, which is the x position
                                // of the primary column.
                                graphics.DrawString(graphProperties[num2].LocalName, this.NamesFont, (Brush)solidBrush1, (float)this.EndP.X - (float)size1.Width, (float)val1_2);
                                val1_2 += (long)(size1.Height + 2);
                                if (val1_2 > (long)this.Origin2.Y)
                                {
                                    val1_2 = (long)this.EndP2.Y;
                                    num += num3 + 5L;
                                    sizeOri = 0L;
                                }
                            }
                        }
                    }
                    // The readout for the position stored in pInfo is a red dashed vertical line
                    // plus a box. The box shows the time and each shown graph's value at that
                    // sample, read from DataRef, the buffer on display.
                    if (this.paintInfo)
                    {
                        // Converts the pixel column back to a sample index. Example: pInfo.X 160,
                        // Origin.X 40 and gx 4 give xMin + 30.
                        long num1 = (long)(double)((double)(this.pInfo.X - this.Origin.X) / this.gx) + this.xMin;
                        Color red = Color.Red;
                        Color color = red;
                        this.pen.Color = color;
                        this.pen.DashStyle = DashStyle.Dash;
                        graphics.DrawLine(this.pen, this.pInfo.X, this.EndP.Y, this.pInfo.X, this.Origin.Y);
                        // The box is composed on a 1000×1000 bitmap. angle is the running height
                        // and width is the widest text so far, and only that part is copied onto
                        // the screen.
                        Bitmap image = new Bitmap(1000, 1000);
                        Graphics graphics1 = Graphics.FromImage((Image)image);
                        graphics1.FillRectangle(Brushes.LightGoldenrodYellow, 0, 0, 1000, 1000);
                        this.pen.DashStyle = DashStyle.Solid;
                        Color black = Color.Black;
                        Color color5 = black;
                        this.pen.Color = color5;
                        int angle = 0;
                        int width = 0;
                        Size size1 = TextRenderer.MeasureText((XResolution * num1).ToString(), this.NamesFont);
                        angle = size1.Height+2;
                        width = 0 > size1.Width ? 0 : size1.Width;
                        graphics1.DrawString((XResolution * num1).ToString(), this.NamesFont, (Brush)solidBrush1, 0f, 0f);
                        // The second line is startDate plus the sample time cut to whole seconds;
                        // 12.7 s adds 12 s.
                        DateTime time = startDate+ new TimeSpan(0, 0, (int)(XResolution * num1));
                        Size size3 = TextRenderer.MeasureText(time.ToLongTimeString(), this.NamesFont);
                        graphics1.DrawString(time.ToLongTimeString(), this.NamesFont, (Brush)solidBrush1, 0f, (float)angle);
                        angle = size3.Height + angle + 2;
                        width = width > size3.Width ? width : size3.Width;
                        // Adds one line per shown graph, with its local name and its value to one
                        // decimal, in the graph's pen colour.
                        for (long index = 0; index < (long)this.graphCount; ++index)
                        {
                            int num2 = (int)index;
                            DiagramControl.GraphProperties graphProperty = this.GraphProps[num2];
                            if (graphProperty.ShowGraph)
                            {
                                float num4 = (float)((DiagramControl.Data)this.DataRef).tracks[num2].data[(int)num1].value;
                                string s1 = graphProperty.LocalName + " " + num4.ToString("0.0");
                                solidBrush1.Color = graphProperty.PenColor;
                                graphics1.DrawString(s1, this.NamesFont, (Brush)solidBrush1, 0f, (float)angle);
                                Size size5 = TextRenderer.MeasureText(s1, this.NamesFont);
                                angle = size5.Height + angle + 2;
                                width = width > size5.Width ? width : size5.Width;
                            }
                        }
                        Color red1 = Color.Red;
                        Color color6 = red1;
                        this.pen.Color = color6;
                        graphics1.DrawRectangle(this.pen, 0, 0, width, angle);
                        // The box is placed at the click but pulled left and up so that it ends
                        // inside the plot. Example: pInfo (350, 250), EndP.X 400 and width 120
                        // give x = min(350, 280) = 280.
                        Rectangle destRect = new Rectangle(Math.Min(this.pInfo.X, this.EndP.X - width), Math.Min(this.pInfo.Y, this.Origin.Y - angle), width, angle);
                        graphics.DrawImageUnscaledAndClipped((Image)image, destRect);
                        graphics1.Dispose();
                        image.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // The lock is released after the catch, so a failed frame does not block later paints.
            this.paintLock = false;
        }


        /// <summary>
        /// Resizing recomputes the layout. DiagramResize ends by invalidating the picture box,
        /// which brings the repaint.
        /// </summary>
        private void pictureBox_Resize(object sender, EventArgs e) => this.DiagramResize();

        /// <summary>
        /// The G and L buttons set the primary Y mode; the YScaleMode setter updates their Checked
        /// marks and the layout.
        /// </summary>
        private void toolStripButtonGlobal_Click(object sender, EventArgs e) => this.YScaleMode = ScaleMode.Global;

        private void toolStripButtonLocal_Click(object sender, EventArgs e) => this.YScaleMode = ScaleMode.Local;

        /// <summary>
        /// Toggles only between Manual and Local; in Global mode the button does nothing.
        /// </summary>
        private void toolStripButtonHoldContinue_Click(object sender, EventArgs e)
        {
            if (this.xScaleMode == ScaleMode.Manual)
                this.XScaleMode = ScaleMode.Local;
            else if (this.xScaleMode == ScaleMode.Local)
                this.XScaleMode = ScaleMode.Manual;
        }

        /// <summary>
        /// Maps the scroll position to a window of the same width. num1 is scroll units per sample
        /// and is normally 1, since DiagramRange sets the bar limits to xRangeMin and xRangeMax.
        /// Example: LargeChange 200 and NewValue 300 give the window 300..500.
        /// </summary>
        private void scrollBarX_Scroll(object sender, ScrollEventArgs e)
        {
            this.XScaleMode = ScaleMode.Manual;
            double num1 = (double)(this.scrollBarX.Maximum - this.scrollBarX.Minimum) / (double)this.xRangeDiff;
            long num2 = (long)((double)e.NewValue / num1);
            long num3 = (long)((double)this.scrollBarX.LargeChange / num1) + num2;
            // A thumb pushed past the end is moved back, and the window is left as it is for this
            // event. Otherwise the range is set only when both ends differ from the current ones.
            if (e.NewValue + this.scrollBarX.LargeChange > this.scrollBarX.Maximum)
                e.NewValue = this.scrollBarX.Maximum - this.scrollBarX.LargeChange;
            else if (num2 != this.xMin && num3 != this.xMax)
                this.SetRange(num2, num3);
        }

        /// <summary>
        /// Trims a quarter of the window from each side, which halves it; 100..300 becomes
        /// 150..250. With xDiff below 4 the quarter is 0 and the window stays.
        /// </summary>
        private void toolStripButtonXZoomIn_Click(object sender, EventArgs e)
        {
            this.XScaleMode = ScaleMode.Manual;
            if (this.xDiff * 1000L > this.pictureBox.ClientRectangle.Width / 10)
            {
                long num = this.xDiff / 4L;
                this.SetRange(this.xMin + num, this.xMax - num);
            }
            // These events carry seconds, while the OnXMin and OnXMax that SetRange raised carry
            // raw sample indices.
            if (this.OnXRangeMin != null)
                this.OnXRangeMin((double)this.xMin * this.xResolution, true);
            if (this.OnXRangeMax == null)
                return;
            this.OnXRangeMax((double)this.xMax * this.xResolution, true);
        }

        /// <summary>
        /// Adds half the width on each side, which doubles it, then clamps to the X range. Example:
        /// 150..250 gives 100..300, or 120..300 if xRangeMin is 120.
        /// </summary>
        private void toolStripButtonXZoomOut_Click(object sender, EventArgs e)
        {
            this.XScaleMode = ScaleMode.Manual;
            long num1 = this.xDiff / 2L;
            long num2 = this.xMin - num1;
            long num3 = this.xMax + num1;
            if (num2 < this.xRangeMin)
                num2 = this.xRangeMin;
            if (num3 > this.xRangeMax)
                num3 = this.xRangeMax;
            this.SetRange(num2, num3);
        }

        /// <summary>
        /// Shows the whole X range recorded so far.
        /// </summary>
        private void toolStripButtonXZoomFull_Click(object sender, EventArgs e)
        {
            this.XScaleMode = ScaleMode.Manual;
            this.SetRange(this.xRangeMin, this.xRangeMax);
        }

        /// <summary>
        /// The Y bar runs upside down: the top of the bar shows the highest values, so yMin is
        /// counted back from Maximum.
        /// </summary>
        private void vScrollBarY1_Scroll(object sender, ScrollEventArgs e)
        {
            double val1_1 = 0.0;
            double val1_2 = 0.0;
            long num1 = (long)e.NewValue;
            // NewValue is capped so that the thumb window cannot extend past Maximum.
            if (num1 > (long)(this.vScrollBarY1.Maximum - this.vScrollBarY1.LargeChange))
                num1 = (long)(this.vScrollBarY1.Maximum - this.vScrollBarY1.LargeChange);
            try
            {
                // num2 is bar units per value unit, because DiagramRange sets the bar limits to
                // the range divided by yResolution. Example: yRange 0..100 with yResolution 0.1
                // gives limits 0..1000 and num2 10. LargeChange 200 and NewValue 300 then give
                // yMin (1000−300−200)/10 = 50 and yMax 70.
                double num2 = (double)(this.vScrollBarY1.Maximum - this.vScrollBarY1.Minimum) / this.yRangeDiff;
                val1_1 = (double)(this.vScrollBarY1.Maximum - (int)num1 - this.vScrollBarY1.LargeChange) / num2 + this.yRangeMin;
                // A zero LargeChange would make the window empty, so it is raised to 1 before yMax
                // is derived.
                if (this.vScrollBarY1.LargeChange == 0)
                    this.vScrollBarY1.LargeChange = 1;
                val1_2 = (double)this.vScrollBarY1.LargeChange / num2 + val1_1;
                if (val1_1 != this.yMin || val1_2 != this.yMax)
                {
                    this.yMax = val1_2;
                    this.yMin = val1_1;
                    this.yDiff = this.yMax - this.yMin;
                    // In Local mode the YScaleMode setter below calls DiagramResize, so the layout
                    // is refreshed on both paths.
                    if (this.yScaleMode != ScaleMode.Local)
                        this.DiagramResize();
                    if (this.yScaleMode != ScaleMode.Manual)
                    {
                        this.YScaleMode = ScaleMode.Manual;
                        if (this.OnYScaleModeChanged != null)
                            this.OnYScaleModeChanged(this.yScaleMode, true);
                    }
                    if (this.OnYMin != null)
                        this.OnYMin(this.yMin, true);
                    if (this.OnYMax == null)
                        return;
                    this.OnYMax(this.yMax, true);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Zooms only while the window is wider than yResolution + yMinDiff. It trims a quarter
        /// from each side and keeps at least yMinDiff, so 0..40 becomes 10..30.
        /// </summary>
        private void toolStripButtonYZoomIn_Click(object sender, EventArgs e)
        {
            double num1 = this.yMinDiff;
            if (this.yDiff > this.yResolution + num1)
            {
                this.yMax = this.yMax - this.yDiff * 0.25;
                this.yMin = this.yDiff * 0.25 + this.yMin;
                if (this.yMax - this.yMin < num1)
                    this.yMax = this.yMin + num1;
                double num2 = this.yMax - this.yMin;
                this.yDiff = num2;
                if (num2 == 0.0)
                    this.yDiff = num1;
                this.DiagramResize();
            }
            try
            {
                // Moves the thumb to match the new window, with the top of the bar at yRangeMax. A
                // value the scroll bar rejects throws, is caught and leaves the thumb where it
                // was.
                double num2 = (double)(this.vScrollBarY1.Maximum - this.vScrollBarY1.Minimum) / this.yRangeDiff;
                this.vScrollBarY1.LargeChange = (int)(long)(this.yDiff * num2);
                this.vScrollBarY1.Value = (int)((long)this.vScrollBarY1.Maximum - (long)((this.yMin - this.yRangeMin) * num2) - (long)this.vScrollBarY1.LargeChange);
            }
            catch (Exception ex)
            {
            }
            if (this.yScaleMode != ScaleMode.Manual)
            {
                this.YScaleMode = ScaleMode.Manual;
                if (this.OnYScaleModeChanged != null)
                    this.OnYScaleModeChanged(this.yScaleMode, true);
            }
            if (this.OnYMin != null)
                this.OnYMin(this.yMin, true);
            if (this.OnYMax == null)
                return;
            this.OnYMax(this.yMax, true);
        }

        /// <summary>
        /// Adds half the width on each side, then clamps to the range, so 10..30 becomes 0..40. If
        /// both clamps meet, yDiff falls back to yMinDiff.
        /// </summary>
        private void toolStripButtonYZoomOut_Click(object sender, EventArgs e)
        {
            this.yMax = this.yDiff * 0.5 + this.yMax;
            this.yMin = this.yMin - this.yDiff * 0.5;
            if (this.yMax > this.yRangeMax)
                this.yMax = this.yRangeMax;
            if (this.yMin < this.yRangeMin)
                this.yMin = this.yRangeMin;
            double num = this.yMax - this.yMin;
            this.yDiff = num;
            if (num == 0.0)
                this.yDiff = this.yMinDiff;
            this.DiagramResize();
            try
            {
                double num1 = (double)(this.vScrollBarY1.Maximum - this.vScrollBarY1.Minimum) / this.yRangeDiff;
                this.vScrollBarY1.LargeChange = (int)(long)(this.yDiff * num1);
                this.vScrollBarY1.Value = (int)((long)this.vScrollBarY1.Maximum - (long)((this.yMin - this.yRangeMin) * num1) - (long)this.vScrollBarY1.LargeChange);
            }
            catch (Exception ex)
            {
            }
            if (this.yScaleMode != ScaleMode.Manual)
            {
                this.YScaleMode = ScaleMode.Manual;
                if (this.OnYScaleModeChanged != null)
                    this.OnYScaleModeChanged(this.yScaleMode, true);
            }
            if (this.OnYMin != null)
                this.OnYMin(this.yMin, true);
            if (this.OnYMax == null)
                return;
            this.OnYMax(this.yMax, true);
        }

        /// <summary>
        /// Shows the whole Y range, with the thumb sized to fill the whole bar.
        /// </summary>
        private void toolStripButtonYZoomFull_Click(object sender, EventArgs e)
        {
            this.yMax = this.yRangeMax;
            this.yMin = this.yRangeMin;
            this.yDiff = this.yRangeMax - this.yRangeMin;
            this.DiagramResize();
            this.vScrollBarY1.LargeChange = this.vScrollBarY1.Maximum - this.vScrollBarY1.Minimum;
            this.vScrollBarY1.Value = this.vScrollBarY1.Maximum;
            if (this.yScaleMode != ScaleMode.Manual)
            {
                this.YScaleMode = ScaleMode.Manual;
                if (this.OnYScaleModeChanged != null)
                    this.OnYScaleModeChanged(this.yScaleMode, true);
            }
            if (this.OnYMin != null)
                this.OnYMin(this.yMin, true);
            if (this.OnYMax == null)
                return;
            this.OnYMax(this.yMax, true);
        }

        /// <summary>
        /// No action: the X buttons work through their own Click handlers.
        /// </summary>
        private void toolStripX_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// The secondary buttons have no Click handlers. This ItemClicked handler tells them apart
        /// by Name, so the designer names must stay as written here.
        /// </summary>
        private void toolStripY2Range_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Name == "toolStripButton_Y2global")
                this.Y2ScaleMode = ScaleMode.Global;
            if (!(e.ClickedItem.Name == "toolStripButton_Y2local"))
                return;
            this.Y2ScaleMode = ScaleMode.Local;
        }

        /// <summary>
        /// Mirrors the primary Y scroll on the y2 fields. The shared OnYScaleModeChanged, OnYMin
        /// and OnYMax receive false as their second argument for this axis.
        /// </summary>
        private void vScrollBarY2_Scroll(object sender, ScrollEventArgs e)
        {
            double val1_1 = 0.0;
            double val1_2 = 0.0;
            long num1 = (long)e.NewValue;
            if (num1 > (long)(this.vScrollBarY2.Maximum - this.vScrollBarY2.LargeChange))
                num1 = (long)(this.vScrollBarY2.Maximum - this.vScrollBarY2.LargeChange);
            try
            {
                double num2 = (double)(this.vScrollBarY2.Maximum - this.vScrollBarY2.Minimum) / this.y2RangeDiff;
                val1_1 = (double)(this.vScrollBarY2.Maximum - (int)num1 - this.vScrollBarY2.LargeChange) / num2 + this.y2RangeMin;
                if (this.vScrollBarY2.LargeChange == 0)
                    this.vScrollBarY2.LargeChange = 1;
                val1_2 = (double)this.vScrollBarY2.LargeChange / num2 + val1_1;
                if (val1_1 != this.y2Min || val1_2 != this.y2Max)
                {
                    this.y2Max = val1_2;
                    this.y2Min = val1_1;
                    this.y2Diff = this.y2Max - this.y2Min;
                    if (this.y2ScaleMode != ScaleMode.Local)
                        this.DiagramResize();
                    if (this.y2ScaleMode != ScaleMode.Manual)
                    {
                        this.Y2ScaleMode = ScaleMode.Manual;
                        if (this.OnYScaleModeChanged != null)
                            this.OnYScaleModeChanged(this.y2ScaleMode, false);
                    }
                    if (this.OnYMin != null)
                        this.OnYMin(this.y2Min, false);
                    if (this.OnYMax == null)
                        return;
                    this.OnYMax(this.y2Max, false);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// One handler serves the three secondary zoom buttons, which it tells apart by Name.
        /// </summary>
        private void toolStripY2Zoom_ItemClicked(
          object sender,
          ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Name == "toolStripButton_Y2ZoomFull")
            {
                this.y2Max = this.y2RangeMax;
                this.y2Min = this.y2RangeMin;
                this.y2Diff = this.y2RangeMax - this.y2RangeMin;
                this.DiagramResize();
                this.vScrollBarY2.LargeChange = this.vScrollBarY2.Maximum - this.vScrollBarY2.Minimum;
                this.vScrollBarY2.Value = this.vScrollBarY2.Maximum;
                if (this.y2ScaleMode != ScaleMode.Manual)
                {
                    this.Y2ScaleMode = ScaleMode.Manual;
                    if (this.OnYScaleModeChanged != null)
                        this.OnYScaleModeChanged(this.y2ScaleMode, false);
                }
            }
            else
            {
                double val1_1 = 0.0;
                double val1_2 = 0.0;
                if (e.ClickedItem.Name == "toolStripButton_Y2ZoomOut")
                {
                    val1_2 = this.y2Diff * 0.5 + this.y2Max;
                    val1_1 = this.y2Min - this.y2Diff * 0.5;
                }
                if (e.ClickedItem.Name == "toolStripButton_Y2ZoomIn")
                {
                    val1_2 = this.y2Max - this.y2Diff * 0.25;
                    val1_1 = this.y2Diff * 0.25 + this.y2Min;
                }
                // The new limits are clamped to the secondary range before the guard below decides
                // whether to apply them.
                if (val1_2 > this.y2RangeMax)
                    val1_2 = this.y2RangeMax;
                if (val1_1 < this.y2RangeMin)
                    val1_1 = this.y2RangeMin;
                double y2MinDiff = this.y2MinDiff;
                // The change is applied only while the current window is wider than y2Resolution +
                // y2MinDiff, and this guard holds for zoom out as well as zoom in. Example: 20..60
                // zooms out to 0..80 and in to 30..50.
                if (this.y2Diff > this.y2Resolution + y2MinDiff)
                {
                    this.y2Max = val1_2;
                    this.y2Min = val1_1;
                    if (this.y2Max - this.y2Min < y2MinDiff)
                        this.y2Max = y2MinDiff + this.y2Min;
                    double num1 = this.y2Max - this.y2Min;
                    this.y2Diff = num1;
                    if (num1 == 0.0)
                        this.y2Diff = y2MinDiff;
                    this.DiagramResize();
                }
                try
                {
                    double num1 = (double)(this.vScrollBarY2.Maximum - this.vScrollBarY2.Minimum) / this.y2RangeDiff;
                    this.vScrollBarY2.LargeChange = (int)(long)(this.y2Diff * num1);
                    this.vScrollBarY2.Value = (int)((long)this.vScrollBarY2.Maximum - (long)((this.y2Min - this.y2RangeMin) * num1) - (long)this.vScrollBarY2.LargeChange);
                }
                catch (Exception ex)
                {
                }
                if (this.y2ScaleMode != ScaleMode.Manual)
                {
                    this.Y2ScaleMode = ScaleMode.Manual;
                    if (this.OnYScaleModeChanged != null)
                        this.OnYScaleModeChanged(this.y2ScaleMode, false);
                }
            }
            // Runs for all three buttons, including full range.
            if (this.OnYMin != null)
                this.OnYMin(this.y2Min, false);
            if (this.OnYMax == null)
                return;
            this.OnYMax(this.y2Max, false);
        }

        /// <summary>
        /// No action: the primary Y zoom buttons work through their own Click handlers.
        /// </summary>
        private void toolStripY1Zoom_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }
    }
}
