namespace DordeLio
{
	///@brief Set aspect ratio of generated snapshot
	///
	///This property can be used to control the aspect ratio of the generated snapshot.
	///Depending on wether the aquistion is coming from a client or a server, the resolution
	///of the snapshot will be taken from the frame the snapshot is generated from - for a server - or
	///the monitor or client window the video data are coming from - for a client.
	[System.Serializable]
	public enum SnapshotResolutionMode
	{
		///Create snapshot with monitor aspect ratio
		Genuine  = 0,
		///Create snapshot with double size of the monitor aspect ratio
		Magnified = 1,
		///Create snapshot with userdefined size, set window position before
		Userdef  = 2,
		///No resolution mode set
		None = 3
	}
}
