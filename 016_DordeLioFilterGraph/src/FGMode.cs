namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Der Modus 
	/// </summary>
	public enum FGMode
	{
        /// <summary>
		/// Kein Modus
		/// </summary>
        None,
        /// <summary>
		/// Der Liveansichtsmodus
		/// </summary>
        Preview,
        /// <summary>
		/// Der Aufnahmemodus
		/// </summary>
        Capture,
        /// <summary>
		/// Der Abspielmodus
		/// </summary>
        Play,
        /// <summary>
		/// Der Bilddurchsichtsmodus
		/// </summary>
        Show
	}
}
