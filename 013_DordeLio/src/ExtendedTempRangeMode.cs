namespace DordeLio
{
	///@brief Extends the temperature range of the camera, Irmv does it automatically, Userdefined are set by the SDK user
	///@anchor ExtendedTempRangeMode
	public enum ExtendedTempRangeMode
	{
		///Extended temperature range disabled
		Off = 0,
		///Irmv calculates and sets user defined temperature range without the temperature values
		WithoutTemps = 1,
		///Irmv calculates and sets user defined temperature range with the temperature values
		WithTemps = 2
	}
}
