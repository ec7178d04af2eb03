namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Der Zoombereich wurde angepasst
	/// </summary>
	/// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
	/// <param name="MaxValue">Maximaler einstellbarer Wert im Zoom</param>
	/// <param name="MinDiff">Kleinste einstellbare Differenz im Zoom</param>
    public delegate void delOnZoomRangeChanged(ushort ActiveDevice, int MaxValue, int MinDiff);
}
