namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Die Zeit des Zeilenscanners wurde gemeldet
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    /// <param name="Time">Zeit</param>
    public delegate void delOnLinescanningTime(ushort ActiveDevice, double Time);
}
