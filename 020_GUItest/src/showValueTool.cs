using System;
using System.Windows.Forms;
using System.Drawing;

namespace GUI_test
{
    /// <summary>
    /// Holds the state for drawing a value readout on an image: position, drawing resources and the
    /// text to show.
    /// </summary>
    public class showValueTool
    {
        public int x, y;
        public bool active,drawing;
        public ValueType clickPoint;
        public Font font;
        public SolidBrush brush;
        public Pen pen;
        public ValueType rect, point;
        public string ValueString;
        public void mouseclick(object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// Drawing is turned off when the pointer leaves, but only while the tool is active.
        /// </summary>
        public void mouseleave(object sender)
        {
            if (active)
                drawing = false;
        }
    }
}
