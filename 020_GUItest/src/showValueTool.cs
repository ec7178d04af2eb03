/*
 * Shows the value of the frame pixel under the mouse as a small labelled box beside the pointer on
 * an Imagefuns picture box. mousemove reads the value and position and sets drawing. draw paints
 * them only while both active and drawing are set, and mouseleave clears drawing, so nothing
 * appears until active is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace GUI_test
{
    public class showValueTool
    {
        public int x, y;
        public bool active,drawing;
        public ValueType clickPoint;
        public Font font;
        public SolidBrush brush;
        public Pen pen;
        /// <summary>
        /// These hold a boxed Rectangle and Point, so draw must cast them back to exactly those
        /// types.
        /// </summary>
        public ValueType rect, point;
        public string ValueString;

        public showValueTool()
        {
            active = false;
            drawing = false;
            clickPoint = new Point();
            font = new Font("Microsoft Sans Serif", 8);
            brush = new SolidBrush(Color.Black);
            pen = new Pen(Color.Black, 1);
            rect = new Rectangle();
            point = new Point();
        }

        /// <summary>
        /// Reads the value under the pointer: amplitude in K, phase in degrees, live in °C.
        /// </summary>
        public unsafe void mousemove(object sender, MouseEventArgs e, Imagefuns imag)
        {
            if (!active)
                return;
            double abs_min, abs_max;
            double* data = imag.get_data(sender, out abs_min, out abs_max);
            if (data == null)
                return;
            Point p = imag.frame_point(sender, e.Location);
            // The pointer is first mapped to a frame pixel, then indexed row-major with the shared
            // frame width.
            double v = *(data + (p.Y * Imagefuns.FrameWidth + p.X));
            if (sender == imag.A_pictureBox) ValueString = v.ToString("0.00") + " K";
            else if (sender == imag.P_pictureBox) ValueString = (v * 180 / Math.PI).ToString("0") + "°";
            else ValueString = v.ToString("0.0") + "°C";
            x = e.X;
            y = e.Y;
            // The text sits 8 pixels below and to the right of the pointer, and the marker is a 4
            // by 4 square centred on it.
            point = new Point(x + 8, y + 8);
            rect = new Rectangle(x - 2, y - 2, 4, 4);
            drawing = true;
        }

        public void draw(object sender, Graphics g, Imagefuns imag)
        {
            if (active && drawing)
            {
                g.DrawRectangle(pen, (Rectangle)rect);
                // A white fill sized to the measured text, rounded up, keeps the value readable
                // over the image.
                g.FillRectangle(Brushes.White, new Rectangle((Point)point, Size.Ceiling(g.MeasureString(ValueString, font))));
                g.DrawString(ValueString, font, brush, (Point)point);
            }
        }

        public void mouseclick(object sender, MouseEventArgs e)
        {

        }
        public void mouseleave(object sender)
        {
            if (active)
                drawing = false;
        }
    }
}
