namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Modus des Zeilenscanners
    /// </summary>
    public enum LinescannerMode
    {
        /// <summary>
        /// Ausgeschaltet
        /// </summary>
        Off,
        /// <summary>
        /// Zeilen
        /// </summary>
        Rows,
        /// <summary>
        /// Spalten
        /// </summary>
        Cols
    }
}
