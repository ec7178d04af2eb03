/*
 * Holds a TableLayoutPanel and a row range (start row, row count) for a group of rows, plus a
 * free-use data slot; the range is either given directly or derived from per-group row counts.
 */
using System.Windows.Forms;

namespace DordeLio
{
	/// <summary>
	/// For coordinating row handling
	/// </summary>
	internal class EventData
	{
		public TableLayoutPanel tableLayoutPanel;
		public int start, count;
		public object  data; // user setable data

		public EventData(TableLayoutPanel _tableLayoutPanel, int eventIdx, int[] cnt)
		{
			tableLayoutPanel = _tableLayoutPanel;
			switch (eventIdx)
			{
				case 1:	// AutoExposurePower
					count = cnt[0];
					start = 0;
					break;
				// Any earlier group with more than one row takes one extra row, as the trailing
				// comments indicate. Example: cnt = {3, 2, 4} gives group 2 start 3+1 = 4, count
				// 2, and group 3 start 3+2+1+1 = 7, count 4.
				case 2:	// LockGain
					count = cnt[1];
					int idx1 = cnt[0];
					int offset0 = (idx1 > 1) ? 1 : 0;	// lblAutoExposurePower
					start = idx1 + offset0;
					break;
				case 3: // LockGamma
					count = cnt[2];
					int idx2 = cnt[0];
					int offset2_0 = (idx2 > 1) ? 1 : 0;	// lblAutoExposurePower
					int idx3 = cnt[1];
					int offset2_1 = (idx3 > 1) ? 1 : 0;	// lblLockGain
					start = idx3 + idx2 + offset2_0 + offset2_1;
					break;
				default:
					count = 0;
					start = 0;
					break;
			}
			data = null;
		}
		public EventData(TableLayoutPanel _tableLayoutPanel, int _start, int _count)
		{
			tableLayoutPanel = _tableLayoutPanel;
			start = _start;
			count = _count;
			data = null;
		}
	}
}
