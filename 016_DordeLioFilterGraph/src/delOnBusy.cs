using System;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Die Kamera ist beschäftigt
	/// </summary>
	/// <param name="ActiveDevice">Index des aktiven Geräts</param>
    public delegate void delOnBusy(ushort ActiveDevice);
}
