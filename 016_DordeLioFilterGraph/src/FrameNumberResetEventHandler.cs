namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Der Framezähler wurde zurückgesetzt
    /// </summary>
    /// <param name="Framenumber">Nummer des letzten Frames</param>
    public delegate void FrameNumberResetEventHandler(ushort Framenumber);
}
