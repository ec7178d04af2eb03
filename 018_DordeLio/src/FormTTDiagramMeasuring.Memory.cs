namespace DordeLio
{
	public partial class FormTTDiagramMeasuring
	{
		/// <summary>
		/// Memory the diagram takes for count values on each of curves curves: a value is a float
		/// and its 4-byte state (DiagramControl.DataPoint).
		/// </summary>
		protected string FormatMemory(int count, int curves)
		{
			double bytes = (double)count * curves * 8.0;
			if (bytes < 1024.0 * 1024.0)
			{
				return string.Format("{0:0.#} {1}", bytes / 1024.0, this.units.KByte);
			}
			if (bytes < 1024.0 * 1024.0 * 1024.0)
			{
				return string.Format("{0:0.#} {1}", bytes / (1024.0 * 1024.0), this.units.MByte);
			}
			return string.Format("{0:0.#} {1}", bytes / (1024.0 * 1024.0 * 1024.0), this.units.GByte);
		}
	}
}
