namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Modus der Bildschirmbilder vom Client
    /// </summary>
    public enum IPCFrameMode
    {
        /// <summary>
        /// Ausgeschaltet
        /// </summary>
        Off,
        /// <summary>
        /// Farben
        /// </summary>
        Colors,
        /// <summary>
        /// Temperaturen
        /// </summary>
        Temps,
        /// <summary>
        /// ADU-Werte
        /// </summary>
        ADUs
    }
}
