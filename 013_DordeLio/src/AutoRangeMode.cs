namespace DordeLio
{
	///@brief Selects the automatic range mode
	///@anchor AutoRangeMode
	[System.Serializable]
	public enum AutoRangeMode
	{
		///manual mode
		_Manual=1,
		///automatic mode with min and max
		_MinMax=2,
		///automatic mode with 1 sigma
		_1Sigma=3,
		///automatic mode with 3 sigma
		_3Sigma=4
	}
}
