using System.Drawing;
using System.Windows.Forms;

namespace DordeLio
{
	public partial class ToolTempProfile
	{
		/// <summary>
		/// Works out GX and AX, which place image pixels on the profile axis so that an assigned
		/// profile lies right under its line in the video: the video rectangle is on screen, the
		/// zoom rectangle is the part of the image shown in it. The vertical axis runs bottom up,
		/// as the rotated drawing does.
		/// </summary>
		protected void ScreenVideoCoordinates()
		{
			if (videoRect != null && videoZoomRect != null)
			{
				Rectangle v = (Rectangle)videoRect;
				Rectangle z = (Rectangle)videoZoomRect;
				Point origin = PointToScreen(new Point(0, 0));
				if (orientation == Orientation.Horizontal)
				{
					if (z.Width > 0)
					{
						GX = (float)v.Width / z.Width;
						AX = v.Left - z.Left * GX - origin.X;
					}
				}
				else if (z.Height > 0)
				{
					GX = (float)v.Height / z.Height;
					AX = ClientRect.Height - (v.Top - z.Top * GX - origin.Y);
				}
			}
			CalcDiagRect();
			Invalidate();
		}
	}
}
