namespace DordeLio
{
	///@brief Switches the fast capturing mode. 
	public enum FastCaptureMode
	{
		///No fast capturing
		Off,
		///Fast Capture II mode
		FastCaptureII,
		///Fast Capture II is recording. Not intended for client use.
		FastCaptureIIisrecording
	}
}
