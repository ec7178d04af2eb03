
namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Der Autoskim-Prozess hat eine Operation gemeldet
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    /// <param name="operation">die Operation</param>
    public delegate void delOnAutoSkimOperation(ushort ActiveDevice, TAutoSkimOperation operation);
}
