namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Der Temperaturbereich wurde angepasst
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    /// <param name="Dev"> Nummer der Kamera </param>
    /// <param name="MinTemp">Minimaltemparatur des Bereiches</param>
    /// <param name="MaxTemp">Maximaltemparatur des Bereiches</param>
    public delegate void delOnTempRangeChanged(ushort ActiveDevice, int Dev, float MinTemp, float MaxTemp);
}
