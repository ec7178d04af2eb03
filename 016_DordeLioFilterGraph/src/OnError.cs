using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Ein Fehler ist aufgetreten
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    /// <param name="dev">Nummer der Kamera auf der der Fehler aufgetreten ist</param>
    /// <param name="error">Nummer des Fehlers</param>
    [return: MarshalAs(UnmanagedType.U1)]
    public delegate bool delOnError(ushort ActiveDevice, ushort dev, uint error);
}
