namespace DordeLio {

	///@brief describes what the progress bar displays.
	///
	///@anchor ProgressBarMode
	public enum ProgressBarMode
	{
    /// Progress bar is off
    Off = 0,
    /// Progress bar shows the external trigger timer
    TimerExtTrigger = 1,
    /// Progress bar shows the flash configuration
    FlashConfiguration = 2
	}
}
