using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Anforderung eines automatischen Skim-Abgleichs
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    /// <param name="adjust">Abgleichwert</param>
    /// <param name="immediately">true, falls sofort abgeglichen werden soll</param>
    public delegate int delOnAutoSkim(ushort ActiveDevice, int adjust, [MarshalAs(UnmanagedType.U1)] bool immediately);
}
