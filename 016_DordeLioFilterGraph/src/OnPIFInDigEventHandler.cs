using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Es wurde ein anderer Wert im PiF-Eingabeport per DIO gelesen
	/// </summary>
	/// <param name="dev">Nummer der Kamera die den Wert gelesen hat</param>
	/// <param name="State">Wert des Eingabeports</param>
    public delegate void OnPIFInDigEventHandler(ushort dev, [MarshalAs(UnmanagedType.U1)] bool State);
}
