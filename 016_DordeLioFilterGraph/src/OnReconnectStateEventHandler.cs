namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Der Status der Wiederverbindung hat sich geändert
    /// </summary>
    /// <param name="state">neuer Status</param>
    public delegate void OnReconnectStateEventHandler(DordeLio.Ethernet.ReconnectState state);
}
