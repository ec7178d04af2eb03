/*
 * Holds a window's location, size and Windows Forms window state as three independent read/write
 * values, with no validation or change notification.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CompactPlusConnect
{
    public class WindowInfo
    {
        private Point location;
        private FormWindowState windowState;
        /// <summary>
        /// The three values are stored separately, so a caller applying them to a form sets each
        /// one itself, and nothing here keeps them consistent with one another.
        /// </summary>
        private Size windowSize;

        public Point Location
        {
            get
            {
                return this.location;
            }
            set
            {
                this.location = value;
            }
        }

        public Size WindowSize
        {
            get
            {
                return this.windowSize;
            }
            set
            {
                this.windowSize = value;
            }
        }

        public FormWindowState WindowState
        {
            get
            {
                return this.windowState;
            }
            set
            {
                this.windowState = value;
            }
        }
    }
}
