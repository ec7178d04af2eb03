using System;

using System.Drawing;

namespace GUI_test
{
    /// <summary>
    /// Selection state for the magic-wand tool. The owner switches active; a right click or reset
    /// clears the other flags.
    /// </summary>
    public class magicTool
    {
        public Double max;
        public Double min;
        public Double rel_max;
        public Double rel_min;
        public bool active;
        public bool choosing;
        public bool choosed;
        public bool drag;
        public bool drawing;
        /// <summary>
        /// Points and rectangles are stored boxed as ValueType, so each read needs a cast back to
        /// Point or Rectangle.
        /// </summary>
        public ValueType clickPoint;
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
        /// A right click drops the current selection but leaves the tool active. Other buttons are
        /// ignored here.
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
        /// Clears the same flags as a right click. Active is left for the caller to set.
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
        public bool mousepressed;

        public Imagefuns imag;


        public ValueType startPoint;
        public ValueType endPoint;
        public Font font;
        public SolidBrush brush;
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


    }
}
