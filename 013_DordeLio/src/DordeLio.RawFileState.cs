namespace DordeLio {

	///@brief An enumeration value representing the current state of the raw file
	///
	///@anchor RawFileState
	public enum RawFileState
	  {
  /// Raw file is Stopped (no Rec and no Replay)
  Stopped,
  /// Raw file is Recording
  Recording,
  /// Raw file is Rec-Paused
  RecPaused,
  /// Raw file is Replaying
  Replaying,
  /// Raw file is Play-Paused
  PlayPaused
	  }
}
