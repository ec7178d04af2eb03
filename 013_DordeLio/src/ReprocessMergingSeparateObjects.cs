namespace DordeLio
{
	///@brief describes which frame should be reprocessed in separate merging
	///
	///since the frames come asynchronously in separate objects, we can either
	///read all frames(NoOffset), or leave one (LastOffset) or more (ProcessOffset) frames unprocessed.
	///@anchor ReprocessMergingSeparateObjects
	[System.Serializable]
	public enum ReprocessMergingSeparateObjects
	{
		///all frames are reprocessed, also the last one
		NoOffset = 0,
		///the last frame is not reprocessed
		LastOffset = 1,
		///no frame is reprocessed, just the offset object processed to return the frame to its state.
		ProcessOffset = 2
	}
}
