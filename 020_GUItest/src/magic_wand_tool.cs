/*
 * Implements two drag tools that draw over an image display. The magic wand drags a rectangle and,
 * on release, finds the minimum and maximum image values inside it in frame coordinates. It maps
 * them to 0..1 of the image's absolute range and passes them to imag.show as the new contrast
 * window. The distance tool drags a line, measures it in frame pixels and converts it to
 * millimetres using the optics field of view from IPC and the distance held by imag. Both expect
 * the order mousedown, mousemove, mouseup, with draw painting their current state, and both need
 * imag set before the first event.
 */
using System;

using System.Drawing;

namespace GUI_test
{
    public class magicTool
    {
        /// <summary>
        /// min and max are raw image values of the last selection; rel_min and rel_max are the same
        /// values clamped to the 0..1 fraction of the image range.
        /// </summary>
        public Double max;
        public Double min;
        public Double rel_max;
        public Double rel_min;
        public bool active;
        /// <summary>
        /// choosing is true while dragging and choosed after release; drawing decides whether draw
        /// paints, and drag gates mousemove and mouseup.
        /// </summary>
        public bool choosing;
        public bool choosed;
        public bool drag;
        public bool drawing;
        public ValueType clickPoint;
        /// <summary>
        /// These ValueType fields hold boxed Point or Rectangle values; each use casts them back,
        /// and a cast to the wrong type throws InvalidCastException.
        /// </summary>
        public ValueType selectionRect;
        public ValueType dragRect;
        public ValueType startpoint;
        public Imagefuns imag;

        public magicTool()
        {
            active = false;
            drag = false;
            choosed = false;
            choosing = false;
            drawing = false;
            clickPoint = new Point();
            selectionRect = new Rectangle();
            dragRect = new Rectangle();
            startpoint = new Point();
        }

        /// <summary>
        /// A right click hides the rectangle and ends any drag, but min, max and the image contrast
        /// stay as they were.
        /// </summary>
        public void mouseclick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                this.drag = false;
                this.choosing = false;
                this.choosed = false;
                this.drawing = false;
            }  
        }

        /// <summary>
        /// Only the left button starts a selection, beginning as a zero-size rectangle at the press
        /// point.
        /// </summary>
        public void mousedown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                startpoint = e.Location;
                dragRect = new Rectangle(e.Location, new Size());
                drag = true;
                choosing = true;
                choosed = false;
                drawing = true;
            }
        }

        public void mousemove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (drag)
            {
                Point p = (Point)startpoint;
                // Orders the corners so width and height stay non-negative when dragging up or
                // left: start (50,40) and cursor (20,60) give left 20, top 40, right 50, bottom
                // 60.
                dragRect = Rectangle.FromLTRB(Math.Min(p.X, e.X), Math.Min(p.Y, e.Y), Math.Max(p.X, e.X), Math.Max(p.Y, e.Y));
            }
        }

        /// <summary>
        /// The selected region's min and max become the contrast range of the image it lies on.
        /// </summary>
        public unsafe void mouseup(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A release with no left press before it, such as a right-button release, is ignored.
            if (!drag)
                return;
            // Updates the rectangle once more so it includes the release position.
            mousemove(sender, e);
            drag = false;
            choosing = false;
            choosed = true;
            selectionRect = dragRect;
            double abs_min, abs_max, lmin, lmax;
            double* data = imag.get_data(sender, out abs_min, out abs_max);
            // With no data, or a zero or negative range, the method ends here, so the rectangle
            // stays shown but the contrast is unchanged.
            if (data == null || abs_max <= abs_min)
                return;
            Rectangle r = (Rectangle)selectionRect;
            // Both corners are converted from control to frame coordinates before the values are
            // scanned.
            Point p0 = imag.frame_point(sender, r.Location);
            Point p1 = imag.frame_point(sender, new Point(r.Right, r.Bottom));
            imag.get_min_max(data, p0.X, p1.X + 1, p0.Y, p1.Y + 1, &lmin, &lmax);
            min = lmin;
            max = lmax;
            // With absolute range 0..200, a selection min of 50 and max of 150 give rel_min 0.25
            // and rel_max 0.75; values outside the range are clamped to 0 or 1.
            rel_min = Math.Max(0, Math.Min(1, (min - abs_min) / (abs_max - abs_min)));
            rel_max = Math.Max(0, Math.Min(1, (max - abs_min) / (abs_max - abs_min)));
            // The maximum is passed before the minimum.
            imag.show(sender, rel_max, rel_min);
        }

        public void draw(object sender, Graphics graph)
        {
            // Draws the live drag rectangle during a drag and the committed selection after
            // release.
            if (drawing)
                graph.DrawRectangle(Pens.White, choosed ? (Rectangle)selectionRect : (Rectangle)dragRect);
        }

        /// <summary>
        /// Clears only the state flags; min, max and the rectangles keep their last values.
        /// </summary>
        public void reset()
        {
            drawing = false;
            drag = false;
            choosed = false;
            choosing = false;
        }

    }

    public class distanceTool {
        public Double distance;
        public bool active;

        public bool drawing;
        /// <summary>
        /// mousepressed gates mousemove; drawing stays true after release, so the last line and
        /// label keep being drawn.
        /// </summary>
        public bool mousepressed;

        public Imagefuns imag;


        public ValueType startPoint;
        public ValueType endPoint;
        public Font font;
        public SolidBrush brush;
        /// <summary>
        /// Where the distance label is drawn, next to the cursor.
        /// </summary>
        public ValueType point;
        public Pen penCurrent;

        public distanceTool() 
        {
            active = false;
            drawing = false;
            mousepressed = false;
            startPoint = new Point();
            endPoint = new Point();


            font = new Font("Microsoft Sans Serif", 8);
            brush = new SolidBrush(Color.Black);
            point = new Point();
            penCurrent = new Pen(Color.Black, 2);

        }

        public void mousedown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                startPoint = e.Location;
                mousepressed = true;
                drawing = true;
                // Calling mousemove right away sets endPoint to the start, so the distance begins
                // at 0.
                mousemove(sender, e);
            }
        }

        /// <summary>
        /// The line's length in frame pixels, scaled to the sample: at Distance metres a pixel
        /// spans Distance * 2 tan(FOV / 2) / FrameWidth. The result is in mm.
        /// </summary>
        public unsafe void mousemove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!mousepressed)
                return;
            endPoint = e.Location;
            // The label sits 8 pixels right of and below the cursor so the pointer does not cover
            // it.
            point = new Point(e.X + 8, e.Y + 8);
            Point p0 = imag.frame_point(sender, (Point)startPoint);
            Point p1 = imag.frame_point(sender, e.Location);
            // Euclidean length in frame pixels: endpoints (0,0) and (30,40) give 50.
            double pixels = Math.Sqrt((p1.X - p0.X) * (p1.X - p0.X) + (p1.Y - p0.Y) * (p1.Y - p0.Y));
            // The field of view is converted from degrees to radians before Math.Tan.
            double fov = IPC.GetOpticsFOV(0, IPC.GetOpticsIndex(0)) * Math.PI / 180;
            distance = pixels * *imag.Distance * 2 * Math.Tan(fov / 2) / Imagefuns.FrameWidth * 1000;
        }

        public void mouseup(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Takes the release position into the final distance before the drag ends; without a
            // press, mousemove returns at once.
            mousemove(sender, e);
            mousepressed = false;
        }

        public void draw(object sender, Graphics graph)
        {
            if (drawing)
            {
                graph.DrawLine(penCurrent, (Point)startPoint, (Point)endPoint);
                graph.DrawString(distance.ToString("0.0") + " mm", font, brush, (Point)point);
            }
        }


    }
}
