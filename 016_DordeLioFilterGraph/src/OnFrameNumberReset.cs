namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Der Framezähler wurde zurückgesetzt
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    public delegate void delOnFrameNumberReset(ushort ActiveDevice);
}
