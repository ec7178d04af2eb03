namespace DordeLio
{
	///@brief describes the desired capture mode for the acquisition,
	///the desired monitor and application data. The information gathered
	///is used by DordeLio without interaction of the camera developer.
	///
	///@anchor CaptureMode
	[System.Serializable]
	public enum CaptureMode
	{
		///No captureing mode selected, only IR and/or userdefined methods
		None = 0,
		///captures video output of a monitor
		FullScreen = 1,
		///captures a single window
		Application = 2,
		///enables IR mode
		IR=4,
		///enables userdefined mode
		UsedDefined=8
	}
}
