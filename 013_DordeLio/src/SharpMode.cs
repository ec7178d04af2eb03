namespace DordeLio
{
	///@brief Selects sharpness filter
	///@anchor SharpMode
	[System.Serializable]
	public enum SharpMode
	{
		///Sharpness filter is off
		Off=0,
		///simple 3x3 sharpness filter
		Simple3x3=1
	}
}
