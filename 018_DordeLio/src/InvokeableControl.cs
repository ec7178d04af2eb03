/*
 * Wraps one control so other threads can read its location, size, visibility, screen bounds and
 * cursor position. Each public getter checks InvokeRequired. When called off the control's thread,
 * it runs the read through Control.Invoke with a matching private delegate, which blocks until the
 * UI thread returns a boxed value that is then cast back. On the control's own thread it reads
 * directly.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DordeLio
{
	public class InvokeableControl
	{
		delegate bool GetBoolHandler();
		private delegate Point GetPointHandler();
		private delegate Size GetSizeHandler();
		private delegate Point PointConverterHandler(Point Location);

		private Control control;

		public InvokeableControl(Control control)
		{
			this.control = control;
		}

		public Point GetInvokeScreenLocation()
		{
			if (control.InvokeRequired)
				return (Point)control.Invoke(new GetPointHandler(GetScreenPoint));
			else
				return GetScreenPoint();
		}

		public Point GetInvokedLocation()
		{
			if (control.InvokeRequired)
				return (Point)control.Invoke(new GetPointHandler(GetLocation));
			else
				return control.Location;
		}

		public Size GetInvokeSize()
		{
			if (control.InvokeRequired)
				return (Size)control.Invoke(new GetSizeHandler(GetSize));
			else
				return control.Size;
		}

		public Size GetInvokeScreenSize()
		{
			if (control.InvokeRequired)
				return (Size)control.Invoke(new GetSizeHandler(GetScreenSize));
			else
				return GetScreenSize();
		}

		public Point PointToScreen(Point loc)
		{
			if (control.InvokeRequired)
				return (Point)control.Invoke(new PointConverterHandler(control.PointToScreen), new object[] { loc });
			else
				return control.PointToScreen(loc);
		}

		/// <summary>
		/// Cursor.Position is read on the calling thread, and only the conversion to client
		/// coordinates is marshalled.
		/// </summary>
		public Point ClientCursorCoordinates()
		{
			if (control.InvokeRequired)
				return (Point)control.Invoke(new PointConverterHandler(control.PointToClient), new object[] { Cursor.Position });
			else
			{
				Point p = Cursor.Position;
				return control.PointToClient(p);
			}
		}

		public bool GetInvokeVisible()
		{
			if (control.InvokeRequired)
				return (bool)control.Invoke(new GetBoolHandler(GetVisible));
			else
				return control.Visible;
		}

		private Point GetLocation()
		{
			return control.Location;
		}

		private Size GetSize()
		{
			return control.Size;
		}

		/// <summary>
		/// Uses the full bounds of the display that holds the control, not its working area.
		/// </summary>
		private Size GetScreenSize()
		{
			Rectangle b = Screen.FromControl(this.control).Bounds;
			return b.Size;
		}

		private Point GetScreenPoint()
		{
			Rectangle b = Screen.FromControl(this.control).Bounds;
			return b.Location;
		}

		private bool GetVisible()
		{
			return control.Visible;
		}
	}
}
