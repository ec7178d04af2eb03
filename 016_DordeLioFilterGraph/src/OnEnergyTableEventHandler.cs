using System;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Die Emissionstabelle ist da.
    /// </summary>
    /// <param name="ActiveDevice">Index der aktiven Kamera</param>
    /// <param name="pTab">Zeiger auf die Emissionstabelle (array of short)</param>
    /// <param name="len">Länge der Tabelle</param>
    /// <param name="zeroIndex">Nullindex der Tabelle</param>
    /// <param name="TempRangeDecimal">Dezimalstelle des Temperaturbereiches</param>
    public unsafe delegate void OnEnergyTableEventHandler(ushort ActiveDevice, short* pTab, int len, ushort zeroIndex, ushort TempRangeDecimal);
}
