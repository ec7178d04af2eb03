namespace DordeLio.FilterGraph
{
    /// <summary>
    /// The digital display refresh: which temperature a cursor entry shows, also the index into
    /// the per-kind cursor tables.
    /// </summary>
    public static class RefreshDigital
    {
        public enum TemperatureValueType
        {
            CalcValue,
            MeasuredValue
        }
    }
}
