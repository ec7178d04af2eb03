using System.Drawing;
using System.Windows.Forms;

namespace DordeLio
{
	/// <summary>
	/// Borderless window that shows the video panel over the whole screen; the main window hands
	/// the panel over and takes it back.
	/// </summary>
	public class FormFullscreen : Form
	{
		private Control videoPanel;

		public FormFullscreen()
		{
			FormBorderStyle = FormBorderStyle.None;
			BackColor = Color.Black;
			KeyPreview = true;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Name = "FormFullscreen";
		}

		public void AddVideoPanel(Panel pnl)
		{
			videoPanel = pnl;
			pnl.Dock = DockStyle.Fill;
			Controls.Add(pnl);
		}

		public void RemoveVideoPanel()
		{
			if (videoPanel != null)
			{
				Controls.Remove(videoPanel);
				videoPanel = null;
			}
		}
	}
}
