
namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Eine neue Temperaturtabelle steht zur Verfügung
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    /// <param name="TempCalc">Zeiger auf die Berechnungsdaten</param>
    public unsafe delegate void OnNewTemperatureTableEventHandler(ushort ActiveDevice, TempCalcStruct* TempCalc);
}
