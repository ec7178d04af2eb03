using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Die Kamera hat den Temperaturmodus aktiviert oder deaktiviert
	/// </summary>
	/// <param name="dev">Nummer der Kamera</param>
	/// <param name="TemperatureMode">true: Temperaturmodus aktiv</param>
    public delegate void OnTemperatureModeChangedEventHandler(ushort dev, [MarshalAs(UnmanagedType.U1)] bool TemperatureMode);
}
