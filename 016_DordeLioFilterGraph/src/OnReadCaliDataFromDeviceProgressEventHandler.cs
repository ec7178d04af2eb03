using System;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Fortschritt beim Lesen der Kalibrierdaten aus dem Gerät
    /// </summary>
    /// <param name="dev">Index des aktiven Geraetes</param>
    /// <param name="Emission">Kennlinienindex</param>
    /// <param name="PifOut">PIF-Ausgabewert</param>
    /// <param name="PifIn">PIF-Eingabewert</param>
    public delegate void OnReadCaliDataFromDeviceProgressEventHandler(ushort dev, uint Emission, uint PifOut, uint PifIn);
}
