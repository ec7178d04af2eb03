using System.Drawing;
using System.Windows.Forms;
using DordeLio.StatusProgressLabel;

namespace DordeLio
{
	/// <summary>
	/// Small window with a progress bar, shown over the main window while a long operation runs;
	/// the main window sets the bar's value and text.
	/// </summary>
	public class FormProgressBar : Form
	{
		public ToolStripStatusProgressLabel StatusLabelProgressBar;
		private StatusStrip statusStrip;

		public FormProgressBar()
		{
			statusStrip = new StatusStrip();
			StatusLabelProgressBar = new ToolStripStatusProgressLabel();
			StatusLabelProgressBar.Spring = true;
			statusStrip.Items.Add(StatusLabelProgressBar);
			statusStrip.SizingGrip = false;
			statusStrip.Dock = DockStyle.Fill;
			Controls.Add(statusStrip);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(300, 24);
			Name = "FormProgressBar";
		}
	}
}
