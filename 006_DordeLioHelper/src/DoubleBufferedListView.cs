/*
 * Provides a ListView that paints through a double buffer to reduce flicker.
 */
using System.Windows.Forms;

namespace DordeLio.Helper;

public class DoubleBufferedListView : ListView
{
	public DoubleBufferedListView()
	{
		DoubleBuffered = true;
	}
}
