/*
 * A status-strip label that draws a progress bar behind its own text. Value is clamped to the
 * Minimum..Maximum range when it is set. OnPaint fills the background and draws any configured 3D
 * border. It then draws a green bar inside a 2-pixel inset, sized by (Value - Minimum) / (Maximum
 * - Minimum), and writes Text over it.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing;

namespace DordeLio.StatusProgressLabel
{
    public enum ProgressBarDisplayText
    {
        Percentage,
        CustomText
    }

    public class ToolStripStatusProgressLabel : ToolStripStatusLabel
    {
        int currentvalue=0;
        int minvalue = 0;
        /// <summary>
        /// Defaults to 0, so until Maximum is set, any positive Value clamps to 0.
        /// </summary>
        int maxvalue;

        /// <summary>
        /// Clamping happens only when Value is set, so later changes to Minimum or Maximum leave
        /// the stored value as it was. With range 0..100, setting 150 stores 100.
        /// </summary>
        public int Value
        {
            set {
                if (value < minvalue) {
                    currentvalue = minvalue;
                    return;
                }
                if (value > maxvalue) {
                    currentvalue = maxvalue;
                    return;
                }
                currentvalue = value;
            }

            get
            {
                return currentvalue;
            }
        }

        public int Minimum
        {
            set
            {
                minvalue = value;
            }
            get
            {
                return minvalue;
            }
        }

        public int Maximum
        {
            set
            {
                maxvalue = value;
            }

            get
            {
                return maxvalue;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gmm = e.Graphics;
            Rectangle borderRect = new Rectangle(0, 0, Width - 1, Height-1);
            gmm.FillRectangle(new SolidBrush(BackColor), borderRect);
            if (BorderSides != ToolStripStatusLabelBorderSides.None)
            {
                ControlPaint.DrawBorder3D(e.Graphics, borderRect, BorderStyle, (Border3DSide)BorderSides);
            }
            // Shrinks the rectangle by 2 pixels on every side, so the bar and text sit inside the
            // border.
            borderRect.Width -= 4;
            borderRect.Height -= 4;
            borderRect.X += 2;
            borderRect.Y += 2;
            Rectangle borderRect2 = borderRect;
            if (maxvalue != minvalue)
            {
                // Multiplies before dividing so integer division keeps the ratio. For example,
                // with an inner width of 96, Value 30 and range 0..120, 96*30 = 2880 and 2880/120
                // = 24 pixels.
                borderRect2.Width *= currentvalue-minvalue;
                borderRect2.Width /= maxvalue - minvalue;
            }
            else
            {
                // Equal bounds give an empty bar instead of dividing by zero.
                borderRect2.Width = 0;
            }
            gmm.FillRectangle(Brushes.LimeGreen, borderRect2);
            // The text is drawn last so it appears on top of the bar.
            gmm.DrawString(Text, Font, Brushes.Black, borderRect);
        }

        public ToolStripStatusProgressLabel()
        {
        }
    }
}
