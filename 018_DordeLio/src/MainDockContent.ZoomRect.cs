using System.Drawing;

namespace DordeLio
{
    public partial class MainDockContent
    {
        /// <summary>
        /// The part of the IR image the zoom trackbars select, in image pixels.
        /// </summary>
        public Rectangle ImagerZoomRect
        {
            get
            {
                return Rectangle.FromLTRB(this.zoomX0, this.zoomY0, this.zoomX1, this.zoomY1);
            }
        }
    }
}
