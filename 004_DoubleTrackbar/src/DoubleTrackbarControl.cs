/*
 * A Windows Forms control with two handles on one track that pick a pair of decimal values. It
 * draws either one bar spanning both positions or two separate pointers, horizontally or
 * vertically. The value, range, orientation and appearance setters all go through Prepare, which
 * clamps the values and turns them into pixel positions pos1 and pos2; painting and hit-testing
 * both read those positions. Mouse input runs a state machine in trackMode: OnMouseMove classifies
 * the pointer in its hover states, OnMouseDown turns that into a drag or a repeating timer, and
 * OnMouseUp returns to none. Drags convert pixels back into values directly, timer steps change
 * values by one through Prepare, and both raise Value1Changed and Value2Changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DoubleTrackbar
{
    public partial class DoubleTrackbarControl : UserControl
    {
        /// <summary>
        /// Backing delegates for Value1Changed and Value2Changed; the custom add and remove
        /// accessors combine into these fields and the raise_ methods read them.
        /// </summary>
        private EventHandler value1ChangedHandler;
        private EventHandler value2ChangedHandler;
        /// <summary>
        /// Current values. Prepare clamps value1 to minimum1..maximum1 and value2 to
        /// minimum2..maximum2, but dragging writes them from pixel positions without that clamp, so
        /// after a drag they can lie outside their own range until the next Prepare.
        /// </summary>
        protected decimal value1;
        protected decimal value2;
        /// <summary>
        /// Per-value bounds, each set independently; if minimum1 exceeds maximum1, Prepare's clamp
        /// ends on minimum1.
        /// </summary>
        protected decimal minimum1;
        protected decimal minimum2;
        protected decimal maximum1;
        protected decimal maximum2;
        /// <summary>
        /// Derived in Prepare: the track runs from the smaller of the two minimums to the larger of
        /// the two maximums, and difference is that span, used to scale between values and pixels.
        /// </summary>
        protected decimal minimum;
        protected decimal maximum;
        protected decimal difference;
        /// <summary>
        /// Pixel positions of the handles, measured from the left or top of the client area; 0 maps
        /// to minimum and the client width or height maps to maximum.
        /// </summary>
        protected int pos1;
        protected int pos2;
        /// <summary>
        /// Pointer coordinate minus the grabbed handle's position at mouse-down, subtracted from
        /// later pointer coordinates during a drag.
        /// </summary>
        protected int TrackStartDiff;
        protected Orientation orientation;
        /// <summary>
        /// Mouse state shared by the mouse handlers and OnTimer; see TrackMode.
        /// </summary>
        protected DoubleTrackbarControl.TrackMode trackMode;
        protected DoubleTrackbarControl.TrackbarAppearance appearance;
        protected int TimerCnt;
        /// <summary>
        /// Repeat timer for click-and-hold stepping, owned by components so disposing components
        /// disposes it. As a Windows Forms timer it ticks on the UI thread, so OnTimer never runs
        /// at the same time as a mouse handler.
        /// </summary>
        private Timer timer1;
        /// <summary>
        /// One-pixel pen shared by all paint methods; each changes its color while drawing, which
        /// is why each one first sets it back to black.
        /// </summary>
        protected Pen pen;
        private IContainer components;

        public DoubleTrackbarControl()
        {
            // flag becomes true only after all setup succeeds; if anything before that throws, the
            // finally block disposes the half-built control and the exception still propagates.
            bool flag = false;
            try
            {
                this.InitializeComponent();
                // Double buffering avoids flicker as drags and timer steps invalidate the control
                // repeatedly.
                this.DoubleBuffered = true;
                Color black = Color.Black;
                this.pen = new Pen(black, 1f);
                // Start with no pointer interaction and the single-bar appearance. All bounds
                // start at zero, so difference is zero and pos1 and pos2 stay 0 until the bounds
                // give a nonzero span.
                this.trackMode = DoubleTrackbarControl.TrackMode.none;
                this.appearance = DoubleTrackbarControl.TrackbarAppearance.Thumb;
                flag = true;
            }
            finally
            {
                if (!flag)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Setting Value1 or Value2 raises no event, so a host's changed handler may set them
        /// again. The events come from mouse dragging and the click-and-hold stepping.
        /// </summary>
        public decimal Value1
        {
            get => this.value1;
            set
            {
                this.value1 = value;
                this.Prepare();
            }
        }

        public decimal Value2
        {
            get => this.value2;
            set
            {
                this.value2 = value;
                this.Prepare();
            }
        }

        /// <summary>
        /// Changing any bound re-runs Prepare, which may pull the current value into the new range
        /// and shift both handles, since the overall minimum or maximum may change too.
        /// </summary>
        public decimal Minimum1
        {
            get => this.minimum1;
            set
            {
                this.minimum1 = value;
                this.Prepare();
            }
        }

        public decimal Minimum2
        {
            get => this.minimum2;
            set
            {
                this.minimum2 = value;
                this.Prepare();
            }
        }

        public decimal Maximum1
        {
            get => this.maximum1;
            set
            {
                this.maximum1 = value;
                this.Prepare();
            }
        }

        public decimal Maximum2
        {
            get => this.maximum2;
            set
            {
                this.maximum2 = value;
                this.Prepare();
            }
        }

        /// <summary>
        /// Orientation decides which client dimension is the track length, so Prepare recomputes
        /// positions; painting and hit-testing also branch on it.
        /// </summary>
        public Orientation Orientation
        {
            get => this.orientation;
            set
            {
                this.orientation = value;
                this.Prepare();
            }
        }

        public DoubleTrackbarControl.TrackbarAppearance Appearance
        {
            get => this.appearance;
            set
            {
                // Skipping an unchanged value avoids a needless Prepare and repaint; because
                // SelectionRange and Normal share numeric values with Thumb and Sliders, setting
                // an alias of the current value also returns here.
                if (value == this.appearance)
                    return;
                this.appearance = value;
                this.Prepare();
            }
        }

        /// <summary>
        /// Forwards to the base property; the paint methods read it and draw beveled white, gray
        /// and black edges when it is Fixed3D, and single black outlines otherwise.
        /// </summary>
        public new BorderStyle BorderStyle
        {
            get => base.BorderStyle;
            set => base.BorderStyle = value;
        }

        public event EventHandler Value1Changed
        {
            // Synchronized accessors lock the control instance while combining or removing, so
            // concurrent subscriptions don't lose each other's delegates.
            [MethodImpl(MethodImplOptions.Synchronized)] add => this.value1ChangedHandler = (EventHandler)Delegate.Combine((Delegate)this.value1ChangedHandler, (Delegate)value);
            [MethodImpl(MethodImplOptions.Synchronized)] remove => this.value1ChangedHandler = (EventHandler)Delegate.Remove((Delegate)this.value1ChangedHandler, (Delegate)value);
        }

        [SpecialName]
        protected void raise_Value1Changed(object sender, EventArgs e)
        {
            // Copying the field to a local first means a handler removed between the null check
            // and the call can't make the call hit null.
            EventHandler value1Changed = this.value1ChangedHandler;
            if (value1Changed == null)
                return;
            value1Changed(sender, e);
        }

        public event EventHandler Value2Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add => this.value2ChangedHandler = (EventHandler)Delegate.Combine((Delegate)this.value2ChangedHandler, (Delegate)value);
            [MethodImpl(MethodImplOptions.Synchronized)] remove => this.value2ChangedHandler = (EventHandler)Delegate.Remove((Delegate)this.value2ChangedHandler, (Delegate)value);
        }

        [SpecialName]
        protected void raise_Value2Changed(object sender, EventArgs e)
        {
            EventHandler value2Changed = this.value2ChangedHandler;
            if (value2Changed == null)
                return;
            value2Changed(sender, e);
        }

        /// <summary>
        /// Keeps each value inside its own range and turns the values into handle positions on a
        /// track as long as the client width (or height when vertical). A zero range leaves the
        /// positions as they are.
        /// </summary>
        protected void Prepare()
        {
            // Example: minimum1 0, minimum2 10, maximum1 50, maximum2 100 give minimum 0, maximum
            // 100 and difference 100.
            this.minimum = this.minimum1 < this.minimum2 ? this.minimum1 : this.minimum2;
            this.maximum = this.maximum1 > this.maximum2 ? this.maximum1 : this.maximum2;
            this.difference = this.maximum - this.minimum;
            // Clamp to the maximum first, then the minimum: with value1 70 and the bounds above,
            // the first step gives 50 and the second keeps 50. Nothing here orders value1 against
            // value2.
            decimal num1 = this.value1 < this.maximum1 ? this.value1 : this.maximum1;
            this.value1 = num1 > this.minimum1 ? num1 : this.minimum1;
            decimal num2 = this.value2 < this.maximum2 ? this.value2 : this.maximum2;
            this.value2 = num2 > this.minimum2 ? num2 : this.minimum2;
            // Track length in pixels along the chosen axis.
            int num3 = this.orientation == Orientation.Horizontal ? this.ClientSize.Width : this.ClientSize.Height;
            if (this.difference != 0M)
            {
                // Scaling uses decimal arithmetic and the int cast truncates toward zero; with a
                // width of 400, value1 50 gives pos1 50*400/100 = 200 and value2 10 gives pos2 40.
                this.pos1 = (int)((this.value1 - this.minimum) * num3 / this.difference);
                this.pos2 = (int)((this.value2 - this.minimum) * num3 / this.difference);
            }
            // Invalidate runs even when difference is zero, so a repaint always follows.
            this.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            // Positions are recomputed before base.OnResize raises Resize, so handlers of that
            // event already see handles scaled to the new size.
            this.Prepare();
            base.OnResize(e);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On explicit disposal, components and its timer are disposed first, and the finally
            // block makes sure base disposal still happens if that throws; the finalizer path only
            // forwards to the base.
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        /// <summary>
        /// Tolerates a null container, so disposal works whether or not InitializeComponent
        /// assigned it.
        /// </summary>
        private void DisposeComponents()
        {
            IContainer components = this.components;
            if (components == null)
                return;
            components.Dispose();
        }

        /// <summary>
        /// Draws the single bar from pos1 to pos2 across the full client height, with 2-pixel
        /// chamfered corners and two grip lines at the points where OnMouseMove switches from a bar
        /// end to the whole bar.
        /// </summary>
        protected void PaintHThumb(Graphics g)
        {
            Color color1 = Color.Black;
            this.pen.Color = color1;
            Size clientSize = this.ClientSize;
            int height = clientSize.Height;
            // Grip offset is an eighth of the span, truncated: pos1 40 and pos2 200 give 20, so
            // the grip lines sit at 60 and 180. Below an 8-pixel span it is 0 and no grip lines
            // are drawn.
            int num1 = (this.pos2 - this.pos1) / 8;
            if (this.BorderStyle != BorderStyle.Fixed3D)
            {
                // Nine points trace the outline from the lower left up, across the top and back,
                // ending where they started; the bottom edge uses height minus 1 so it stays
                // inside the client area.
                Point[] points1 = new Point[9];
                Point point1 = new Point(this.pos1, height - 3);
                points1[0] = point1;
                Point point2 = new Point(this.pos1, 2);
                points1[1] = point2;
                Point point3 = new Point(this.pos1 + 2, 0);
                points1[2] = point3;
                Point point4 = new Point(this.pos2 - 2, 0);
                points1[3] = point4;
                Point point5 = new Point(this.pos2, 2);
                points1[4] = point5;
                Point point6 = new Point(this.pos2, height - 3);
                points1[5] = point6;
                Point point7 = new Point(this.pos2 - 2, height - 1);
                points1[6] = point7;
                Point point8 = new Point(this.pos1 + 2, height - 1);
                points1[7] = point8;
                Point point9 = new Point(this.pos1, height - 3);
                points1[8] = point9;
                g.DrawPolygon(this.pen, points1);
                if (num1 == 0)
                    return;
                int num2 = num1 + this.pos1;
                g.DrawLine(this.pen, num2, 2, num2, height - 3);
                int num3 = this.pos2 - num1;
                g.DrawLine(this.pen, num3, 2, num3, height - 3);
            }
            else
            {
                // The 3D bevel is three open polylines instead of one polygon: white along the
                // left and top edges, gray one pixel inside the right and bottom edges, then black
                // on the outer right and bottom edges, giving a raised look.
                Point[] points1 = new Point[4];
                Point point1 = new Point(this.pos1, height - 3);
                points1[0] = point1;
                Point point2 = new Point(this.pos1, 2);
                points1[1] = point2;
                Point point3 = new Point(this.pos1 + 2, 0);
                points1[2] = point3;
                Point point4 = new Point(this.pos2 - 2, 0);
                points1[3] = point4;
                Color white = Color.White;
                this.pen.Color = white;
                g.DrawLines(this.pen, points1);
                Point[] points2 = new Point[6];
                Point point5 = new Point(this.pos2 - 3, 1);
                points2[0] = point5;
                Point point6 = new Point(this.pos2 - 1, 3);
                points2[1] = point6;
                Point point7 = new Point(this.pos2 - 1, height - 4);
                points2[2] = point7;
                Point point8 = new Point(this.pos2 - 3, height - 2);
                points2[3] = point8;
                Point point9 = new Point(this.pos1 + 3, height - 2);
                points2[4] = point9;
                Point point10 = new Point(this.pos1, height - 4);
                points2[5] = point10;
                Color gray = Color.Gray;
                this.pen.Color = gray;
                g.DrawLines(this.pen, points2);
                Point[] points3 = new Point[6];
                Point point11 = new Point(this.pos2 - 2, 0);
                points3[0] = point11;
                Point point12 = new Point(this.pos2, 2);
                points3[1] = point12;
                Point point13 = new Point(this.pos2, height - 3);
                points3[2] = point13;
                Point point14 = new Point(this.pos2 - 2, height - 1);
                points3[3] = point14;
                Point point15 = new Point(this.pos1 + 2, height - 1);
                points3[4] = point15;
                Point point16 = new Point(this.pos1, height - 3);
                points3[5] = point16;
                Color black = Color.Black;
                this.pen.Color = black;
                g.DrawLines(this.pen, points3);
                if (num1 == 0)
                    return;
                // In 3D mode each grip is a gray line with a white line one pixel to its right, so
                // it reads as a groove; the right grip's gray line sits one pixel further left to
                // make room for its white partner.
                Color gray1 = Color.Gray;
                this.pen.Color = gray1;
                int num2 = num1 + this.pos1;
                g.DrawLine(this.pen, num2, 2, num2, height - 4);
                int num3 = this.pos2 - num1 - 1;
                g.DrawLine(this.pen, num3, 2, num3, height - 4);
                Color white1 = Color.White;
                this.pen.Color = white1;
                int num4 = num1 + this.pos1 + 1;
                g.DrawLine(this.pen, num4, 2, num4, height - 4);
                int num5 = this.pos2 - num1;
                g.DrawLine(this.pen, num5, 2, num5, height - 4);
            }
        }

        /// <summary>
        /// Same bar as PaintHThumb with the axes swapped: pos1 is the top edge, pos2 the bottom
        /// edge, and the bar spans the full client width.
        /// </summary>
        protected void PaintVThumb(Graphics g)
        {
            Color color1 = Color.Black;
            this.pen.Color = color1;
            Size clientSize = this.ClientSize;
            int width = clientSize.Width;
            int num1 = (this.pos2 - this.pos1) / 8;
            if (this.BorderStyle != BorderStyle.Fixed3D)
            {
                Point[] points1 = new Point[9];
                Point point1 = new Point(width - 3, this.pos1);
                points1[0] = point1;
                Point point2 = new Point(2, this.pos1);
                points1[1] = point2;
                Point point3 = new Point(0, this.pos1 + 2);
                points1[2] = point3;
                Point point4 = new Point(0, this.pos2 - 2);
                points1[3] = point4;
                Point point5 = new Point(2, this.pos2);
                points1[4] = point5;
                Point point6 = new Point(width - 3, this.pos2);
                points1[5] = point6;
                Point point7 = new Point(width - 1, this.pos2 - 2);
                points1[6] = point7;
                Point point8 = new Point(width - 1, this.pos1 + 2);
                points1[7] = point8;
                Point point9 = new Point(width - 3, this.pos1);
                points1[8] = point9;
                g.DrawPolygon(this.pen, points1);
                if (num1 == 0)
                    return;
                int num2 = num1 + this.pos1;
                g.DrawLine(this.pen, 2, num2, width - 3, num2);
                int num3 = this.pos2 - num1;
                g.DrawLine(this.pen, 2, num3, width - 3, num3);
            }
            else
            {
                // The bevel order matches the horizontal case, with the white highlight on the top
                // and left edges.
                Point[] points1 = new Point[4];
                Point point1 = new Point(width - 3, this.pos1);
                points1[0] = point1;
                Point point2 = new Point(2, this.pos1);
                points1[1] = point2;
                Point point3 = new Point(0, this.pos1 + 2);
                points1[2] = point3;
                Point point4 = new Point(0, this.pos2 - 2);
                points1[3] = point4;
                Color white = Color.White;
                this.pen.Color = white;
                g.DrawLines(this.pen, points1);
                Point[] points2 = new Point[6];
                Point point5 = new Point(1, this.pos2 - 3);
                points2[0] = point5;
                Point point6 = new Point(3, this.pos2 - 1);
                points2[1] = point6;
                Point point7 = new Point(width - 4, this.pos2 - 1);
                points2[2] = point7;
                Point point8 = new Point(width - 2, this.pos2 - 3);
                points2[3] = point8;
                Point point9 = new Point(width - 2, this.pos1 + 3);
                points2[4] = point9;
                Point point10 = new Point(width - 4, this.pos1);
                points2[5] = point10;
                Color gray = Color.Gray;
                this.pen.Color = gray;
                g.DrawLines(this.pen, points2);
                Point[] points3 = new Point[6];
                Point point11 = new Point(0, this.pos2 - 2);
                points3[0] = point11;
                Point point12 = new Point(2, this.pos2);
                points3[1] = point12;
                Point point13 = new Point(width - 3, this.pos2);
                points3[2] = point13;
                Point point14 = new Point(width - 1, this.pos2 - 2);
                points3[3] = point14;
                Point point15 = new Point(width - 1, this.pos1 + 2);
                points3[4] = point15;
                Point point16 = new Point(width - 3, this.pos1);
                points3[5] = point16;
                Color black = Color.Black;
                this.pen.Color = black;
                g.DrawLines(this.pen, points3);
                if (num1 == 0)
                    return;
                Color gray1 = Color.Gray;
                this.pen.Color = gray1;
                int num2 = num1 + this.pos1;
                g.DrawLine(this.pen, 2, num2, width - 4, num2);
                int num3 = this.pos2 - num1 - 1;
                g.DrawLine(this.pen, 2, num3, width - 4, num3);
                Color white1 = Color.White;
                this.pen.Color = white1;
                int num4 = num1 + this.pos1 + 1;
                g.DrawLine(this.pen, 2, num4, width - 4, num4);
                int num5 = this.pos2 - num1;
                g.DrawLine(this.pen, 2, num5, width - 4, num5);
            }
        }

        /// <summary>
        /// Draws one pointer per handle with the same shape, so equal positions show a single
        /// pointer.
        /// </summary>
        protected void PaintHSliders(Graphics g)
        {
            this.PaintHSlider(g, this.pos1);
            this.PaintHSlider(g, this.pos2);
        }

        protected void PaintVSliders(Graphics g)
        {
            this.PaintVSlider(g, this.pos1);
            this.PaintVSlider(g, this.pos2);
        }

        /// <summary>
        /// Draws a pointer from pos minus 3 to pos plus 3 with its tip at the top edge and its body
        /// running down to near the bottom; DrawPolygon closes the open bottom side back to the
        /// first point.
        /// </summary>
        protected void PaintHSlider(Graphics g, int pos)
        {
            Color color1 = Color.Black;
            this.pen.Color = color1;
            Size clientSize = this.ClientSize;
            int height = clientSize.Height;
            if (this.BorderStyle != BorderStyle.Fixed3D)
            {
                Point[] points = new Point[5];
                Point point1 = new Point(pos - 3, height - 3);
                points[0] = point1;
                Point point2 = new Point(pos - 3, 3);
                points[1] = point2;
                Point point3 = new Point(pos, 0);
                points[2] = point3;
                Point point4 = new Point(pos + 3, 3);
                points[3] = point4;
                Point point5 = new Point(pos + 3, height - 3);
                points[4] = point5;
                g.DrawPolygon(this.pen, points);
            }
            else
            {
                // 3D pointer: white on the left side up to the tip, gray just inside the right
                // side and bottom, and black on the outer right side and bottom.
                Point[] points1 = new Point[3];
                Point point1 = new Point(pos - 3, height - 2);
                points1[0] = point1;
                Point point2 = new Point(pos - 3, 3);
                points1[1] = point2;
                Point point3 = new Point(pos, 0);
                points1[2] = point3;
                Color white = Color.White;
                this.pen.Color = white;
                g.DrawLines(this.pen, points1);
                Point[] points2 = new Point[6];
                Point point4 = new Point(pos, 1);
                points2[0] = point4;
                Point point5 = new Point(pos + 2, 4);
                points2[1] = point5;
                Point point6 = new Point(pos + 2, height - 3);
                points2[2] = point6;
                Point point7 = new Point(pos + 1, height - 2);
                points2[3] = point7;
                Point point8 = new Point(pos - 1, height - 2);
                points2[4] = point8;
                Point point9 = new Point(pos - 2, height - 3);
                points2[5] = point9;
                Color gray = Color.Gray;
                this.pen.Color = gray;
                g.DrawLines(this.pen, points2);
                Point[] points3 = new Point[6];
                Point point10 = new Point(pos, 0);
                points3[0] = point10;
                Point point11 = new Point(pos + 3, 3);
                points3[1] = point11;
                Point point12 = new Point(pos + 3, height - 2);
                points3[2] = point12;
                Point point13 = new Point(pos + 2, height - 1);
                points3[3] = point13;
                Point point14 = new Point(pos - 2, height - 1);
                points3[4] = point14;
                Point point15 = new Point(pos - 3, height - 2);
                points3[5] = point15;
                Color black = Color.Black;
                this.pen.Color = black;
                g.DrawLines(this.pen, points3);
            }
        }

        /// <summary>
        /// Same pointer with the axes swapped: the tip sits at the left edge and the body runs
        /// rightward across the client width.
        /// </summary>
        protected void PaintVSlider(Graphics g, int pos)
        {
            Color color1 = Color.Black;
            this.pen.Color = color1;
            Size clientSize = this.ClientSize;
            int width = clientSize.Width;
            if (this.BorderStyle != BorderStyle.Fixed3D)
            {
                Point[] points = new Point[5];
                Point point1 = new Point(width - 3, pos - 3);
                points[0] = point1;
                Point point2 = new Point(3, pos - 3);
                points[1] = point2;
                Point point3 = new Point(0, pos);
                points[2] = point3;
                Point point4 = new Point(3, pos + 3);
                points[3] = point4;
                Point point5 = new Point(width - 3, pos + 3);
                points[4] = point5;
                g.DrawPolygon(this.pen, points);
            }
            else
            {
                Point[] points1 = new Point[3];
                Point point1 = new Point(width - 2, pos - 3);
                points1[0] = point1;
                Point point2 = new Point(3, pos - 3);
                points1[1] = point2;
                Point point3 = new Point(0, pos);
                points1[2] = point3;
                Color white = Color.White;
                this.pen.Color = white;
                g.DrawLines(this.pen, points1);
                Point[] points2 = new Point[6];
                Point point4 = new Point(1, pos);
                points2[0] = point4;
                Point point5 = new Point(4, pos + 2);
                points2[1] = point5;
                Point point6 = new Point(width - 3, pos + 2);
                points2[2] = point6;
                Point point7 = new Point(width - 2, pos + 1);
                points2[3] = point7;
                Point point8 = new Point(width - 2, pos - 1);
                points2[4] = point8;
                Point point9 = new Point(width - 3, pos - 2);
                points2[5] = point9;
                Color gray = Color.Gray;
                this.pen.Color = gray;
                g.DrawLines(this.pen, points2);
                Point[] points3 = new Point[6];
                Point point10 = new Point(0, pos);
                points3[0] = point10;
                Point point11 = new Point(3, pos + 3);
                points3[1] = point11;
                Point point12 = new Point(width - 2, pos + 3);
                points3[2] = point12;
                Point point13 = new Point(width - 1, pos + 2);
                points3[3] = point13;
                Point point14 = new Point(width - 1, pos - 2);
                points3[4] = point14;
                Point point15 = new Point(width - 2, pos - 3);
                points3[5] = point15;
                Color black = Color.Black;
                this.pen.Color = black;
                g.DrawLines(this.pen, points3);
            }
        }

        /// <summary>
        /// Chooses one of four drawing routines from appearance and orientation; all of them read
        /// pos1 and pos2, so the picture follows whatever Prepare or a drag last stored.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.appearance == DoubleTrackbarControl.TrackbarAppearance.Thumb)
            {
                if (this.orientation == Orientation.Horizontal)
                    this.PaintHThumb(e.Graphics);
                else
                    this.PaintVThumb(e.Graphics);
            }
            else if (this.orientation == Orientation.Horizontal)
                this.PaintHSliders(e.Graphics);
            else
                this.PaintVSliders(e.Graphics);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // x is the pointer coordinate along the track and num1 is the track length, so apart
            // from the cursor choice the rest of the method does not depend on orientation.
            int x;
            int num1;
            if (this.orientation == Orientation.Horizontal)
            {
                x = e.Location.X;
                num1 = this.ClientSize.Width;
            }
            else
            {
                x = e.Location.Y;
                num1 = this.ClientSize.Height;
            }
            // num4 is the span between the handles, taken before any change; val1 is the width of
            // each end zone of the bar, an eighth of the span but at least 1 pixel.
            int num2 = this.pos2;
            int num3 = this.pos1;
            int num4 = num2 - num3;
            int num5 = num4 / 8;
            int num6;
            if (num5 >= 1)
                num6 = num5;
            else
                num6 = 1;
            int val1 = num6;
            switch (this.trackMode)
            {
                // Hover states re-run hit-testing on every move. trackLower and trackHigher are
                // listed too, so moving during left-button stepping can switch to another state,
                // after which OnTimer's switch no longer matches and stepping stops.
                // trackBothLower and trackBothHigher are absent, so right-button stepping ignores
                // movement.
                case DoubleTrackbarControl.TrackMode.none:
                case DoubleTrackbarControl.TrackMode.overValue1:
                case DoubleTrackbarControl.TrackMode.overValue2:
                case DoubleTrackbarControl.TrackMode.overBoth:
                case DoubleTrackbarControl.TrackMode.trackLower:
                case DoubleTrackbarControl.TrackMode.trackHigher:
                    if (this.appearance == DoubleTrackbarControl.TrackbarAppearance.Thumb)
                    {
                        if (this.orientation == Orientation.Horizontal)
                        {
                            // Thumb zones, checked in order, with pos1 40, pos2 200 and val1 20: x
                            // 30 is below the bar, trackLower; x 50 is the left end zone,
                            // overValue1; x 100 is the middle, overBoth; x 185 is the right end
                            // zone up to pos2 plus 1, overValue2; x 250 is above, trackHigher.
                            if (x < num3 - 1)
                            {
                                this.trackMode = DoubleTrackbarControl.TrackMode.trackLower;
                                this.Cursor = Cursors.Default;
                                break;
                            }
                            if (x < num3 + val1)
                            {
                                this.trackMode = DoubleTrackbarControl.TrackMode.overValue1;
                                this.Cursor = Cursors.PanWest;
                                break;
                            }
                            if (x < num2 - val1)
                            {
                                this.trackMode = DoubleTrackbarControl.TrackMode.overBoth;
                                this.Cursor = Cursors.NoMoveHoriz;
                                break;
                            }
                            if (x < num2 + 1)
                            {
                                this.trackMode = DoubleTrackbarControl.TrackMode.overValue2;
                                this.Cursor = Cursors.PanEast;
                                break;
                            }
                            this.trackMode = DoubleTrackbarControl.TrackMode.trackHigher;
                            this.Cursor = Cursors.Default;
                            break;
                        }
                        // Vertical uses the same boundaries along Y, with north and south pan
                        // cursors.
                        if (x < num3 - 1)
                        {
                            this.trackMode = DoubleTrackbarControl.TrackMode.trackLower;
                            this.Cursor = Cursors.Default;
                            break;
                        }
                        if (x < num3 + val1)
                        {
                            this.trackMode = DoubleTrackbarControl.TrackMode.overValue1;
                            this.Cursor = Cursors.PanNorth;
                            break;
                        }
                        if (x < num2 - val1)
                        {
                            this.trackMode = DoubleTrackbarControl.TrackMode.overBoth;
                            this.Cursor = Cursors.NoMoveVert;
                            break;
                        }
                        if (x < num2 + 1)
                        {
                            this.trackMode = DoubleTrackbarControl.TrackMode.overValue2;
                            this.Cursor = Cursors.PanSouth;
                            break;
                        }
                        this.trackMode = DoubleTrackbarControl.TrackMode.trackHigher;
                        this.Cursor = Cursors.Default;
                        break;
                    }
                    // Sliders use a fixed 2-pixel zone on each side of a pointer. Between the
                    // pointers the mode falls back to none, so the range can't be dragged as a
                    // whole, and the cursor is left as it is. When the pointers are closer than 4
                    // pixels, the lower one wins in the overlap.
                    if (x < num3 - 2)
                    {
                        this.trackMode = DoubleTrackbarControl.TrackMode.trackLower;
                        break;
                    }
                    if (x < num3 + 2)
                    {
                        this.trackMode = DoubleTrackbarControl.TrackMode.overValue1;
                        break;
                    }
                    if (x < num2 - 2)
                    {
                        this.trackMode = DoubleTrackbarControl.TrackMode.none;
                        break;
                    }
                    if (x < num2 + 2)
                    {
                        this.trackMode = DoubleTrackbarControl.TrackMode.overValue2;
                        break;
                    }
                    this.trackMode = DoubleTrackbarControl.TrackMode.trackHigher;
                    break;
                case DoubleTrackbarControl.TrackMode.trackValue1:
                    // TrackStartDiff holds the offset between the pointer and the handle at
                    // mouse-down, so the handle keeps that offset instead of jumping to the
                    // pointer. The handle is kept between 0 and the upper handle.
                    int num7 = x - this.TrackStartDiff;
                    this.pos1 = num7;
                    if (num7 < 0)
                        this.pos1 = 0;
                    if (this.pos1 > Math.Min(num2, num1))
                        this.pos1 = Math.Min(num2, num1);
                    // The value comes from the whole range, not range 1: minimum 0, maximum 100, a
                    // 400-pixel track and pos1 101 give 101*100/400 = 25.25. No per-value clamp or
                    // rounding is applied, and the event fires on every move even if the value is
                    // unchanged.
                    this.value1 = new decimal(this.pos1) * this.difference / (decimal)num1 + this.minimum;
                    this.raise_Value1Changed(this, new EventArgs());
                    this.Invalidate();
                    break;
                case DoubleTrackbarControl.TrackMode.trackValue2:
                    int num8 = x - this.TrackStartDiff;
                    this.pos2 = num8;
                    // The upper handle is kept between the lower handle and the track end.
                    if (num8 >= num1)
                        this.pos2 = num1;
                    // This lower clamp runs after the upper one, so if pos1 lay beyond the track
                    // end, pos2 would follow pos1 rather than stay at the end.
                    if (this.pos2 < Math.Max(num3, 0))
                        this.pos2 = Math.Max(num3, 0);
                    // As with the lower handle, the value is scaled from the whole range and not
                    // clamped to minimum2..maximum2.
                    this.value2 = new decimal(this.pos2) * this.difference / (decimal)num1 + this.minimum;
                    this.raise_Value2Changed((object)this, new EventArgs());
                    this.Invalidate();
                    break;
                case DoubleTrackbarControl.TrackMode.trackBoth:
                    // The span captured at the start of the move stays fixed, so the pair slides
                    // together. Example: span 160, track 400, and a pointer placing pos1 at 300
                    // gives pos2 460, past the end, so pos2 becomes 400 and pos1 240.
                    int num9 = num4;
                    int num10 = x - this.TrackStartDiff;
                    int num11 = num10;
                    this.pos1 = num10;
                    this.pos2 = num10 + num9;
                    // A negative start pins the bar to the beginning; the end check runs
                    // afterwards, so if the span equals or exceeds the track, the end pin wins and
                    // pos1 can end at or below 0.
                    if (num11 < 0)
                    {
                        this.pos1 = 0;
                        this.pos2 = num9;
                    }
                    if (this.pos2 >= num1)
                    {
                        this.pos2 = num1;
                        this.pos1 = num1 - num9;
                    }
                    this.value1 = new decimal(this.pos1) * this.difference / (decimal)num1 + this.minimum;
                    this.value2 = new decimal(this.pos2) * this.difference / (decimal)num1 + this.minimum;
                    // Both events fire after both fields are updated, value1 first, so a handler
                    // of either sees the pair already consistent.
                    this.raise_Value1Changed(this, new EventArgs());
                    this.raise_Value2Changed(this, new EventArgs());
                    this.Invalidate();
                    break;
            }
            // The base call raises the MouseMove event after state and values are updated.
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Turns the hover state into an action. Grabbing a handle or the bar starts a drag;
        /// pressing outside the bar starts stepping, which moves the value on that side.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // x1 stays 0 for stepping and for none, so TrackStartDiff then holds the raw pointer
            // coordinate, which only the drag modes read.
            int x1 = 0;
            switch (this.trackMode)
            {
                case DoubleTrackbarControl.TrackMode.overValue1:
                    this.trackMode = DoubleTrackbarControl.TrackMode.trackValue1;
                    x1 = this.pos1;
                    break;
                case DoubleTrackbarControl.TrackMode.overValue2:
                    this.trackMode = DoubleTrackbarControl.TrackMode.trackValue2;
                    x1 = this.pos2;
                    break;
                case DoubleTrackbarControl.TrackMode.overBoth:
                    this.trackMode = DoubleTrackbarControl.TrackMode.trackBoth;
                    // The whole bar is dragged by its lower edge, so TrackStartDiff is measured
                    // from pos1 and trackBoth adds the span to get pos2.
                    x1 = this.pos1;
                    break;
                case DoubleTrackbarControl.TrackMode.trackLower:
                    // The right button moves both values together; any other button steps only
                    // value1 here.
                    if (e.Button == System.Windows.Forms.MouseButtons.Right)
                        this.trackMode = DoubleTrackbarControl.TrackMode.trackBothLower;
                    // The first step happens at once through OnTimer, which also shortens this 500
                    // ms interval to 450 before the first tick.
                    this.timer1.Interval = 500;
                    this.timer1.Enabled = true;
                    this.OnTimer();
                    break;
                case DoubleTrackbarControl.TrackMode.trackHigher:
                    if (e.Button == System.Windows.Forms.MouseButtons.Right)
                        this.trackMode = DoubleTrackbarControl.TrackMode.trackBothHigher;
                    this.timer1.Interval = 500;
                    this.timer1.Enabled = true;
                    this.OnTimer();
                    break;
            }
            int num = this.orientation == Orientation.Horizontal ? e.Location.X : e.Location.Y;
            // Example: pos1 40 grabbed with the pointer at 50 gives TrackStartDiff 10, so a later
            // pointer at 90 puts pos1 at 80.
            int x2 = num - x1;
            this.TrackStartDiff = x2;
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Releasing any button ends drags and stepping; the next mouse move re-runs hit-testing
        /// from none.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.trackMode = DoubleTrackbarControl.TrackMode.none;
            this.timer1.Enabled = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Runs once on mouse-down and then on each tick. Each step changes a value by exactly 1 in
        /// value units and goes through Prepare, which clamps it, so at a limit the value stays put
        /// but the event still fires.
        /// </summary>
        protected void OnTimer()
        {
            switch (this.trackMode)
            {
                case DoubleTrackbarControl.TrackMode.trackLower:
                    this.value1--;
                    this.Prepare();
                    this.raise_Value1Changed(this, new EventArgs());
                    break;
                case DoubleTrackbarControl.TrackMode.trackHigher:
                    this.value2++;
                    this.Prepare();
                    this.raise_Value2Changed(this, new EventArgs());
                    break;
                case DoubleTrackbarControl.TrackMode.trackBothLower:
                    // Moving down, value2 steps before value1; moving up, value1 steps first. Each
                    // step has its own Prepare and event, so handlers see one change at a time.
                    this.value2--;
                    this.Prepare();
                    this.raise_Value2Changed(this, new EventArgs());
                    this.value1--;
                    this.Prepare();
                    this.raise_Value1Changed(this, new EventArgs());
                    break;
                case DoubleTrackbarControl.TrackMode.trackBothHigher:
                    this.value1++;
                    this.Prepare();
                    this.raise_Value1Changed(this, new EventArgs());
                    this.value2++;
                    this.Prepare();
                    this.raise_Value2Changed(this, new EventArgs());
                    break;
            }
            // Each call shrinks the interval by 10 percent with integer division until it reaches
            // 50 ms or less, where it stays: 500, 450, 405, 364, 327 and so on.
            if (this.timer1.Interval <= 50)
                return;
            this.timer1.Interval = this.timer1.Interval * 90 / 100;
        }

        /// <summary>
        /// Creates the container that owns the timer, sets font-based autoscaling from an 8 by 16
        /// base and a 407 by 36 default size, and wires up the timer and the Load and MouseMove
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            Container container = new Container();
            this.components = (IContainer)container;
            this.timer1 = new Timer((IContainer)container);
            this.SuspendLayout();
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            SizeF sizeF = new SizeF(8f, 16f);
            this.AutoScaleDimensions = sizeF;
            this.AutoScaleMode = AutoScaleMode.Font;
            Padding padding = new Padding(4, 4, 4, 4);
            this.Margin = padding;
            this.Name = "DoubleTrackbarControl";
            Size size = new Size(407, 36);
            this.Size = size;
            this.Load += new EventHandler(this.DoubleTrackbarControl_Load);
            this.MouseMove += new MouseEventHandler(this.DoubleTrackbarControl_MouseMove);
            this.ResumeLayout(false);
        }

        private void DoubleTrackbarControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Both handlers are empty; the mouse logic is in the OnMouseMove override, whose base call
        /// raises the MouseMove event that reaches this handler.
        /// </summary>
        private void DoubleTrackbarControl_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Each tick of the repeat timer runs one stepping pass.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) => this.OnTimer();

        /// <summary>
        /// The over states mean the pointer rests on a handle or the bar with no button pressed;
        /// the track states mean a drag or stepping is in progress. trackLower and trackHigher are
        /// set on hover and stay through the press, while trackBothLower and trackBothHigher are
        /// entered only from a right-button mouse-down.
        /// </summary>
        public enum TrackMode
        {
            none,
            overValue1,
            overValue2,
            overBoth,
            overLower,
            overHigher,
            trackValue1,
            trackValue2,
            trackBoth,
            trackLower,
            trackHigher,
            trackBothLower,
            trackBothHigher,
        }

        /// <summary>
        /// SelectionRange and Normal are aliases with the same underlying values as Thumb and
        /// Sliders, so they compare equal and draw identically.
        /// </summary>
        public enum TrackbarAppearance
        {
            Thumb,
            Sliders,
            SelectionRange = Thumb,
            Normal = Sliders,
        }
    }
}
