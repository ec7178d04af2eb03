using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Es wurde ein anderer Wert im PiF-Eingabeport gelesen
	/// </summary>
	/// <param name="dev">Nummer der Kamera die den Wert gelesen hat</param>
	/// <param name="State">Wert des Eingabeports</param>
	/// <param name="PifInChn">Nummer des Eingabeports</param>
    public delegate void OnPIFInEventHandler(ushort dev, [MarshalAs(UnmanagedType.U1)] bool State, short PifInChn);
}
