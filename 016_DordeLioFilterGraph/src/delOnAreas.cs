
namespace DordeLio.FilterGraph
{
	/// <summary>
	/// Kamerainterne Bereiche wurden gelesen
	/// </summary>
	/// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
	/// <param name="Buffer">Zeiger auf die Bereichsdaten</param>
	/// <param name="AreaCount">Anzahl der Bereiche</param>
    public unsafe delegate void delOnAreas(ushort ActiveDevice, AreaBuffer* Buffer, int AreaCount);
}
