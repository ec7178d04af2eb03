namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Temperatur-Picker-Daten sind angekommen im erweiterten Modus
	/// </summary>
	/// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
	/// <param name="len">Länge des Floatfeldes</param>
	/// <param name="data">Zeiger auf das Temperaturfeld</param>
    public unsafe delegate void OnTempPickerExEventHandler(ushort ActiveDevice, int len, float* data);

    /// <summary>
    /// Temperatur-Picker-Daten sind angekommen im erweiterten Modus
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    /// <param name="Data">Floatfeld mit den Temperaturen</param>
    public delegate void OnTempPickerExEventHandler2(ushort ActiveDevice, float[] Data);
}
