using System;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Die Meßpunkttabelle ist da.
    /// </summary>
    /// <param name="ActiveDevice">Index der aktiven Kamera</param>
    /// <param name="pTab">Zeiger auf die Meßpunkttabelle (array of short)</param>
    /// <param name="len">Länge der Tabelle</param>
    /// <param name="TempRangeDecimal">Dezimalstelle des Temperaturbereiches</param>
    public unsafe delegate void OnSamplePointTableEventHandler(ushort ActiveDevice, short* pTab, int len, ushort TempRangeDecimal);
}
