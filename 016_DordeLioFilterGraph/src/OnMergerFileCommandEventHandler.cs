
namespace DordeLio.FilterGraph
{
	/// <summary>
	/// PiF-Datei soll bearbeitet werden
	/// </summary>
	/// <param name="Command">Befehl</param>
    public delegate void OnMergerFileCommandEventHandler(TFileCommand Command);
}
