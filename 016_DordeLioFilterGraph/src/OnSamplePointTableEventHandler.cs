namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Die Meßpunkttabelle ist da in vereinter Darstellung.
    /// </summary>
    /// <param name="pTab">vereinte Meßpunkttabelle</param>
    public delegate void OnSamplePointTableEventHandler2(ETSample[] pTab);
}
