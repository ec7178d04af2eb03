namespace DordeLio
{
	///@brief Selects the denoise filter
	///@anchor DenoiseMode
	[System.Serializable]
	public enum DenoiseMode
	{
		///Denoise filter is off
		Off=0,
		///simple 3x3 filter
		Simple3x3=1,
		///simple 5x5 filter
		Simple5x5=2,
		///gaussian 3x3 filter
		Gauss3x3=3,
		///gaussian 5x5 filter
		Gauss5x5=4
	}
}
