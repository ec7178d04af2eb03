using System;

namespace DordeLio {
	public partial class FormAdjustSlope {
		/// <summary>
		/// Construction is over: from now on control events recompute the slope.
		/// </summary>
		private void FormAdjustSlope_Load(object sender, EventArgs e) {
			LockEnabling = false;
		}
	}
}
