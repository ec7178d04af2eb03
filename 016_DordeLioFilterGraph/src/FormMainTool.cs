namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Type eines Tools im Titelfenster
	/// </summary>
	public enum FormMainTool
	{
        /// <summary>
		/// 3D-Ansicht
		/// </summary>
        Chart3D,
        /// <summary>
		/// Temperatur-Zeit-Diagramm 
		/// </summary>
        TTDiag,
        /// <summary>
		/// Temperaturprofil
		/// </summary>
        TempProf,
        /// <summary>
		/// Histogramm
		/// </summary>
        Hist
	}
}
