namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Asynchrone Operationen sollen geprüft werden
	/// </summary>
    public delegate void OnCheckAsyncOperationsEventHandler();
}
