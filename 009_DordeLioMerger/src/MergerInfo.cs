/*
 * Plain mutable data holder with public fields; no logic or validation.
 */
namespace DordeLio.Merger
{
	public class MergerInfo
	{
		public string Name;
		public int SerialNumber;
		public double CurrentFramerate;
		public bool IsConnected;
		public int InitCounter;
        public float TempBox;
	}
}
