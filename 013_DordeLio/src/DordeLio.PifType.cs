namespace DordeLio {

	///@brief describes the type of the process interface.
	///
	///@anchor PifType
	public enum PifType
	{
    /// No process interface
    None = 0,
    /// Standard process interface
    PIF = 1,
    /// Process interface with mV outputs
    PIPIFmV = 2,
    /// Internal process interface
    Intern = 3,
    /// Stackable process interface
    Stackable = 4,
    /// Digital process interface
    Digital = 5,
    /// Process interface with mA outputs
    PIPIFmA = 6,
    /// Last valid type
    Last = 6,
    /// Invalid type
    Error = 65535,
    /// Type taken from the connected device (layout default)
    Automatic = 65534
	}
}
