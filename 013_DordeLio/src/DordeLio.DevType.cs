namespace DordeLio {

	///@brief describes the device type. Each hardware device type going to be connected with camera application using a different dev type.  
	///
	///@anchor DevType
	public enum DevType
	{
    /// Local reference for use as hardware
    Local,
    /// Ethernet reference for use as hardware
    Ethernet,
    /// Remote reference for use as hardware
    Remote,
    /// Merged reference for use as hardware
    Merged,
    /// Local HID only reference for use as hardware
    LocalHIDonly,
    /// Local and remote at once; only read from old settings files, narrowed to Local on load
    Both
	}
}
