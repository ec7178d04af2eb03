namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Die primäre Tabelle ist da.
    /// </summary>
    /// <param name="dev">DeviceIndex</param>
    /// <param name="pTab">Zeiger zu einem Floatfeld mit den Tabellendaten</param>
    /// <param name="len">Länge des Feldes</param>
    /// <param name="zeroIndex">Nullindex der Tabelle</param>
    public unsafe delegate void OnPrimaryTableEventHandler(ushort dev, float* pTab, int len, ushort zeroIndex);
}
