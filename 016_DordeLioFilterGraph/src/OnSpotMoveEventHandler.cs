namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Ein Messpunkt wurde verschoben
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    /// <param name="x">X-Position</param>
    /// <param name="y">Y-Position</param>
    public delegate void OnSpotMoveEventHandler(ushort ActiveDevice, int x, int y);
}
