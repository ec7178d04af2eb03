using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Der Zeilenscanner wurde gestartet
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    /// <param name="State">Zustand</param>
    public delegate void delOnLinescanningStarted(ushort ActiveDevice, [MarshalAs(UnmanagedType.U1)] bool State);
}
