namespace DordeLio
{
	///@brief Selects the post processing mode
	///@anchor PostProcessingMode
	[System.Serializable]
	public enum PostProcessingMode
	{
		///Post processing is off
		Off=0,
		///averaging
		Average=1,
		///peak hold
		PeakHold=2,
		///valley hold
		ValleyHold=3,
		///advanced peak hold
		AdvPeakHold=4,
		///advanced valley hold
		AdvValleyHold=5
	}
}
