namespace DordeLio
{
	///@brief describes the possible hardware sync sources for the merger
	///@anchor MergerHardwareFrameSync
	[System.Serializable]
	public enum MergerHardwareFrameSync
	{
		///disables hardware frame sync entirely
		Disabled = 0,
		///configure hardware frame sync for earlier selection on rising edge
		///
		///the earlier frame to ready is always selected.
		///the selection is rejected when the selected frame is older than four milli seconds.
		OnRisingEdge = 1,
		///configure hardware frame sync for earlier selection on falling edge
		///
		///the earlier frame to ready is always selected.
		///the selection is rejected when the selected frame is older than four milli seconds.
		OnFallingEdge = 2,
		///configure hardware frame sync for earlier selection on both edges
		///
		///the earlier frame to ready is always selected.
		///the selection is rejected when the selected frame is older than four milli seconds.
		OnBothEdges = 3
	}
}
