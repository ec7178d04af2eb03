namespace DordeLio {

	///@brief describes the type of a process interface port.
	///
	///@anchor PifPortType
	public enum PifPortType
	{
    /// Analog input
    AI = 0,
    /// Digital input
    DI = 1,
    /// Analog output
    AO = 2,
    /// Digital output
    DO = 3,
    /// Fail safe
    FS = 4,
    /// Digital port
    Digital = 5
	}
}
