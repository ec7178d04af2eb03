namespace Ruler
{
	/// <summary>
	/// All settings of a RulerControl, applied at once through RulerControl.Config.
	/// </summary>
	public class RulerConfig
	{
		public bool FlipDirection;
		public bool ValueAsPixel;
		public float Start;
		public float Range;
		public string Unit;
		public float RangeFactor;

		public RulerConfig()
		{
			FlipDirection = false;
			ValueAsPixel = false;
			Start = 0f;
			Range = 0f;
			Unit = "";
			RangeFactor = 1f;
		}

		/// <summary>
		/// Sets range and unit; with ResetRangeFactor the range factor goes back to 1.
		/// </summary>
		public void SetRange(float range, string unit, bool ResetRangeFactor)
		{
			Range = range;
			Unit = unit;
			if (ResetRangeFactor)
			{
				RangeFactor = 1f;
			}
		}

		public void SetStartAndRange(float start, float range, string unit, bool ResetRangeFactor)
		{
			Start = start;
			SetRange(range, unit, ResetRangeFactor);
		}
	}
}
