namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Bildreduzierung
    /// </summary>
    public enum ReduceMode
    {
        /// <summary>
        /// Ausgeschaltet
        /// </summary>
        Off,
        /// <summary>
        /// Überspringen
        /// </summary>
        Skip,
        /// <summary>
        /// Mittelwert
        /// </summary>
        Avg,
        /// <summary>
        /// Minimum
        /// </summary>
        Min,
        /// <summary>
        /// Maximum
        /// </summary>
        Max,
        /// <summary>
        /// Mittelwert über eine frei wählbare Zeit
        /// </summary>
        AvgExt
    }
}
