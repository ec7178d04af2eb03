namespace DordeLio {

	///@brief contains the state of flash configation. the configation will be supplied by the camera app, using an indicator graphically.     
	///
	///@anchor FlashConfigurationState
	///
	public enum FlashConfigurationState
	{
	/// Flash configuration is idle
	Inactive,
    
  /// Flash configuration is progress
  Progress,
    
  /// Flash configuration is ready
  Ready
	}

}
