using System;
using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Der Zeilenscanner wurde angehalten
    /// </summary>
    /// <param name="ActiveDevice">Auf der aktuellen Kamera</param>
    /// <param name="MergerIndex">auf dem Merger-Filter mit diesem Index</param>
    /// <param name="State">Zustand</param>
    public delegate void delOnLinescanningStopped(ushort ActiveDevice, int MergerIndex, [MarshalAs(UnmanagedType.U1)] bool State);
}
