namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Die neue Temperaturtabelle wird vorbereitet
    /// </summary>
    /// <param name="params">Zusätzliche Parameter</param>
    public delegate void OnPrepareNewTemperatureTableEventHandler(ref TemperatureCalcParams @params);
}
