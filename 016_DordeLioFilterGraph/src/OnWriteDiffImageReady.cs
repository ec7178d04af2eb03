using System;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Ein Differenzbild wurde geschrieben
	/// </summary>
	/// <param name="ActiveDevice">der Index des aktiven Geräts</param>
    public delegate void delOnWriteDiffImageReady(ushort ActiveDevice);
}
