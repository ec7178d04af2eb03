// Stand-in for the FocusTrackbar control library (no registry serves it): only what imager.exe's focus bar
// (View > Distance / focus) uses. Compiled into 018 (imager.exe).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FocusTrackbar
{
    /// <summary>
    /// Trackbar with two thumbs: the master thumb is the position the user sets (dragged with the
    /// mouse), the slave thumb, drawn beside it, the position the device reports.
    /// </summary>
    public class FocusTrackbarControl : UserControl
    {
        private decimal minimum = 0;
        private decimal maximum = 100;
        private decimal valueMaster;
        private decimal valueSlave;
        private Orientation orientation = Orientation.Horizontal;
        private bool dragging;

        public event EventHandler ValueMasterChanged;

        public Color ForecolorMaster { get; set; }
        public Color ForecolorSlave { get; set; }
        public decimal MasterThumbHeight { get; set; }
        public decimal MasterThumbWidth { get; set; }
        public decimal SlaveThumbGap { get; set; }
        public decimal SlaveThumbWidth { get; set; }

        private bool slaveVisible = true;
        public bool SlaveVisible
        {
            get { return slaveVisible; }
            set { slaveVisible = value; Invalidate(); }
        }

        public FocusTrackbarControl()
        {
            ForecolorMaster = Color.LightGray;
            ForecolorSlave = Color.DimGray;
            MasterThumbHeight = 20;
            MasterThumbWidth = 10;
            SlaveThumbGap = 2;
            SlaveThumbWidth = 4;
            DoubleBuffered = true;
        }

        public decimal Minimum
        {
            get { return minimum; }
            set { minimum = value; Invalidate(); }
        }

        public decimal Maximum
        {
            get { return maximum; }
            set { maximum = value; Invalidate(); }
        }

        public Orientation Orientation
        {
            get { return orientation; }
            set { orientation = value; Invalidate(); }
        }

        public decimal ValueMaster
        {
            get { return valueMaster; }
            set
            {
                decimal v = Clamp(value);
                if (v != valueMaster)
                {
                    valueMaster = v;
                    Invalidate();
                    if (ValueMasterChanged != null)
                        ValueMasterChanged(this, EventArgs.Empty);
                }
            }
        }

        public decimal ValueSlave
        {
            get { return valueSlave; }
            set { valueSlave = Clamp(value); Invalidate(); }
        }

        /// <summary>
        /// Pixel position of the master thumb's centre along the bar.
        /// </summary>
        public int PositionMaster
        {
            get { return ToPixel(valueMaster); }
        }

        private decimal Clamp(decimal v)
        {
            return v < minimum ? minimum : (v > maximum ? maximum : v);
        }

        private int Length
        {
            get { return (orientation == Orientation.Horizontal ? ClientSize.Width : ClientSize.Height) - (int)MasterThumbWidth; }
        }

        private int ToPixel(decimal v)
        {
            if (maximum <= minimum)
                return (int)MasterThumbWidth / 2;
            return (int)((v - minimum) * Math.Max(Length, 0) / (maximum - minimum)) + (int)MasterThumbWidth / 2;
        }

        private decimal FromPixel(int p)
        {
            if (Length <= 0)
                return minimum;
            return Clamp(minimum + (p - (int)MasterThumbWidth / 2) * (maximum - minimum) / Length);
        }

        private Rectangle Thumb(decimal v, int width, int offset)
        {
            int p = ToPixel(v) - width / 2;
            int across = orientation == Orientation.Horizontal ? ClientSize.Height : ClientSize.Width;
            int h = Math.Min((int)MasterThumbHeight, across);
            int top = (across - h) / 2 + offset;
            return orientation == Orientation.Horizontal ? new Rectangle(p, top, width, h) : new Rectangle(top, p, h, width);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int mid = (orientation == Orientation.Horizontal ? ClientSize.Height : ClientSize.Width) / 2;
            int a = (int)MasterThumbWidth / 2;
            int b = a + Math.Max(Length, 0);
            if (orientation == Orientation.Horizontal)
                g.DrawLine(SystemPens.ControlDark, a, mid, b, mid);
            else
                g.DrawLine(SystemPens.ControlDark, mid, a, mid, b);
            Rectangle master = Thumb(valueMaster, (int)MasterThumbWidth, 0);
            using (Brush brush = new SolidBrush(ForecolorMaster))
                g.FillRectangle(brush, master);
            g.DrawRectangle(SystemPens.ControlDarkDark, master);
            if (slaveVisible)
            {
                Rectangle slave = Thumb(valueSlave, (int)SlaveThumbWidth, (int)SlaveThumbGap);
                using (Brush brush = new SolidBrush(ForecolorSlave))
                    g.FillRectangle(brush, slave);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                dragging = true;
                ValueMaster = FromPixel(orientation == Orientation.Horizontal ? e.X : e.Y);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
                ValueMaster = FromPixel(orientation == Orientation.Horizontal ? e.X : e.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragging = false;
            base.OnMouseUp(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }
    }
}
