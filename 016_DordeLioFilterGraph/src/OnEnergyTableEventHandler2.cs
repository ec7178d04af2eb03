namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Die Emissionstabelle ist da in vereinter Darstellung.
    /// </summary>
    /// <param name="pTab">vereinte Emissionstabelle</param>
    /// <param name="zeroIndex">Nullindex der Tabelle</param>
    public delegate void OnEnergyTableEventHandler2(float[] pTab, ushort zeroIndex);
}
