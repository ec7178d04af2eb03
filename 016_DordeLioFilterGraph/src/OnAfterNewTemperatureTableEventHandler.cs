namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Die neue Temperaturtabelle wurde erstellt
    /// </summary>
    /// <param name="params">Zusätzliche Parameter</param>
    public delegate void OnAfterNewTemperatureTableEventHandler(TemperatureCalcParams @params);
}
