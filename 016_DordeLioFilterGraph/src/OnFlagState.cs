
namespace DordeLio.FilterGraph
{
	/// <summary>
	/// Flagge wurde aktiviert, deaktiviert oder ist abgelaufen
	/// </summary>
	/// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
	/// <param name="flagstate">Zustand der Flagge</param>
	/// <param name="LastTime">Zeit der letzten Flagge</param>
	/// <param name="LastCount">Zähler der letzten Flagge</param>
    public delegate void delOnFlagState(ushort ActiveDevice, TFlagState flagstate, double LastTime, int LastCount);
}
