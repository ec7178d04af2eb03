using System.Drawing;

namespace DordeLio
{
	internal abstract partial class VideoCanvas
	{
		/// <summary>
		/// Takes the eight overlay colours from the display settings; the brushes and pens are made
		/// from them by ResizeItems.
		/// </summary>
		protected void SetColors()
		{
			int[] colors = this.displayOverVideo.Colors;
			for (int i = 0; i < this.Colors.Length && i < colors.Length; i++)
			{
				this.Colors[i] = Color.FromArgb(colors[i]);
			}
		}
	}
}
