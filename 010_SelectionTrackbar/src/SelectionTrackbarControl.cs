/*
 * Implements a WinForms trackbar with a thumb for one value and two markers that bound a selection
 * range, all held as integer units between Minimum and Maximum. Prepare turns those values into
 * pixel anchors and rectangles, PositionPoints moves fixed shape templates onto the anchors, and
 * OnPaint draws from the results. Mouse handling is a small state machine kept in trackMode:
 * OnMouseMove hit-tests the pointer or drags, OnMouseDown starts a drag or pages the value, and
 * OnMouseUp or leaving the control ends it. OnResize sets the size unit d and the shape templates
 * that layout and drawing depend on.
 */
namespace SelectionTrackbar
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class SelectionTrackbarControl : UserControl
    {
        // Events
        public event EventHandler ScrollValue;

        /// <summary>
        /// Raised while the start marker is dragged, after SelectionStartChanged has already fired
        /// from SetPosition.
        /// </summary>
        public event EventHandler ScrollSelectionStart;

        public event EventHandler ScrollSelectionEnd;

        /// <summary>
        /// Raised by the Value setter, by page clicks and by every SetPosition call in thumb mode,
        /// so a single drag step can raise it more than once.
        /// </summary>
        public event EventHandler ValueChanged;

        public event EventHandler SelectionStartChanged;

        public event EventHandler SelectionEndChanged;

        // Nested Types
        public enum TrackMode
        {
            // Fields
            higherSelEnd = 9,
            /// <summary>
            /// Pointer states: none means no hit yet; over means the pointer is on that part; lower
            /// and higher mean it is left or right of that part within its zone; track means that
            /// part is being dragged with the left button.
            /// </summary>
            higherSelStart = 8,
            higherThumb = 7,
            lowerSelEnd = 6,
            lowerSelStart = 5,
            lowerThumb = 4,
            none = 0,
            overSelEnd = 3,
            overSelStart = 2,
            overThumb = 1,
            trackSelEnd = 12,
            trackSelStart = 11,
            trackThumb = 10
        }

        // Methods
        public SelectionTrackbarControl()
        {
            // The templates ending in 0 hold shape offsets relative to an anchor point and are
            // filled in OnResize; the arrays without 0 hold the translated points that OnPaint
            // draws.
            this.ThumbPoints0 = new Point[7];
            this.ThumbPoints = new Point[7];
            this.SelStartPoints0 = new Point[6];
            this.SelStartPoints = new Point[6];
            this.SelEndPoints0 = new Point[6];
            this.SelEndPoints = new Point[6];
            this.InitializeComponent();
            this.minimum = 0;
            // Default range is 0 to 1000 with a tick every 100 units, giving 11 ticks.
            this.maximum = 0x3e8;
            this.tickFrequency = 100;
            this.DoubleBuffered = true;
            this.SetPensAndBrushes(this.BackColor, 1);
            // Assigning through the properties rather than the fields runs Prepare and raises the
            // change events during construction.
            this.Value = 0;
            this.SelectionStart = this.minimum;
            this.SelectionEnd = this.maximum;
            this.largeChange = 10;
            this.smallChange = 1;
        }

        /// <summary>
        /// Disposes the designer container, if one was created.
        /// </summary>
        private void DisposeComponents()
        {
            IContainer container = this.components;
            if (container != null)
            {
                container.Dispose();
            }
        }

        /// <summary>
        /// Maps value, selStart and selEnd to pixel X positions on the track and rebuilds
        /// everything drawn from them. Example: track Left 10, Width 284, range 0 to 1000 and value
        /// 500 give 284*500/1000 = 142, so pos.X = 152. The products are integer divisions, so
        /// results truncate. A zero range skips the layout but still repaints.
        /// </summary>
        protected void Prepare()
        {
            int range = this.maximum - this.minimum;
            // Cached range used by SetPosition and OnPaint; it only changes here, so those methods
            // see the range from the last Prepare.
            this.difference = range;
            if (range != 0)
            {
                // First call sets TrackbarRect from the current size so the pixel mapping below
                // has a width to use.
                this.SetRectangles();
                int value = (int)(this.TrackbarRect.Width * (this.value - this.minimum) / this.difference + 0.5);
                this.pos.X = this.TrackbarRect.Left + value;
                int value2 = (int)(this.TrackbarRect.Width * (this.selStart - this.minimum) / this.difference + 0.5);
                this.posStart.X = this.TrackbarRect.Left + value2;
                int value3 = (int)(this.TrackbarRect.Width * (this.selEnd - this.minimum) / this.difference + 0.5);
                this.posEnd.X = this.TrackbarRect.Left + value3;
                this.pos.Y = this.posZero.Y;
                // Selection markers sit one pixel below the thumb anchor, in the lower half of the
                // control.
                this.posStart.Y = this.pos.Y + 1;
                this.posEnd.Y = this.posStart.Y;
                // Called again because SelectionRect is built from posStart and posEnd, which were
                // only just updated.
                this.SetRectangles();
                this.PositionPoints(this.ThumbPoints0, this.ThumbPoints, this.pos);
                this.PositionPoints(this.SelStartPoints0, this.SelStartPoints, this.posStart);
                this.PositionPoints(this.SelEndPoints0, this.SelEndPoints, this.posEnd);
            }
            this.Invalidate();
        }

        /// <summary>
        /// The finally block ensures the base class is disposed even if disposing the container
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    this.DisposeComponents();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Lays out the track from w and d. Example with a 305 by 29 client area: d = 9, posZero =
        /// (10, 11), TrackbarRect = (10, 7, 284, 9) and TickRect = (10, 17, 284, 4), leaving a
        /// margin of d + 1 pixels on each side.
        /// </summary>
        protected void SetRectangles()
        {
            int num = this.d;
            Point point = new Point(num + 1, num + 2);
            this.posZero = point;
            this.TrackbarRect = new Rectangle(this.posZero.X, this.posZero.Y - this.d / 2, -1 - (this.posZero.X << 1) + this.w, this.d);
            this.TickRect = new Rectangle(this.posZero.X, this.d / 2 + this.posZero.Y + 2, -1 - (this.posZero.X << 1) + this.w, this.d / 2);
            // Spans the track height between the two selection markers, so it is only correct
            // after posStart and posEnd are current.
            this.SelectionRect = new Rectangle(this.posStart.X, this.posZero.Y - this.d / 2, this.posEnd.X - this.posStart.X, this.d);
        }

        /// <summary>
        /// Builds four shades of the given colour, scaled to 100, 80, 65 and 45 percent per
        /// channel, and matching solid brushes. The drawn pen width is PenWidth + 1, so PenWidth 0
        /// gives 1-pixel lines.
        /// </summary>
        protected void SetPensAndBrushes(Color color, int PenWidth)
        {
            float num = (float)(PenWidth + 1);
            this.pen1 = new Pen(color, num);
            Color color2 = this.IncrColor(color, 0.8);
            this.pen2 = new Pen(color2, num);
            Color color3 = this.IncrColor(color, 0.65);
            this.pen3 = new Pen(color3, num);
            Color color4 = this.IncrColor(color, 0.45);
            this.pen4 = new Pen(color4, num);
            this.brush1 = new SolidBrush(this.pen1.Color);
            this.brush2 = new SolidBrush(this.pen2.Color);
            this.brush3 = new SolidBrush(this.pen3.Color);
            this.brush4 = new SolidBrush(this.pen4.Color);
        }

        /// <summary>
        /// Converts a mouse X into a clamped pixel and a unit value, then applies both to the part
        /// named by tm. Example: Left 10, Width 284, range 0 to 1000, x 152 and TrackStartDiff 0
        /// give pixel 152 and value 142*1000/284 = 500. Any mode other than the two selection modes
        /// moves the thumb.
        /// </summary>
        protected int SetPosition(TrackMode tm, int x, int loLomit, int hiLimit)
        {
            // Removing the grab offset keeps the part from jumping to the pointer when the drag
            // starts off its centre.
            int num = x - this.TrackStartDiff;
            if (num < loLomit)
            {
                num = loLomit;
            }
            if (num > hiLimit)
            {
                num = hiLimit;
            }
            int num2 = (int)((double)(num - this.TrackbarRect.Left) * (double)this.difference / (double)this.TrackbarRect.Width) + this.minimum;
            switch (tm)
            {
                case TrackMode.trackSelStart:
                    {
                        this.posStart.X = num;
                        // The start value never passes selEnd, even if the pixel does.
                        int num3 = (num2 < this.selEnd) ? num2 : this.selEnd;
                        this.selStart = num3;
                        this.raise_SelectionStartChanged(this, new EventArgs());
                        this.PositionPoints(this.SelStartPoints0, this.SelStartPoints, this.posStart);
                        break;
                    }
                case TrackMode.trackSelEnd:
                    {
                        this.posEnd.X = num;
                        // The end value never drops below selStart.
                        int num3 = (num2 > this.selStart) ? num2 : this.selStart;
                        this.selEnd = num3;
                        this.raise_SelectionEndChanged(this, new EventArgs());
                        this.PositionPoints(this.SelEndPoints0, this.SelEndPoints, this.posEnd);
                        break;
                    }
                default:
                    {
                        this.pos.X = num;
                        this.value = num2;
                        this.raise_ValueChanged(this, new EventArgs());
                        this.PositionPoints(this.ThumbPoints0, this.ThumbPoints, this.pos);
                        break;
                    }
            }
            this.SetRectangles();
            this.Invalidate();
            // Returns the clamped pixel put back into mouse coordinates, so passing it into
            // SetPosition with the same TrackStartDiff lands on that same pixel; OnMouseMove uses
            // this to make the thumb follow a marker.
            return this.TrackStartDiff + num;
        }

        /// <summary>
        /// Clamps to the whole track, ignoring the selection.
        /// </summary>
        protected int SetPosition(TrackMode tm, int x)
        {
            return this.SetPosition(tm, x, this.TrackbarRect.Left, this.TrackbarRect.Right);
        }

        /// <summary>
        /// Multiplies the red, green and blue channels of the ARGB value separately by val and
        /// keeps alpha unchanged; each mask drops bits that fall below the channel's byte. Example:
        /// a channel of 200 at 0.8 becomes 160. With the factors passed here (all below 1) it
        /// darkens the colour.
        /// </summary>
        protected Color IncrColor(Color c, double val)
        {
            int argb = c.ToArgb();
            return Color.FromArgb(((int)((argb & 0x0000FF00) * val) & 0x0000FF00) + ((int)((argb & 16711680) * val) & 16711680) + ((int)((argb & 255) * val) & 255) + (argb & -16777216));
        }

        /// <summary>
        /// Draws the track, the selection band, the ticks, then the thumb and both markers last so
        /// they sit above the track.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.FillRectangle(this.brush2, this.TrackbarRect);
            graphics.FillRectangle(this.brush3, this.SelectionRect);
            graphics.DrawRectangle(this.pen3, this.TrackbarRect);
            // One tick every tickFrequency units from 0 to the range inclusive; the tickFrequency
            // > 0 check keeps a zero or negative frequency from looping forever.
            for (int i = 0; this.tickFrequency > 0 && i <= this.difference; i += this.tickFrequency)
            {
                float num2 = (float)(this.TickRect.Left + (float)this.TickRect.Width * ((double)i / (double)this.difference));
                graphics.DrawLine(this.pen3, num2, (float)this.TickRect.Top, num2, (float)this.TickRect.Bottom);
            }
            // The thumb is filled with brush3 while hovered or dragged, otherwise with the base
            // colour.
            Brush brush = (this.trackMode != TrackMode.overThumb && this.trackMode != TrackMode.trackThumb) ? this.brush1 : this.brush3;
            graphics.FillPolygon(brush, this.ThumbPoints);
            graphics.DrawPolygon(this.pen4, this.ThumbPoints);
            // Selection markers use the darkest brush while hovered or dragged.
            Brush brush2 = (this.trackMode != TrackMode.overSelStart && this.trackMode != TrackMode.trackSelStart) ? this.brush3 : this.brush4;
            graphics.FillPolygon(brush2, this.SelStartPoints);
            graphics.DrawPolygon(this.pen4, this.SelStartPoints);
            Brush brush3 = (this.trackMode != TrackMode.overSelEnd && this.trackMode != TrackMode.trackSelEnd) ? this.brush3 : this.brush4;
            graphics.FillPolygon(brush3, this.SelEndPoints);
            graphics.DrawPolygon(this.pen4, this.SelEndPoints);
            base.OnPaint(e);
        }

        /// <summary>
        /// Saves the mode on entry so a change of hover state can trigger a repaint at the end.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            TrackMode trackMode = this.trackMode;
            switch (trackMode)
            {
                case TrackMode.none:
                case TrackMode.overThumb:
                case TrackMode.overSelStart:
                case TrackMode.overSelEnd:
                case TrackMode.lowerThumb:
                case TrackMode.lowerSelStart:
                case TrackMode.lowerSelEnd:
                case TrackMode.higherThumb:
                case TrackMode.higherSelStart:
                case TrackMode.higherSelEnd:
                    {
                        // Hit test: above the anchor line is the thumb zone, split at pos.X plus
                        // or minus d/2 into lower, over and higher.
                        int x = e.Location.X;
                        int y = e.Location.Y;
                        if (y < this.posZero.Y)
                        {
                            if (x < this.pos.X - this.d / 2)
                            {
                                this.trackMode = TrackMode.lowerThumb;
                            }
                            else
                            {
                                this.trackMode = ((x < this.pos.X + this.d / 2) ? TrackMode.overThumb : TrackMode.higherThumb);
                            }
                        }
                        else
                        {
                            // Below the line the markers are tested left to right: the start
                            // marker lies between posStart.X - d and posStart.X, the end marker
                            // between posEnd.X and posEnd.X + d. Between them, the midpoint of the
                            // two anchors decides which marker a click will move, so a jump can
                            // never carry a marker past the other one.
                            this.trackMode = ((x >= this.posStart.X - this.d) ? ((x >= this.posStart.X) ? ((x >= (this.posEnd.X + this.posStart.X) / 2) ? ((x >= this.posEnd.X) ? ((x >= this.posEnd.X + this.d) ? TrackMode.higherSelEnd : TrackMode.overSelEnd) : TrackMode.lowerSelEnd) : TrackMode.higherSelStart) : TrackMode.overSelStart) : TrackMode.lowerSelStart);
                        }
                        this.Invalidate();
                        break;
                    }
                case TrackMode.trackThumb:
                    {
                        int x = e.Location.X;
                        if (this.limitTrackingToSelection)
                        {
                            // SelectionRect spans posStart.X to posEnd.X, so the thumb cannot be
                            // dragged outside the selection.
                            this.SetPosition(this.trackMode, x, this.SelectionRect.Left, this.SelectionRect.Right);
                        }
                        else
                        {
                            this.SetPosition(TrackMode.trackThumb, x);
                        }
                        this.raise_ScrollValue(this, new EventArgs());
                        break;
                    }
                case TrackMode.trackSelStart:
                    {
                        int x = e.Location.X;
                        // The start marker is clamped between the track's left edge and the end
                        // marker's pixel; the returned position then drags the thumb to the same
                        // pixel.
                        int num = this.SetPosition(this.trackMode, x, this.TrackbarRect.Left, this.posEnd.X);
                        this.SetPosition(TrackMode.trackThumb, num);
                        this.raise_ScrollSelectionStart(this, new EventArgs());
                        this.raise_ScrollValue(this, new EventArgs());
                        break;
                    }
                case TrackMode.trackSelEnd:
                    {
                        int x = e.Location.X;
                        // Mirror of the start-marker case: clamped between the start marker and
                        // the track's right edge.
                        int num = this.SetPosition(this.trackMode, x, this.posStart.X, this.TrackbarRect.Right);
                        this.SetPosition(TrackMode.trackThumb, num);
                        this.raise_ScrollSelectionEnd(this, new EventArgs());
                        this.raise_ScrollValue(this, new EventArgs());
                        break;
                    }
            }
            if (trackMode != this.trackMode)
            {
                this.Invalidate();
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Only the left button acts; other buttons just pass to the base class.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int num = e.Location.X;
                bool flag = this.limitTrackingToSelection;
                // Page limits are the selection bounds when LimitTrackingToSelection is set,
                // otherwise the full range.
                int lowLimit = flag ? this.selStart : this.minimum;
                int highLimit = flag ? this.selEnd : this.maximum;
                switch (this.trackMode)
                {
                    case TrackMode.overThumb:
                        {
                            this.trackMode = TrackMode.trackThumb;
                            // Stores how far the press is from the thumb anchor so SetPosition
                            // keeps that offset while dragging.
                            this.TrackStartDiff = num - this.pos.X;
                            break;
                        }
                    case TrackMode.overSelStart:
                        {
                            this.trackMode = TrackMode.trackSelStart;
                            this.TrackStartDiff = num - this.posStart.X;
                            break;
                        }
                    case TrackMode.overSelEnd:
                        {
                            this.trackMode = TrackMode.trackSelEnd;
                            this.TrackStartDiff = num - this.posEnd.X;
                            break;
                        }
                    case TrackMode.lowerThumb:
                        {
                            // Pages down by largeChange and clamps. Example: value 500,
                            // largeChange 10 gives 490; with a selection starting at 495 and
                            // limiting on, it stops at 495.
                            int num4 = this.value - this.largeChange;
                            int limited = (num4 < highLimit) ? num4 : highLimit;
                            this.value = (limited > lowLimit) ? limited : lowLimit;
                            this.Prepare();
                            this.raise_ValueChanged(this, new EventArgs());
                            this.raise_ScrollValue(this, new EventArgs());
                            break;
                        }
                    case TrackMode.lowerSelStart:
                    case TrackMode.higherSelStart:
                        {
                            this.trackMode = TrackMode.trackSelStart;
                            // A click beside the start marker jumps it straight to the pointer
                            // with no offset and begins dragging it; the thumb is moved to the
                            // same pixel.
                            this.TrackStartDiff = 0;
                            this.SetPosition(TrackMode.trackSelStart, num);
                            this.SetPosition(TrackMode.trackThumb, num);
                            break;
                        }
                    case TrackMode.higherThumb:
                        {
                            // Pages up by largeChange, clamped the same way as the downward case.
                            int num5 = this.value + this.largeChange;
                            int limited = (num5 < highLimit) ? num5 : highLimit;
                            this.value = (limited > lowLimit) ? limited : lowLimit;
                            this.Prepare();
                            this.raise_ValueChanged(this, new EventArgs());
                            this.raise_ScrollValue(this, new EventArgs());
                            break;
                        }
                    case TrackMode.lowerSelEnd:
                    case TrackMode.higherSelEnd:
                        {
                            this.trackMode = TrackMode.trackSelEnd;
                            this.TrackStartDiff = 0;
                            this.SetPosition(TrackMode.trackSelEnd, num);
                            this.SetPosition(TrackMode.trackThumb, num);
                            break;
                        }
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Releasing the left button ends any drag; the next mouse move hit-tests again from none.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.trackMode = TrackMode.none;
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// A double-click on the thumb snaps the nearer selection marker to the thumb's pixel, with
        /// ties going to the start marker. Example: thumb at 150, start at 100, end at 180 gives
        /// distances 50 and 30, so the end marker moves to 150.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            TrackMode trackMode = this.trackMode;
            if (trackMode == TrackMode.overThumb || trackMode == TrackMode.trackThumb)
            {
                int startDiffTemp = this.TrackStartDiff;
                // SetPosition subtracts TrackStartDiff, so it is zeroed to place the marker
                // exactly at pos.X and restored afterwards for an ongoing drag.
                this.TrackStartDiff = 0;
                int minEndDiff = Math.Abs(this.pos.X - this.posEnd.X);
                int minStartDiff = Math.Abs(this.pos.X - this.posStart.X);
                if (minStartDiff <= minEndDiff)
                {
                    this.SetPosition(TrackMode.trackSelStart, this.pos.X);
                }
                else
                {
                    this.SetPosition(TrackMode.trackSelEnd, this.pos.X);
                }
                this.TrackStartDiff = startDiffTemp;
            }
            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Leaving the control clears hover and drag state, so a drag does not continue when the
        /// pointer returns.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.trackMode = TrackMode.none;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Recomputes the size unit d as a third of the height, never below 6 (a 29-pixel height
        /// gives 9), and rebuilds the shape templates from it.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            this.w = this.ClientSize.Width;
            int num2 = this.h = this.ClientSize.Height;
            int num3 = this.d = ((num2 / 3 >= 6) ? (num2 / 3) : 6);
            // Thumb template: a stem from (0, d/2) up to the tip at (0, 0) and a five-sided head
            // above it reaching y = -d, d wide.
            this.ThumbPoints0[0] = new Point(0, num3 / 2);
            this.ThumbPoints0[1] = new Point(0, 0);
            this.ThumbPoints0[2] = new Point(num3 / -2, num3 / -2);
            this.ThumbPoints0[3] = new Point(num3 / -2, -num3);
            this.ThumbPoints0[4] = new Point(num3 / 2, -num3);
            this.ThumbPoints0[5] = new Point(num3 / 2, num3 / -2);
            this.ThumbPoints0[6] = new Point(0, 0);
            // Start marker template: a d by d shape extending left of its anchor, so the marker
            // sits just outside the selection.
            this.SelStartPoints0[0] = new Point(0, 0);
            this.SelStartPoints0[1] = new Point(num3 / -2, num3 / 2);
            this.SelStartPoints0[2] = new Point(num3 / -2, num3 / 2 + num3 / 16 + 1);
            this.SelStartPoints0[3] = new Point(-num3, num3 / 2 + num3 / 16 + 1);
            this.SelStartPoints0[4] = new Point(-num3, num3);
            this.SelStartPoints0[5] = new Point(0, num3);
            // End marker template mirrors the start marker to the right of its anchor.
            this.SelEndPoints0[0] = new Point(0, 0);
            this.SelEndPoints0[1] = new Point(num3 / 2, num3 / 2);
            this.SelEndPoints0[2] = new Point(num3 / 2, num3 / 2 + num3 / 16 + 1);
            this.SelEndPoints0[3] = new Point(num3, num3 / 2 + num3 / 16 + 1);
            this.SelEndPoints0[4] = new Point(num3, num3);
            this.SelEndPoints0[5] = new Point(0, num3);
            // Pens are rebuilt only when the wanted width d/25 + 1 differs; the constructor's
            // width of 2 is replaced by 1 when d is 9.
            if (this.pen1 == null || (double)this.pen1.Width != (double)(num3 / 25 + 1))
            {
                this.SetPensAndBrushes(this.BackColor, num3 / 25);
            }
            this.Prepare();
            base.OnResize(e);
        }

        /// <summary>
        /// Rebuilds the colour shades from the new background, keeping the current pen width.
        /// </summary>
        protected override void OnBackColorChanged(EventArgs e)
        {
            this.SetPensAndBrushes(this.BackColor, this.d / 25);
            this.Invalidate();
        }

        /// <summary>
        /// Copies each template offset plus pos into the matching drawn point; points must be at
        /// least as long as points0.
        /// </summary>
        protected void PositionPoints(Point[] points0, Point[] points, Point pos)
        {
            int i = 0;
            int num = points0.Length;
            while (i < num)
            {
                points[i].X = points0[i].X + pos.X;
                points[i].Y = points0[i].Y + pos.Y;
                i++;
            }
        }

        /// <summary>
        /// Sets the default 305 by 29 size and hooks the MouseLeave event to the handler below.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "SelectionTrackbarControl";
            Size = new Size(305, 29);
            MouseLeave += new EventHandler(SelectionTrackbarControl_MouseLeave);
            ResumeLayout(false);
        }

        /// <summary>
        /// Clears the pointer state the same way OnMouseLeave does.
        /// </summary>
        private void SelectionTrackbarControl_MouseLeave(object sender, EventArgs e)
        {
            this.trackMode = TrackMode.none;
        }

        /// <summary>
        /// Each raise method copies the handler to a local before the null check, so the delegate
        /// cannot become null between the test and the call.
        /// </summary>
        protected void raise_ScrollValue(object sender, EventArgs e)
        {
            EventHandler eventHandler = this.ScrollValue;
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        protected void raise_ScrollSelectionStart(object sender, EventArgs e)
        {
            EventHandler eventHandler = this.ScrollSelectionStart;
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        protected void raise_ScrollSelectionEnd(object sender, EventArgs e)
        {
            EventHandler eventHandler = this.ScrollSelectionEnd;
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        protected void raise_ValueChanged(object sender, EventArgs e)
        {
            EventHandler eventHandler = this.ValueChanged;
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        protected void raise_SelectionStartChanged(object sender, EventArgs e)
        {
            EventHandler eventHandler = this.SelectionStartChanged;
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        protected void raise_SelectionEndChanged(object sender, EventArgs e)
        {
            EventHandler eventHandler = this.SelectionEndChanged;
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        // Properties
        public int Value
        {
            get
            {
                return this.value;
            }
            // Clamps to Minimum and Maximum but not to the selection, then relays out and raises
            // ValueChanged.
            set
            {
                int limited = (value < this.maximum) ? value : this.maximum;
                this.value = (limited > this.minimum) ? limited : this.minimum;
                this.Prepare();
                this.raise_ValueChanged(this, new EventArgs());
            }
        }

        public int Minimum
        {
            get
            {
                return this.minimum;
            }
            // Neither bound setter clamps value or the selection into the new range; they only
            // relay out.
            set
            {
                this.minimum = value;
                this.Prepare();
            }
        }

        public int Maximum
        {
            get
            {
                return this.maximum;
            }
            set
            {
                this.maximum = value;
                this.Prepare();
            }
        }

        public int SelectionStart
        {
            get
            {
                return this.selStart;
            }
            // Stored without clamping or checking against SelectionEnd; only mouse dragging keeps
            // the markers ordered.
            set
            {
                this.selStart = value;
                this.Prepare();
                this.raise_SelectionStartChanged(this, new EventArgs());
            }
        }

        public int SelectionEnd
        {
            get
            {
                return this.selEnd;
            }
            set
            {
                this.selEnd = value;
                this.Prepare();
                this.raise_SelectionEndChanged(this, new EventArgs());
            }
        }

        public int TickFrequency
        {
            get
            {
                return this.tickFrequency;
            }
            // Prepare is called here only to trigger a repaint with the new tick spacing.
            set
            {
                this.tickFrequency = value;
                this.Prepare();
            }
        }

        /// <summary>
        /// Step applied by clicks on either side of the thumb.
        /// </summary>
        public int LargeChange
        {
            get
            {
                return this.largeChange;
            }
            set
            {
                this.largeChange = value;
            }
        }

        public int SmallChange
        {
            get
            {
                return this.smallChange;
            }
            set
            {
                this.smallChange = value;
            }
        }

        /// <summary>
        /// When set, thumb drags stay within the selection markers and page clicks are clamped to
        /// selStart and selEnd.
        /// </summary>
        public bool LimitTrackingToSelection
        {
            get
            {
                return this.limitTrackingToSelection;
            }
            set
            {
                this.limitTrackingToSelection = value;
            }
        }

        // Fields
        protected int w;

        protected int h;

        /// <summary>
        /// Size unit in pixels derived from the height; it sets the track height, margins and shape
        /// sizes.
        /// </summary>
        protected int d;

        protected int value;

        protected int minimum;

        protected int maximum;

        /// <summary>
        /// Maximum minus minimum as of the last Prepare.
        /// </summary>
        protected int difference;

        protected int selStart;

        protected int selEnd;

        protected int largeChange;

        protected int smallChange;

        protected bool limitTrackingToSelection;

        protected Rectangle TrackbarRect;

        protected Rectangle SelectionRect;

        protected Rectangle TickRect;

        protected Point[] SelStartPoints0;

        protected Point[] SelEndPoints0;

        protected Point[] ThumbPoints0;

        protected Point[] SelStartPoints;

        protected Point[] SelEndPoints;

        protected Point[] ThumbPoints;

        /// <summary>
        /// Anchor of the thumb; posStart and posEnd anchor the selection markers.
        /// </summary>
        protected Point pos;

        protected Point posStart;

        protected Point posEnd;

        /// <summary>
        /// Top-left origin of the track layout, at (d + 1, d + 2).
        /// </summary>
        protected Point posZero;

        protected TrackMode trackMode;

        /// <summary>
        /// Pixel offset between the pointer and the dragged part when the drag began.
        /// </summary>
        protected int TrackStartDiff;

        protected int tickFrequency;

        protected Pen pen1;

        protected Pen pen2;

        protected Pen pen3;

        protected Pen pen4;

        protected Brush brush1;

        protected Brush brush2;

        protected Brush brush3;

        protected Brush brush4;

        protected Font drawFont;

        /// <summary>
        /// Designer container disposed by DisposeComponents.
        /// </summary>
        private IContainer components;
    }
}
