/*
 * A user control that plots two draggable points, P1 drawn as "Low" and P2 as "High", over a
 * dotted value grid with labelled axes. CalculateDrawingPoints fills the plot edges, grid step and
 * pixel scale, which painting and the two coordinate conversions then read. Mouse handlers move
 * each point through the states None, Over and Drag. While a point is dragged, each move writes a
 * new ValuePoint into the Line, whose change events this control forwards to its own subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace CompactPlusConnect
{
    public partial class SlopeSelection : UserControl
    {
        #region Fields & Properties
        #region Event OnP1ValueChanged
        /// <summary>
        /// Backing delegate for OnP1ValueChanged; it is invoked only from OnP1Value_Changed, when
        /// the Line reports a new P1.
        /// </summary>
        private EventHandler onP1ValueChanged;
        public event EventHandler OnP1ValueChanged
        {
            // Adds without a lock: it combines from a snapshot and stores the result only if
            // CompareExchange finds the field still holding that snapshot, otherwise it retries
            // with the newer delegate, so concurrent subscriptions are not lost.
            add
            {
                EventHandler handler = onP1ValueChanged;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onP1ValueChanged, newHandler, assumed);
                }
                while (handler != assumed);
            }
            // Same retry loop as add; removing a handler that is not subscribed leaves the list
            // unchanged, and removing the last one sets the field to null.
            remove
            {
                EventHandler handler = onP1ValueChanged;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onP1ValueChanged, newHandler, assumed);
                }
                while (handler != assumed);
            }
        }
        #endregion
        #region Event OnP2ValueChanged
        private EventHandler onP2ValueChanged;
        public event EventHandler OnP2ValueChanged
        {
            add
            {
                EventHandler handler = onP2ValueChanged;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onP2ValueChanged, newHandler, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                EventHandler handler = onP2ValueChanged;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onP2ValueChanged, newHandler, assumed);
                }
                while (handler != assumed);
            }
        }
        #endregion
        #region XMin
        private decimal xMin;
        [Category("MyCategory")]
        public decimal XMin
        {
            get { return xMin; }
            // Each limit change recomputes the whole geometry and repaints at once; equal or
            // reversed limits are traced in CalculateDrawingPoints.
            set { xMin = value; CalculateDrawingPoints(); pictureBox1.Invalidate(); }
        }
        #endregion
        #region XMax
        private decimal xMax;
        [Category("MyCategory")]
        public decimal XMax
        {
            get { return xMax; }
            set { xMax = value; CalculateDrawingPoints(); pictureBox1.Invalidate(); }
        }
        #endregion
        #region YMin
        private decimal yMin;
        [Category("MyCategory")]
        public decimal YMin
        {
            get { return yMin; }
            set { yMin = value; CalculateDrawingPoints(); pictureBox1.Invalidate(); }
        }
        #endregion
        #region YMax
        private decimal yMax;
        [Category("MyCategory")]
        public decimal YMax
        {
            get { return yMax; }
            set { yMax = value; CalculateDrawingPoints(); pictureBox1.Invalidate(); }
        }
        #endregion
        #region Line
        /// <summary>
        /// The constructor subscribes to the events of this initial instance; assigning Line stores
        /// the new object without repainting or moving those subscriptions.
        /// </summary>
        private Line line = new Line();
        [Category("MyCategory")]
        public Line Line
        {
            get { return line; }
            set { line = value; }
        }
        #endregion

        /// <summary>
        /// One decimal for every axis label and for measuring label sizes, e.g. 12.345 prints as
        /// "12.3".
        /// </summary>
        private string doubleFormat = "0.0";
        private Padding axisPadding = new Padding(3);
        /// <summary>
        /// Measured size of the XMin label, used as the size of every x label when reserving room
        /// and spacing grid lines.
        /// </summary>
        private Size xDescription;
        /// <summary>
        /// Measured size of the YMax label, used likewise for every y label.
        /// </summary>
        private Size yDescription;
        private Font axisFont;

        private int xMaxLineCount;
        private int yMaxLineCount;

        /// <summary>
        /// Pixel edges of the plot area; pixel y grows downward, so dBottom is greater than dTop
        /// and values rise upward from dBottom.
        /// </summary>
        private int dLeft;
        private int dRight;
        private int dTop;
        private int dBottom;
        /// <summary>
        /// Value distance between neighbouring grid lines, always a 1-2-5 step from RoundUp.
        /// </summary>
        private decimal yMinorDist;
        private decimal xMinorDist;
        /// <summary>
        /// Pixels per value unit; starting at 1 keeps the conversions finite before the first
        /// calculation.
        /// </summary>
        private decimal yPixelPerValue = 1;
        private decimal xPixelPerValue = 1;

        #region Calculated Properties
        private Point origin { get { return new Point(dLeft, dBottom); } }
        private Point endUpperLeft { get { return new Point(dLeft, dTop); } }
        private Point endLowerRight { get { return new Point(dRight, dBottom); } }
        private Size dSize { get { return new Size(dRight - dLeft, dBottom - dTop); } }
        private decimal YDiff { get { return YMax - YMin; } }
        private decimal XDiff { get { return XMax - XMin; } }
        #endregion
        #region MouseState
        private MouseState p1MouseState = MouseState.None;
        /// <summary>
        /// The setter repaints only on a real change, so mouse moves that keep the state cause no
        /// redraw.
        /// </summary>
        private MouseState P1MouseState
        {
            get { return p1MouseState; }
            set
            {
                if (value != p1MouseState)
                {
                    p1MouseState = value;
                    pictureBox1.Invalidate();
                }
            }
        }
        private MouseState p2MouseState = MouseState.None;
        private MouseState P2MouseState
        {
            get { return p2MouseState; }
            set
            {
                if (value != p2MouseState)
                {
                    p2MouseState = value;
                    pictureBox1.Invalidate();
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Listens to the Line's point events so a drag, which replaces P1 or P2, reaches this
        /// control's own events.
        /// </summary>
        public SlopeSelection()
        {
            InitializeComponent();

            line.OnP1ValueChanged += new EventHandler(OnP1Value_Changed);
            line.OnP2ValueChanged += new EventHandler(OnP2Value_Changed);
        }

        /// <summary>
        /// Derives the plot area and scales from the current font, size and limits. It runs on Load,
        /// on each change of a limit and on a resize.
        /// </summary>
        private void CalculateDrawingPoints()
        {
            axisFont = this.Font;
            xDescription = TextRenderer.MeasureText(XMin.ToString(doubleFormat), axisFont);
            yDescription = TextRenderer.MeasureText(YMax.ToString(doubleFormat), axisFont);

            // Example on the 321×249 picture box with 3 px padding and 25×13 labels: dLeft = 28,
            // dRight = 321 - 12 - 3 = 306, dBottom = 249 - 13 - 3 = 233, dTop = 3 + 6 = 9, a
            // 278×224 plot; the half-label margins leave room for the end labels.
            dLeft = yDescription.Width + axisPadding.Left;
            dRight = pictureBox1.Width - (xDescription.Width / 2) - axisPadding.Right;
            dBottom = pictureBox1.Height - xDescription.Height - axisPadding.Bottom;
            dTop = axisPadding.Top + (yDescription.Height / 2);

            // Divides by 1.2 to keep about 20% of a label's size as gap. Example: 300 px width /
            // 25 px label = 12, / 1.2 = 10 lines. Integer division happens first. At least one
            // line is kept on a tiny control, so the next division has a nonzero divisor.
            xMaxLineCount = Math.Max(1, (int)((dSize.Width / xDescription.Width) / 1.2));
            yMaxLineCount = Math.Max(1, (int)((dSize.Height / yDescription.Height) / 1.2));

            // Continuing with limits 0..100 and 0..50: 278/25 = 11, divided by 1.2 gives 9 lines,
            // and 100/9 = 11.1 rounds up to a step of 20; 224/13 = 17 gives 14 lines, and 50/14 =
            // 3.57 rounds up to 5.
            xMinorDist = RoundUp(XDiff / xMaxLineCount);
            yMinorDist = RoundUp(YDiff / yMaxLineCount);

            // Recounts whole steps in the range: 100/20 = 5 and 50/5 = 10. Equal limits give step
            // 0.001 and count 0, reversed limits a negative count; neither draws a grid line.
            xMaxLineCount = (int)(XDiff / xMinorDist);
            yMaxLineCount = (int)(YDiff / yMinorDist);

            // Equal limits would divide by zero, so the scale falls back to 1. Example: 224/50 =
            // 4.48 px per y unit and 278/100 = 2.78 per x unit; reversed limits give a negative
            // scale.
            yPixelPerValue = (YMax - YMin) == 0 ? 1 : (dBottom - dTop) / (decimal)(YMax - YMin);
            xPixelPerValue = (XMax - XMin) == 0 ? 1 : (dRight - dLeft) / (decimal)(XMax - XMin);
        }

        /// <summary>
        /// Returns the smallest 1, 2 or 5 times a power of ten, from 0.001 up to 500, that is at
        /// least d; larger d gives 1000 and zero or negative d gives 0.001. Example: 11.1 gives 20,
        /// 3.57 gives 5, 0.3 gives 0.5.
        /// </summary>
        private decimal RoundUp(decimal d)
        {
            decimal s = 1m / 1000;
            while (s < 1000)
            {
                if (d <= s) return s;
                if (d <= s * 2) return s * 2;
                if (d <= s * 5) return s * 5;
                s = s * 10;
            }

            return 1000;
        }

        /// <summary>
        /// Draws back to front: white background, axes, end labels, dotted grid with value labels,
        /// then the two point markers on top.
        /// </summary>
        private void PaintPictureBox(Graphics g)
        {            
            g.FillRectangle(Brushes.White, pictureBox1.ClientRectangle);
            g.DrawLine(Pens.Black, origin, endUpperLeft);
            g.DrawLine(Pens.Black, origin, endLowerRight);

            // The XMin label is centred under the origin and the XMax label under dRight, using
            // the XMin label's width for both.
            g.DrawString(XMin.ToString(doubleFormat), axisFont, Brushes.Black, new Point(dLeft - (xDescription.Width / 2), dBottom + axisPadding.Bottom));
            g.DrawString(XMax.ToString(doubleFormat), axisFont, Brushes.Black, new Point(dRight - (xDescription.Width / 2), dBottom + axisPadding.Bottom));
            // Y labels start at x = 0 and are centred vertically on their line; dLeft reserves the
            // YMax label's width for them.
            g.DrawString(YMin.ToString(doubleFormat), axisFont, Brushes.Black, new Point(0, dBottom - (yDescription.Height / 2)));
            g.DrawString(YMax.ToString(doubleFormat), axisFont, Brushes.Black, new Point(0, dTop - (yDescription.Height / 2)));

            // Created on each paint and disposed after the grid; the shared Pens and Brushes
            // objects are not disposed.
            Pen dotPen = new Pen(Brushes.Black, 1f);
            dotPen.DashStyle = DashStyle.Dot;

            //y-Längen-Striche und -Werte
            for (int y = 1; y < yMaxLineCount; y++)
            {
                // Lines run from 1 to count - 1, so none is drawn over the x axis or at the final
                // step. Example: step 5 at 4.48 px puts y = 1 at 233 - 22 = 211, with 22.4
                // truncated.
                int l = dBottom - (int)(y * yMinorDist * yPixelPerValue);
                g.DrawLine(dotPen, dLeft, l, dRight, l);
                // Values count up from YMin, so YMin 3 with step 5 labels 8, 13, 18 rather than
                // round multiples.
                g.DrawString((YMin + y * yMinorDist).ToString(doubleFormat), axisFont, Brushes.Black, new Point(0, l - yDescription.Height / 2));
            }

            //x-Längen-Striche und -Werte
            for (int x = 1; x < xMaxLineCount; x++)
            {
                // Same scheme along x: step 20 at 2.78 px puts x = 1 at 28 + 55 = 83 px, labelled
                // XMin + 20.
                int l = dLeft + (int)(x * xMinorDist * xPixelPerValue);
                g.DrawLine(dotPen, l, dBottom, l, dTop);
                g.DrawString((XMin + x * xMinorDist).ToString(doubleFormat), axisFont, Brushes.Black, new Point(l - xDescription.Width / 2, dBottom + axisPadding.Bottom));
            }
            dotPen.Dispose();

            Point pP1 = ToPixelPoint(line.P1);
            PaintPoint(g, pP1, 3, "Low", P1MouseState);
            Point pP2 = ToPixelPoint(line.P2);
            PaintPoint(g, pP2, 3, "High", P2MouseState);
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            PaintPictureBox(g);
        }

        /// <summary>
        /// d is half the marker's side; the name is drawn with its top-left corner at the point, so
        /// it sits below and right of the marker's centre.
        /// </summary>
        private void PaintPoint(Graphics g, Point p, int d, string name, MouseState mouseState)
        {
            g.DrawRectangle(Pens.Black, p.X - d, p.Y - d, 2 * d, 2 * d);
            g.DrawString(name, axisFont, Brushes.Black, ToFloatPoint(p));

            if (mouseState == MouseState.Over)
            {
                // Hover adds a second square of twice the half-side, e.g. 12 px across for d = 3.
                g.DrawRectangle(Pens.Black, p.X - 2 * d, p.Y - 2 * d, 4 * d, 4 * d);
            }
            if (mouseState == MouseState.Drag)
            {
                PaintArrows(g, p, d);
            }
        }

        private void PaintArrows(Graphics g, Point p, int length)
        {
            // Scales the marker half-side by 4, so 3 gives 12 px. Each of the four arrows has a
            // shaft from 12 to 36 px out and two head strokes meeting at its tip from 24 px out.
            length *= 4;
            //rechts
            g.DrawLine(Pens.Black, p.X + length, p.Y, p.X + 3 * length, p.Y);
            g.DrawLine(Pens.Black, p.X + 2 * length, p.Y + length, p.X + 3 * length, p.Y);
            g.DrawLine(Pens.Black, p.X + 2 * length, p.Y - length, p.X + 3 * length, p.Y);
            //links
            g.DrawLine(Pens.Black, p.X - length, p.Y, p.X - 3 * length, p.Y);
            g.DrawLine(Pens.Black, p.X - 2 * length, p.Y + length, p.X - 3 * length, p.Y);
            g.DrawLine(Pens.Black, p.X - 2 * length, p.Y - length, p.X - 3 * length, p.Y);
            //unten
            g.DrawLine(Pens.Black, p.X, p.Y + length, p.X, p.Y + 3 * length);
            g.DrawLine(Pens.Black, p.X + length, p.Y + 2 * length, p.X, p.Y + 3 * length);
            g.DrawLine(Pens.Black, p.X - length, p.Y + 2 * length, p.X, p.Y + 3 * length);
            //oben
            g.DrawLine(Pens.Black, p.X, p.Y - length, p.X, p.Y - 3 * length);
            g.DrawLine(Pens.Black, p.X + length, p.Y - 2 * length, p.X, p.Y - 3 * length);
            g.DrawLine(Pens.Black, p.X - length, p.Y - 2 * length, p.X, p.Y - 3 * length);
        }

        private void SlopeSelection_Load(object sender, EventArgs e)
        {
            CalculateDrawingPoints();
        }

        /// <summary>
        /// The picture box fills the control, so any size change moves the plot edges and needs a
        /// new layout and repaint.
        /// </summary>
        private void pictureBox1_Resize(object sender, EventArgs e)
        {
            CalculateDrawingPoints();
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Inverse of ToPixelPoint, without clamping, so a drag beyond the plot gives values
        /// outside the limits. Example: pixel x 83 with dLeft 28 and 2.78 px per unit gives 55 /
        /// 2.78 ≈ 19.78.
        /// </summary>
        private ValuePoint ToValuePoint(Point p)
        {
            decimal x = ((decimal)(p.X - dLeft)) / xPixelPerValue + XMin;
            decimal y = ((decimal)(dBottom - p.Y)) / yPixelPerValue + YMin;
            return new ValuePoint(x, y);
        }
        private PointF ToFloatPoint(Point p)
        {
            return new PointF(p.X, p.Y);
        }
        /// <summary>
        /// The int casts truncate, so value 20 at 2.78 px maps to 83.6 and then 83, and a pixel to
        /// value to pixel round trip can shift by one pixel.
        /// </summary>
        private Point ToPixelPoint(ValuePoint p)
        {
            int x = (int)(((p.X - XMin) * xPixelPerValue) + dLeft);
            int y = (int)(dBottom - (p.Y - YMin) * yPixelPerValue);
            return new Point(x, y);
        }

        /// <summary>
        /// Entering the hit box turns None into Over but leaves an active Drag alone; an undefined
        /// enum value throws.
        /// </summary>
        private MouseState HoverOver(MouseState mouseState)
        {
            switch (mouseState)
            {
                case MouseState.None:
                case MouseState.Over:
                    return MouseState.Over;
                case MouseState.Drag:
                    return MouseState.Drag;
                default:
                    throw new ArgumentException("Unknown MouseState " + mouseState);
            }
        }
        /// <summary>
        /// Leaving the hit box clears Over back to None, again keeping Drag.
        /// </summary>
        private MouseState HoverOff(MouseState mouseState)
        {
            switch (mouseState)
            {
                case MouseState.None:
                case MouseState.Over:
                    return MouseState.None;
                case MouseState.Drag:
                    return MouseState.Drag;
                default:
                    throw new ArgumentException("Unknown MouseState " + mouseState);
            }
        }

        /// <summary>
        /// Any mouse button starts a drag of each hovered point; if both markers lie under the
        /// cursor, both are dragged together.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (P1MouseState == MouseState.Over)
            {
                P1MouseState = MouseState.Drag;
            }
            if (P2MouseState == MouseState.Over)
            {
                P2MouseState = MouseState.Drag;
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // Rectangle.Contains includes the left and top edges but not the right and bottom, so
            // a marker counts when it is up to 4 px left of or above the cursor and up to 3 px
            // right of or below it.
            Rectangle rect = new Rectangle(e.X - 4, e.Y - 4, 8, 8);

            if (P1MouseState != MouseState.Drag)
            {
                if (rect.Contains(ToPixelPoint(line.P1)))
                {
                    P1MouseState = HoverOver(P1MouseState);
                }
                else
                {
                    P1MouseState = HoverOff(P1MouseState);
                }
            }
            else
            {
                // Assigns a new ValuePoint, which makes the Line raise OnP1ValueChanged and
                // thereby this control's event. The state stays Drag, so its setter will not
                // repaint, and Invalidate is needed.
                Line.P1 = ToValuePoint(e.Location);
                pictureBox1.Invalidate();
            }

            if (P2MouseState != MouseState.Drag)
            {
                if (rect.Contains(ToPixelPoint(line.P2)))
                {
                    P2MouseState = HoverOver(P2MouseState);
                }
                else
                {
                    P2MouseState = HoverOff(P2MouseState);
                }
            }
            else
            {
                Line.P2 = ToValuePoint(e.Location);
                pictureBox1.Invalidate();
            }
        }

        /// <summary>
        /// Release returns to Over rather than None, since the cursor is still on the marker; the
        /// next move's hit test settles the state.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if(P1MouseState == MouseState.Drag) P1MouseState = MouseState.Over;
            if(P2MouseState == MouseState.Drag) P2MouseState = MouseState.Over;
        }

        /// <summary>
        /// Forwards the Line's notification to subscribers, with the Line as sender and null event
        /// args.
        /// </summary>
        private void OnP1Value_Changed(object sender, EventArgs e)
        {
            if (onP1ValueChanged != null)
            {
                onP1ValueChanged(sender, e);
            }
        }
        private void OnP2Value_Changed(object sender, EventArgs e)
        {
            if (onP2ValueChanged != null)
            {
                onP2ValueChanged(sender, e);
            }
        }
    }

    /// <summary>
    /// A decimal coordinate pair that announces changes; the converter lets a property grid expand
    /// it into X and Y.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ValuePoint
    {
        #region Event OnValueChanged
        private EventHandler onValueChanged;
        public event EventHandler OnValueChanged
        {
            add
            {
                EventHandler handler = onValueChanged;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onValueChanged, newHandler, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                EventHandler handler = onValueChanged;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onValueChanged, newHandler, assumed);
                }
                while (handler != assumed);
            }
        }
        #endregion
        #region X
        private decimal x;
        public decimal X
        {
            get { return x; }
            set
            {
                // Raises only on a real change, with the point as sender and null args; setting an
                // equal value raises nothing.
                if (x != value)
                {
                    x = value;
                    if (onValueChanged != null)
                    {
                        onValueChanged(this, null);
                    }
                }
            }
        }
        #endregion
        #region Y
        private decimal y;
        public decimal Y
        {
            get { return y; }
            set
            {
                if (y != value)
                {
                    y = value;
                    if (onValueChanged != null)
                    {
                        onValueChanged(this, null);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Goes through the setters, but no handler can be attached yet, so construction raises
        /// nothing.
        /// </summary>
        public ValuePoint(decimal x, decimal y)
        {
            X = x;
            Y = y;
        }
        public ValuePoint() { }
    }

    /// <summary>
    /// Holds the two endpoints and reports when either is replaced.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Line
    {
        #region Event OnP1ValueChanged
        private EventHandler onP1ValueChanged;
        public event EventHandler OnP1ValueChanged
        {
            add
            {
                EventHandler handler = onP1ValueChanged;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onP1ValueChanged, newHandler, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                EventHandler handler = onP1ValueChanged;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onP1ValueChanged, newHandler, assumed);
                }
                while (handler != assumed);
            }
        }
        #endregion
        #region Event OnP2ValueChanged
        private EventHandler onP2ValueChanged;
        public event EventHandler OnP2ValueChanged
        {
            add
            {
                EventHandler handler = onP2ValueChanged;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onP2ValueChanged, newHandler, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                EventHandler handler = onP2ValueChanged;
                EventHandler assumed;
                do
                {
                    assumed = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref onP2ValueChanged, newHandler, assumed);
                }
                while (handler != assumed);
            }
        }
        #endregion
        #region P1
        private ValuePoint p1 = new ValuePoint();
        public ValuePoint P1
        {
            get { return p1; }
            set
            {
                // Raises on every assignment, even of the same instance; changing P1.X or P1.Y in
                // place does not raise it, since Line does not listen to the point's own event.
                p1 = value;
                if (onP1ValueChanged != null)
                {
                    onP1ValueChanged(this, null);
                }
            }
        }
        #endregion
        #region P2
        private ValuePoint p2 = new ValuePoint();
        public ValuePoint P2
        {
            get { return p2; }
            set {
                p2 = value;
                if (onP2ValueChanged != null)
                {
                    onP2ValueChanged(this, null);
                }
            }
        }
        #endregion
    }
}
