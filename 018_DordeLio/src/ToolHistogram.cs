/*
 * Draws a histogram of class counts in a dockable window: bars over an X axis of temperatures,
 * with the Y axis shown as counts or as percent of PixelCount. The caller sets the ranges,
 * ClassData, ClassCount and the statistics through the properties. Most setters that change
 * geometry call CalcDiagRect, which caches the axis origin, the scales, the bar width and the
 * per-class palette colors in fields and then invalidates. ToolHistogram_Paint only reads those
 * cached fields, so ClassData must hold at least ClassCount entries before the next paint. Resize
 * stores the client rectangle and reruns the layout.
 */
namespace DordeLio
{
    using Microsoft.Win32.SafeHandles;
    using DordeLio;
    using DordeLio.Temperature;
    using WeifenLuo.WinFormsUI.Docking;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Principal;
    using System.Windows.Forms;

    public class ToolHistogram : DockContent
    {
        /// <summary>
        /// Formats the X-axis labels from MinRangeX and MaxRangeX; DeltaTMode and ShowADUs change
        /// only this instance.
        /// </summary>
        private DordeLio.Temperature.Temperature Temperature;
        /// <summary>
        /// Formats the mean in the statistics line; ShowUnit is turned off for it in the
        /// constructor.
        /// </summary>
        private DordeLio.Temperature.Temperature TemperatureMean;
        /// <summary>
        /// Formats sigma, the square root of Variance, as a temperature difference without a unit.
        /// </summary>
        private DordeLio.Temperature.Temperature TemperatureSigma;
        /// <summary>
        /// Visibility captured by HideExt, so ShowExt reshows the window only if it was visible
        /// before.
        /// </summary>
        private bool MustRestore;
        public ResourceManager rm;
        /// <summary>
        /// Full color palette that CalcDiagRect samples into one color per class when
        /// UsePaletteColors is on.
        /// </summary>
        public Color[] paletteData;
        /// <summary>
        /// One color per class, rebuilt by CalcDiagRect; null when palette coloring is off or
        /// PaletteData is null.
        /// </summary>
        public Color[] paletteClassesData;
        public DordeLio.ConfigConf.ExtColorsSection extColors;
        /// <summary>
        /// Count per class, read by index 0..ClassCount-1 during paint; null after Reset.
        /// </summary>
        public int[] ClassData;
        public ushort ClassCount;
        public ushort ClassSize;
        protected bool m_UsePaletteColors;
        protected bool m_DisplayCurrentTemp;
        protected bool m_DisplayMeanSigma;
        protected bool m_DisplayValues;
        protected bool m_DisplaySource;
        protected float m_MinRangeX;
        protected float m_MaxRangeX;
        protected float m_MinX;
        protected float m_MaxX;
        protected float m_Cur;
        /// <summary>
        /// Y range limits kept as percent of m_PixelCount so that they survive a change of
        /// PixelCount.
        /// </summary>
        protected float m_MinRangeY_Percent;
        protected float m_MaxRangeY_Percent;
        /// <summary>
        /// Visible Y range in counts; Reset sets 0..1000.
        /// </summary>
        protected int m_MinRangeY;
        protected int m_MaxRangeY;
        protected int m_MinY;
        protected int m_MaxY;
        protected int m_PixelCount;
        protected float m_Mean;
        protected float m_Variance;
        protected string m_SourceName;
        /// <summary>
        /// When false, the visible X range follows the MinX/MaxX markers; when true it is set on
        /// its own.
        /// </summary>
        protected bool m_RangeModeX;
        protected bool m_RangeModeY;
        /// <summary>
        /// Pixel offsets from org.X of the MinX and MaxX markers; the bars span exactly this
        /// interval.
        /// </summary>
        protected float ox_classes;
        protected float ox_classes_end;
        /// <summary>
        /// Bar width in pixels: the span from ox_classes to ox_classes_end divided by ClassCount.
        /// </summary>
        protected float gx_classes;
        /// <summary>
        /// Pixels per X unit; gy is pixels per count and is negative because screen Y grows
        /// downward.
        /// </summary>
        protected float gx;
        protected float gy;
        /// <summary>
        /// Palette entries per class.
        /// </summary>
        protected float gx_colors;
        /// <summary>
        /// Lower-left corner of the plot (where the axes meet); end holds the right X limit and the
        /// top Y limit; te holds fixed label spacing.
        /// </summary>
        protected Point org;
        protected Point end;
        protected Point te;
        protected Pen pen;
        protected SolidBrush brush;
        /// <summary>
        /// Set only by the Resize handler; until the first resize it is an empty rectangle, and so
        /// is the layout built from it.
        /// </summary>
        protected Rectangle ClientRect;
        protected Rectangle DiagRect;
        protected RectangleF DiagRectF;
        private Container components;

        /// <summary>
        /// If InitializeComponent or any setup step throws, the finally block disposes the
        /// half-built form before the exception propagates.
        /// </summary>
        public ToolHistogram(Units units, TUnit unit)
        {
            bool constructed = false;
            try
            {
                this.InitializeComponent();
                Color black = Color.Black;
                this.pen = new Pen(black);
                this.pen.Width = 1f;
                this.Temperature = new DordeLio.Temperature.Temperature(units, unit, false);
                this.TemperatureMean = new DordeLio.Temperature.Temperature(units, unit, false);
                this.TemperatureSigma = new DordeLio.Temperature.Temperature(units, unit, false);
                this.TemperatureMean.ShowUnit = false;
                this.TemperatureSigma.ShowUnit = false;
                // Sigma is a spread, not an absolute temperature, so it is formatted as a
                // difference.
                this.TemperatureSigma.IsDifference = true;
                this.DoubleBuffered = true;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Restores the default view: X 0..100, Y 0..1000 counts, no statistics or source.
        /// ClassCount 0 makes the paint loop draw no bars. The layout is then recomputed and the
        /// window invalidated.
        /// </summary>
        public void Reset()
        {
            this.m_MinRangeY = 0;
            this.m_MaxRangeY = 0x3e8;
            this.m_MinX = 0f;
            this.m_MinRangeX = 0f;
            this.m_MaxX = 100f;
            this.m_MaxRangeX = 100f;
            this.m_Mean = 0f;
            this.m_Variance = 0f;
            this.m_SourceName = null;
            this.ClassCount = 0;
            this.ClassData = null;
            this.CalcDiagRect();
        }

        public void HideExt()
        {
            // Remembers the visibility only at the moment of hiding; a window that was already
            // hidden stays hidden after ShowExt.
            this.MustRestore = base.Visible;
            base.Hide();
        }

        public void ShowExt()
        {
            if (this.MustRestore)
            {
                base.Show();
            }
        }

        /// <summary>
        /// Write-only; it switches only the X-axis label formatter and also selects the raw
        /// mean/sigma format in paint.
        /// </summary>
        public bool ShowADUs
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.Temperature.ShowADUs = value;
            }
        }

        public TUnit Unit
        {
            get
            {
                return this.Temperature.Unit;
            }
            set
            {
                // All three formatters are kept on the same unit; the repaint happens only on an
                // actual change.
                if (value != this.Temperature.Unit)
                {
                    this.Temperature.Unit = value;
                    this.TemperatureMean.Unit = value;
                    this.TemperatureSigma.Unit = value;
                    base.Invalidate();
                }
            }
        }

        /// <summary>
        /// Applies only to the X-axis labels; the mean and sigma formatters keep their own
        /// settings.
        /// </summary>
        public bool DeltaTMode
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.Temperature.IsDifference;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.Temperature.IsDifference = value;
            }
        }

        public float MinX
        {
            get
            {
                return this.m_MinX;
            }
            set
            {
                if (value != this.m_MinX)
                {
                    this.m_MinX = value;
                    this.CalcDiagRect();
                }
                // Outside range mode the visible X range follows the marker, so moving MinX also
                // moves the left edge of the axis. CalcDiagRect can run twice in one set.
                if (!this.m_RangeModeX && (value != this.m_MinRangeX))
                {
                    this.m_MinRangeX = value;
                    this.CalcDiagRect();
                }
            }
        }

        public float MaxX
        {
            get
            {
                return this.m_MaxX;
            }
            set
            {
                if (value != this.m_MaxX)
                {
                    this.m_MaxX = value;
                    this.CalcDiagRect();
                }
                if (!this.m_RangeModeX && (value != this.m_MaxRangeX))
                {
                    this.m_MaxRangeX = value;
                    this.CalcDiagRect();
                }
            }
        }

        public float MinRangeX
        {
            get
            {
                return this.m_MinRangeX;
            }
            set
            {
                if (value != this.m_MinRangeX)
                {
                    this.m_MinRangeX = value;
                    this.CalcDiagRect();
                }
            }
        }

        public float MaxRangeX
        {
            get
            {
                return this.m_MaxRangeX;
            }
            set
            {
                if (value != this.m_MaxRangeX)
                {
                    this.m_MaxRangeX = value;
                    this.CalcDiagRect();
                }
            }
        }

        /// <summary>
        /// The setter only stores the value; the red marker moves on the next paint.
        /// </summary>
        public float Cur
        {
            get
            {
                return this.m_Cur;
            }
            set
            {
                if (value != this.m_Cur)
                {
                    this.m_Cur = value;
                }
            }
        }

        public int MinY
        {
            get
            {
                return this.m_MinY;
            }
            // Only the marker value changes; the visible Y range is left as it is.
            set
            {
                if (value != this.m_MinY)
                {
                    this.m_MinY = value;
                    this.CalcDiagRect();
                }
            }
        }

        public int MaxY
        {
            get
            {
                return this.m_MaxY;
            }
            set
            {
                if (value != this.m_MaxY)
                {
                    this.m_MaxY = value;
                    this.CalcDiagRect();
                }
                // Outside range mode the top of the Y axis follows MaxY, and its percent is stored
                // so that a later PixelCount change keeps the same relative height.
                if (!this.m_RangeModeY && (value != this.m_MaxRangeY))
                {
                    this.m_MaxRangeY = value;
                    this.m_MaxRangeY_Percent = this.Percent(value);
                    this.CalcDiagRect();
                }
            }
        }

        public float MinRangeY_Percent
        {
            get
            {
                return this.Percent(this.m_MinRangeY);
            }
            // The percent is turned into counts first, and only a change in the count triggers a
            // new layout. With PixelCount 2000 and 10.01%, Absolute gives 200, the same as 10%, so
            // the stored percent stays unchanged.
            set
            {
                int num = this.Absolute(value);
                if (num != this.m_MinRangeY)
                {
                    this.m_MinRangeY_Percent = value;
                    this.m_MinRangeY = num;
                    this.CalcDiagRect();
                }
            }
        }

        public float MaxRangeY_Percent
        {
            get
            {
                return this.Percent(this.m_MaxRangeY);
            }
            set
            {
                int num = this.Absolute(value);
                if (num != this.m_MaxRangeY)
                {
                    this.m_MaxRangeY_Percent = value;
                    this.m_MaxRangeY = num;
                    this.CalcDiagRect();
                }
            }
        }

        public int PixelCount
        {
            get
            {
                return this.m_PixelCount;
            }
            set
            {
                // Counts are derived again from the stored percents, so the Y range keeps its
                // relative size. With MaxRangeY_Percent 50, 1000 pixels gives 500, and 4000 pixels
                // gives 2000.
                if (value != this.m_PixelCount)
                {
                    this.m_PixelCount = value;
                    this.m_MinRangeY = this.Absolute(this.m_MinRangeY_Percent);
                    this.m_MaxRangeY = this.Absolute(this.m_MaxRangeY_Percent);
                    this.CalcDiagRect();
                }
            }
        }

        public float Mean
        {
            get
            {
                return this.m_Mean;
            }
            set
            {
                this.m_Mean = value;
            }
        }

        public float Variance
        {
            get
            {
                return this.m_Variance;
            }
            set
            {
                this.m_Variance = value;
            }
        }

        public string SourceName
        {
            get
            {
                return this.m_SourceName;
            }
            set
            {
                this.m_SourceName = value;
            }
        }

        public bool RangeModeX
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_RangeModeX;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.m_RangeModeX)
                {
                    this.m_RangeModeX = value;
                    // The scales are recomputed here once the visible X axis has snapped back to
                    // the limit markers.
                    if (!value)
                    {
                        this.m_MinRangeX = this.m_MinX;
                        this.m_MaxRangeX = this.m_MaxX;
                        this.CalcDiagRect();
                    }
                }
            }
        }

        public bool RangeModeY
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_RangeModeY;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.m_RangeModeY)
                {
                    this.m_RangeModeY = value;
                    // Leaving range mode resets Y to the range 0..MaxY and recomputes the matching
                    // percents. As with X, the layout is then recomputed.
                    if (!value)
                    {
                        this.m_MinRangeY = 0;
                        this.m_MinRangeY_Percent = 0f;
                        // m_MaxY is copied to a local so that the count and its percent come from
                        // the same value.
                        int v = this.m_MaxY;
                        this.m_MaxRangeY = v;
                        this.m_MaxRangeY_Percent = this.Percent(v);
                        this.CalcDiagRect();
                    }
                }
            }
        }

        public bool UsePaletteColors
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_UsePaletteColors;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_UsePaletteColors = value;
            }
        }

        public bool DisplayCurrentTemp
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_DisplayCurrentTemp;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_DisplayCurrentTemp = value;
            }
        }

        public bool DisplayMeanSigma
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_DisplayMeanSigma;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Turning the statistics line or the source line on or off changes the top margin
                // of the plot, so the layout is recomputed.
                if (value != this.m_DisplayMeanSigma)
                {
                    this.m_DisplayMeanSigma = value;
                    this.CalcDiagRect();
                }
            }
        }

        public bool DisplaySource
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_DisplaySource;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.m_DisplaySource)
                {
                    this.m_DisplaySource = value;
                    this.CalcDiagRect();
                }
            }
        }

        public bool DisplayValues
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_DisplayValues;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this.m_DisplayValues)
                {
                    this.m_DisplayValues = value;
                    this.CalcDiagRect();
                }
            }
        }

        public Color[] PaletteData
        {
            get
            {
                return this.paletteData;
            }
            set
            {
                // A reference comparison only: changing entries inside the same array does not
                // rebuild paletteClassesData.
                if (value != this.paletteData)
                {
                    this.paletteData = value;
                    this.CalcDiagRect();
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The components container is disposed first; base disposal runs even if that throws.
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
            {
                base.Dispose(false);
            }
        }

        private void DisposeComponents()
        {
            Container components = this.components;
            if (components != null)
            {
                ((IDisposable) components).Dispose();
            }
        }

        /// <summary>
        /// Converts a count into percent of m_PixelCount: 500 of 2000 gives 25. With a zero pixel
        /// count it returns 0 instead of dividing.
        /// </summary>
        protected float Percent(int val)
        {
            float num2;
            int num = this.m_PixelCount;
            if (num != 0)
            {
                num2 = (float)((val * 100.0) / ((double)num));
            }
            else
            {
                num2 = 0f;
            }
            return num2;
        }

        /// <summary>
        /// Inverse of Percent, truncated toward zero: 25% of 2000 gives 500, and 33.33% of 10 gives
        /// 3.
        /// </summary>
        protected int Absolute(float val)
        {
            return (int) (this.m_PixelCount * (val / 100.0));
        }

        /// <summary>
        /// Computes the plot geometry from the client rectangle, the label widths and the ranges,
        /// rebuilds the class colors and invalidates. It must rerun after any change to the ranges,
        /// the class count, the palette or the header lines, because the paint handler uses only
        /// these cached values.
        /// </summary>
        protected void CalcDiagRect()
        {
            // org and end first hold the pixel sizes of the min and max Y labels; only afterwards
            // are they turned into plot corners.
            Size size = TextRenderer.MeasureText(string.Format("{0}", this.m_MinRangeY), this.Font);
            Point point = new Point(size);
            this.org = point;
            Size size2 = TextRenderer.MeasureText(string.Format("{0}", this.m_MaxRangeY), this.Font);
            Point point2 = new Point(size2);
            this.end = point2;
            this.te.X = 0x18;
            this.te.Y = 0x10;
            // The Y axis is placed 4 pixels to the right of the wider of the two Y labels.
            if (this.end.X > this.org.X)
            {
                this.org.X = this.end.X;
            }
            this.org.X += 4;
            // Leaves 5 pixels plus te.Y (16) below the axis for the X labels: a client bottom of
            // 300 puts the X axis at y 279.
            int num = -5 - this.te.Y;
            this.org.Y = this.ClientRect.Bottom + num;
            this.end.X = this.ClientRect.Right - 10;
            // The top of the plot sits below the max Y label. If neither header line is shown, it
            // moves up to y 5.
            this.end.Y += 5;
            if (!this.m_DisplayMeanSigma && !this.m_DisplaySource)
            {
                this.end.Y = 5;
            }
            if (this.m_MaxRangeX != this.m_MinRangeX)
            {
                double num2 = (float)this.end.X;
                // Pixels per X unit: with org.X 40, end.X 300 and range 0..100, gx is 2.6. A
                // zero-width range falls back to 1 to avoid a division by zero.
                this.gx = (float)((num2 - ((float) this.org.X))/ ((double)this.m_MaxRangeX - (double)this.m_MinRangeX));
            }
            else
            {
                this.gx = 1f;
            }
            if (this.m_MaxRangeY != this.m_MinRangeY)
            {
                double num3 = (float)this.end.Y;
                // Negative when end.Y is above org.Y: end.Y 20, org.Y 200 and range 0..1000 give
                // -0.18 pixels per count, so counts above MinRangeY plot upward.
                this.gy = (float) ((num3 - this.org.Y) / ((float) (this.m_MaxRangeY - this.m_MinRangeY)));
            }
            else
            {
                this.gy = 1f;
            }
            float num5 = this.m_MinRangeX;
            float gx = this.gx;
            // With MinX 20, MaxX 80, MinRangeX 0 and gx 2.6, the bars span offsets 52..208 from
            // org.X; 10 classes then make each bar 15.6 pixels wide.
            float num8 = (this.m_MinX - num5) * gx;
            float num9 = (this.m_MaxX - num5) * gx;
            this.ox_classes = num8;
            this.ox_classes_end = num9;
            if (this.ClassCount > 0)
            {
                this.gx_classes = (float)((double)(num9 - num8) / ((ushort)this.ClassCount));
            }
            else
            {
                this.gx_classes = 1f;
            }
            if (this.m_UsePaletteColors)
            {
                Color[] paletteData = this.paletteData;
                if (paletteData != null)
                {
                    if (this.ClassCount <= 0)
                    {
                        this.gx_colors = 1f;
                    }
                    else
                    {
                        // Each class takes the palette entry at the middle of its share: 256
                        // colors over 10 classes is 25.6 per class, so class 0 uses index 12 and
                        // class 9 uses index 243. The index is clamped to the last entry.
                        this.gx_colors = (float)((double)paletteData.Length / (double)(((ushort)this.ClassCount)));
                    }
                    this.paletteClassesData = new Color[this.ClassCount];
                    int num11 = this.paletteData.Length - 1;
                    for (int i = 0; i < this.ClassCount; i++)
                    {
                        int num13 = (int)(this.gx_colors * (i + 0.5));
                        if (num13 >= num11)
                        {
                            num13 = num11;
                        }
                        this.paletteClassesData[i] = this.paletteData[num13];
                    }
                }
                else
                {
                    this.paletteClassesData = null;
                }
            }
            else
            {
                this.paletteClassesData = null;
            }
            base.Invalidate();
        }

        /// <summary>
        /// Designer setup: applies the resources, allows docking on every side or floating, hides
        /// instead of closing, and wires the Paint and Resize handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ToolHistogram));
            base.SuspendLayout();
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            this.DoubleBuffered = true;
            base.HideOnClose = true;
            base.Name = "ToolHistogram";
            this.Paint += new PaintEventHandler(this.ToolHistogram_Paint);
            this.Resize += new EventHandler(this.ToolHistogram_Resize);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Draws the white background, axes, labels, bars, optional value texts, the current and
        /// limit markers, then the statistics and source lines. Any exception is caught and
        /// discarded, so the rest of that frame is not drawn.
        /// </summary>
        private void ToolHistogram_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics graphics = e.Graphics;
                Color color = Color.Black;
                this.pen.Color = color;
                this.pen.Width = 1f;
                SolidBrush brush = new SolidBrush(Color.White);
                graphics.FillRectangle(brush, this.ClientRect);
                Color color2 = Color.Black;
                brush.Color = color2;
                this.Temperature.TempF = this.m_MinRangeX;
                string str = this.Temperature.ToString();
                this.Temperature.TempF = this.m_MaxRangeX;
                string str2 = this.Temperature.ToString();
                // Percent labels get one decimal when the top of the range is at least 2%, and two
                // decimals below that.
                string format = (this.m_MaxRangeY_Percent >= 2f) ? "{0:0.0}" : "{0:0.00}";
                // Y labels show percent when a pixel count is known, and raw counts otherwise.
                string str3 = (this.m_PixelCount != 0) ? string.Format(string.Concat(new object[] { format, "%" }), this.m_MaxRangeY_Percent) : string.Format("{0:D}", this.m_MaxRangeY);
                string str4 = (this.m_PixelCount != 0) ? string.Format(format, this.m_MinRangeY_Percent) : string.Format("{0:D}", this.m_MinRangeY);
                // The X axis runs along org.Y from the right limit to the origin; the Y axis runs
                // up from the origin to end.Y.
                graphics.DrawLine(this.pen, this.end.X, this.org.Y, this.org.X, this.org.Y);
                graphics.DrawLine(this.pen, this.org.X, this.org.Y, this.org.X, this.end.Y);
                graphics.DrawString(str3, this.Font, brush, 2f, (float) this.end.Y);
                graphics.DrawString(str4, this.Font, brush, 2f, (float) (this.ClientRect.Bottom - this.te.Y));
                // The min X label starts at x 32, and the max X label is right-aligned to end.X.
                graphics.DrawString(str, this.Font, brush, 32f, (float) (this.ClientRect.Bottom - this.te.Y));
                Size size = TextRenderer.MeasureText(str2, this.Font);
                graphics.DrawString(str2, this.Font, brush, (float) (this.end.X - size.Width), (float) (this.ClientRect.Bottom - this.te.Y));
                float width = this.gx_classes;
                // Bars are at least 2 pixels wide so that narrow classes stay visible.
                if (width < 2f)
                {
                    width = 2f;
                }
                float num2 = this.org.X + this.ox_classes;
                // With palette colors, the bar count is also limited by the class color array,
                // which can be shorter than ClassCount.
                int num3 = (this.m_UsePaletteColors && (this.paletteClassesData != null)) ? Math.Min(this.paletteClassesData.Length, this.ClassCount) : this.ClassCount;
                for (int i = 0; i < num3; i++)
                {
                    float num5;
                    // Bar height in pixels above the axis: with MinRangeY 0, count 500 and gy
                    // -0.18, this gives 90. The height is then clamped to plus or minus the form
                    // height.
                    float num4 = (this.m_MinRangeY - this.ClassData[i]) * this.gy;
                    if (num4 < base.Height)
                    {
                        num5 = num4;
                    }
                    else
                    {
                        num5 = base.Height;
                    }
                    if (num5 > -base.Height)
                    {
                        num4 = (num4 < base.Height) ? num4 : base.Height;
                    }
                    else
                    {
                        num4 = -base.Height;
                    }
                    // Bar i starts at org.X + ox_classes + i * gx_classes, so the bars fill the
                    // interval between the MinX and MaxX markers.
                    float num8 = (this.gx_classes * i) + num2;
                    if (this.m_UsePaletteColors && (this.paletteClassesData != null))
                    {
                        brush.Color = this.paletteClassesData[i];
                        graphics.FillRectangle(brush, num8, this.org.Y - num4, width, num4);
                    }
                    else
                    {
                        graphics.DrawRectangle(this.pen, num8, this.org.Y - num4, width, num4);
                    }
                    if (this.m_DisplayValues)
                    {
                        int num9 = this.ClassData[i];
                        if (num9 != 0)
                        {
                            string s = (this.m_PixelCount != 0) ? string.Format(format, this.Percent(num9)) : string.Format("{0:D}", num9);
                            Size size2 = TextRenderer.MeasureText(s, this.Font);
                            // A value is drawn only if it fits inside the bar width; it is
                            // centered horizontally on the bar.
                            if (width > size2.Width)
                            {
                                float y = this.org.Y - num4;
                                Color color3 = Color.Black;
                                // If the bar is shorter than the text, the label sits above the
                                // bar in black.
                                if (num4 < size2.Height)
                                {
                                    y -= size2.Height;
                                }
                                else if (this.m_UsePaletteColors && (this.paletteClassesData != null))
                                {
                                    Color c = brush.Color;
                                    int num11 = c.ToArgb();
                                    // Otherwise the text color contrasts with the bar: if R+G+B is
                                    // below 384 (three times 128) the bar counts as dark and the
                                    // text is white.
                                    num11 = ((num11 >> 0x10) & 0xff) + ((num11 >> 8) & 0xff) + (num11 & 0xff);
                                    color3 = (num11 < 0x180) ? Color.White : Color.Black;
                                }
                                brush.Color = color3;
                                graphics.DrawString(s, this.Font, brush, (float) (((((double) width) - size2.Width) * 0.5) + num8), y);
                            }
                        }
                    }
                }
                Color color4 = Color.Black;
                brush.Color = color4;
                // Marker lines are 2 pixels wide once bars are at least 3 pixels wide.
                pen.Width = (gx_classes < 3) ? 1 : 2;
                if (this.m_DisplayCurrentTemp)
                {
                    Color red = Color.Red;
                    this.pen.Color = red;
                    // Red line at the current temperature, placed on the same X scale as the bars.
                    float num13 = this.org.X + ((this.m_Cur - this.m_MinRangeX) * this.gx);
                    graphics.DrawLine(this.pen, num13, (float) this.org.Y, num13, (float) this.end.Y);
                }
                Color green = Color.Green;
                this.pen.Color = green;
                // Green lines at MinX and MaxX, the same edges that the bars span.
                float x = this.org.X + ((this.m_MinX - this.m_MinRangeX) * this.gx);
                graphics.DrawLine(this.pen, x, (float) this.org.Y, x, (float) this.end.Y);
                x = this.org.X + ((this.m_MaxX - this.m_MinRangeX) * this.gx);
                graphics.DrawLine(this.pen, x, (float) this.org.Y, x, (float) this.end.Y);
                // num15 is the y of the next header line, starting at 2 and moving down after each
                // line that is drawn.
                float num15 = 2f;
                Size empty = Size.Empty;
                if (this.m_DisplayMeanSigma)
                {
                    string str7;
                    if (this.Temperature.ShowADUs)
                    {
                        // In ADU mode the mean and sigma are put raw into a resource format
                        // string; otherwise each goes through its temperature formatter.
                        str7 = string.Format(this.rm.GetString("fStr_MeanSigma"), this.m_Mean, (float) Math.Sqrt((double) this.m_Variance));
                    }
                    else
                    {
                        this.TemperatureMean.TempF = this.m_Mean;
                        str7 = this.rm.GetString("fStr_Mean") + this.TemperatureMean.ToString() + " ";
                        this.TemperatureSigma.TempF = (float) Math.Sqrt((double) this.m_Variance);
                        str7 = str7 + this.rm.GetString("fStr_Sigma") + this.TemperatureSigma.ToString();
                    }
                    empty = TextRenderer.MeasureText(str7, this.Font);
                    int width_displ = this.end.X - empty.Width;
                    // The text is centered between the Y axis and the right limit: x = (org.X +
                    // end.X - width) / 2.
                    graphics.DrawString(str7, this.Font, brush, (float) ((this.org.X + width_displ) / 2), 2f);
                    num15 = ((empty.Height + 2) + 2f);
                }
                if (this.m_DisplaySource && (this.m_SourceName != null))
                {
                    empty = TextRenderer.MeasureText(this.m_SourceName, this.Font);
                    int num17 = this.end.X - empty.Width;
                    graphics.DrawString(this.m_SourceName, this.Font, brush, (float) ((this.org.X + num17) / 2), num15);
                    num15 = (empty.Height + 2) + num15;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps ClientRect current; CalcDiagRect and the background fill depend on it.
        /// </summary>
        private void ToolHistogram_Resize(object sender, EventArgs e)
        {
            Rectangle clientRectangle = base.ClientRectangle;
            this.ClientRect = clientRectangle;
            this.CalcDiagRect();
        }
    }
}
