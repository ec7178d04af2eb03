namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Allgemeines Ereignis einer Kamera
	/// </summary>
	/// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    public delegate void OnEventHandler(ushort ActiveDevice);
}
