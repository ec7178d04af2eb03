// Stands in for the chart control of System.Windows.Forms.DataVisualization, which Mono ships only
// as stubs that throw NotImplementedException (BeginInit, ChartAreas.Add, Series.Add ...). It keeps
// the chart's areas, series, legends and titles and draws line and point series in one plot area,
// scaled to the data; only what CompactPlusConnect (002) uses.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public TitleCollection Titles { get; } = new TitleCollection();

        public Chart()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public event EventHandler<ChartPaintEventArgs> PrePaint;
        private ChartGraphics lastGraphics;

        /// <summary>
        /// The data point drawn within 5 pixels of (x, y), if any.
        /// </summary>
        public HitTestResult HitTest(int x, int y)
        {
            // Only data points are found in this stub, and none before the first paint; the real
            // HitTest also reports axes, legends, titles and the plot area.
            var result = new HitTestResult();
            if (lastGraphics == null)
                return result;
            foreach (DataPoint point in Series.SelectMany(s => s.Points))
            {
                PointF p = lastGraphics.GetAbsolutePoint(new PointF((float)lastGraphics.GetPositionFromAxis("", AxisName.X, point.XValue), (float)lastGraphics.GetPositionFromAxis("", AxisName.Y, point.YValues[0])));
                if (Math.Abs(p.X - x) <= 5 && Math.Abs(p.Y - y) <= 5)
                {
                    result.ChartElementType = ChartElementType.DataPoint;
                    result.Object = point;
                }
            }
            return result;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle plot = new Rectangle(30, 10, Math.Max(1, Width - 40), Math.Max(1, Height - 30));
            e.Graphics.DrawRectangle(Pens.Gray, plot);
            var points = Series.SelectMany(s => s.Points).ToList();
            // Scaling comes from the data alone; unlike the real chart, axis Minimum, Maximum, the
            // zoomed view and the secondary Y axis are ignored, and legends and titles are never
            // drawn.
            double xMin = points.Count == 0 ? 0 : points.Min(p => p.XValue), xMax = points.Count == 0 ? 1 : points.Max(p => p.XValue);
            double yMin = points.Count == 0 ? 0 : points.Min(p => p.YValues[0]), yMax = points.Count == 0 ? 1 : points.Max(p => p.YValues[0]);
            var chartGraphics = new ChartGraphics(e.Graphics, ClientRectangle, plot, xMin, xMax, yMin, yMax);
            lastGraphics = chartGraphics;
            PrePaint?.Invoke(this, new ChartPaintEventArgs(chartGraphics));
            Func<DataPoint, PointF> toPixel = p => chartGraphics.GetAbsolutePoint(new PointF(
                (float)chartGraphics.GetPositionFromAxis("", AxisName.X, p.XValue), (float)chartGraphics.GetPositionFromAxis("", AxisName.Y, p.YValues[0])));
            foreach (Series series in Series)
            {
                PointF[] pixels = series.Points.Select(toPixel).ToArray();
                using (Pen pen = new Pen(series.Color.IsEmpty ? Color.Blue : series.Color, Math.Max(1, series.BorderWidth)))
                {
                    if (series.ChartType == SeriesChartType.Line && pixels.Length > 1)
                        e.Graphics.DrawLines(pen, pixels);
                    else
                        foreach (PointF p in pixels)
                            e.Graphics.DrawEllipse(pen, p.X - 2, p.Y - 2, 4, 4);
                }
            }
        }
    }

    public enum AxisName { X, Y, X2, Y2 }
    public enum AxisType { Primary, Secondary }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }
    public enum Docking { Top, Right, Bottom, Left }
    public enum ChartElementType { Nothing, DataPoint }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; set; }
        public object Object { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    public class LabelStyle
    {
        public Color ForeColor { get; set; } = Color.Black;
        public string Format { get; set; } = "";
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    /// <summary>
    /// Positions are in percent of the chart (0 to 100), as the chart library measures them.
    /// </summary>
    public class ChartGraphics
    {
        private readonly Rectangle bounds;
        private readonly Rectangle plot;
        private readonly double xMin, xMax, yMin, yMax;

        public Graphics Graphics { get; }

        public ChartGraphics(Graphics graphics, Rectangle bounds, Rectangle plot, double xMin, double xMax, double yMin, double yMax)
        {
            Graphics = graphics;
            this.bounds = bounds;
            this.plot = plot;
            this.xMin = xMin;
            this.xMax = xMax > xMin ? xMax : xMin + 1;
            this.yMin = yMin;
            this.yMax = yMax > yMin ? yMax : yMin + 1;
        }

        /// <summary>
        /// The chart area name is ignored here, whereas the real chart looks up the named area.
        /// </summary>
        public double GetPositionFromAxis(string chartAreaName, AxisName axis, double value)
        {
            if (axis == AxisName.X || axis == AxisName.X2)
                return 100.0 * (plot.Left + (value - xMin) / (xMax - xMin) * plot.Width) / Math.Max(1, bounds.Width);
            return 100.0 * (plot.Bottom - (value - yMin) / (yMax - yMin) * plot.Height) / Math.Max(1, bounds.Height);
        }

        public PointF GetAbsolutePoint(PointF point)
        {
            return new PointF(point.X * bounds.Width / 100f, point.Y * bounds.Height / 100f);
        }
    }

    public class ChartPaintEventArgs : EventArgs
    {
        public ChartGraphics ChartGraphics { get; }

        public ChartPaintEventArgs(ChartGraphics chartGraphics)
        {
            ChartGraphics = chartGraphics;
        }
    }

    public class ChartNamedElement
    {
        public string Name { get; set; } = "";
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        public T this[string name] => this.First(e => e.Name == name);
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea> { }
    public class SeriesCollection : ChartNamedElementCollection<Series> { }
    public class LegendCollection : ChartNamedElementCollection<Legend> { }
    public class TitleCollection : ChartNamedElementCollection<Title> { }

    public class ChartArea : ChartNamedElement
    {
        public Axis AxisX { get; } = new Axis("X");
        public Axis AxisY { get; } = new Axis("Y");
        public Axis AxisX2 { get; } = new Axis("X2");
        public Axis AxisY2 { get; } = new Axis("Y2");
        public Axis[] Axes => new[] { AxisX, AxisY, AxisX2, AxisY2 };
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();

        public ChartArea() { }
        public ChartArea(string name) { Name = name; }
    }

    public class Axis
    {
        public string AxisName { get; }
        public string Title { get; set; } = "";
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid { Enabled = false };
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public bool IsStartedFromZero { get; set; } = true;
        public double Crossing { get; set; } = double.NaN;

        public Axis(string name) { AxisName = name; }
    }

    public class AxisScrollBar
    {
        public bool Enabled { get; set; }
    }

    public class AxisScaleView
    {
        public bool Zoomable { get; set; }
        public double ViewMinimum { get; private set; } = double.NaN;
        public double ViewMaximum { get; private set; } = double.NaN;

        public void Zoom(double viewStart, double viewEnd)
        {
            ViewMinimum = viewStart;
            ViewMaximum = viewEnd;
        }
    }

    public class Cursor
    {
        public bool IsUserSelectionEnabled { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        public Docking Docking { get; set; } = Docking.Right;
        public Legend() { }
        public Legend(string name) { Name = name; }
    }

    public class Title : ChartNamedElement
    {
        public string Text { get; set; } = "";
        public Title() { }
        public Title(string text) { Text = text; }
    }

    public enum SeriesChartType { Point, Line }

    public class Series : ChartNamedElement
    {
        public DataPointCollection Points { get; } = new DataPointCollection();
        /// <summary>
        /// The default is Line in this stub; the real Series defaults to Column.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public string LegendText { get; set; } = "";
        public Color Color { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public bool IsVisibleInLegend { get; set; } = true;
        public AxisType YAxisType { get; set; }

        public Series() { }
        public Series(string name) { Name = name; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];

        public DataPoint() { }
        public DataPoint(double x, double y) { XValue = x; YValues = new[] { y }; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public int AddXY(object xValue, params object[] yValue)
        {
            // Only the first Y value is kept, whereas the real chart stores all of them.
            Add(new DataPoint(Convert.ToDouble(xValue), Convert.ToDouble(yValue[0])));
            return Count - 1;
        }
    }
}
