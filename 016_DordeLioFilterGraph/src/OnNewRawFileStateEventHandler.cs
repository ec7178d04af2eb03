namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Der Status der Abspielsitzung hat sich geändert
	/// </summary>
	/// <param name="State">neue Status</param>
    public delegate void OnNewRawFileStateEventHandler(RawFileState State);
}
