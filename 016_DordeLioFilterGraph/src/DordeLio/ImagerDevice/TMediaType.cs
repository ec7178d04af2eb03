namespace DordeLio.ImagerDevice
{
    /// <summary>
    /// Art des Signalmediums für das Filter-Graph
    /// </summary>
    public enum TMediaType
    {
        /// <summary>
        /// No medium selected.
        /// </summary>
        NONE,
        /// <summary>
        /// Video signal.
        /// </summary>
        VIDEO,
        /// <summary>
        /// Audio signal.
        /// </summary>
        AUDIO
    }
}
