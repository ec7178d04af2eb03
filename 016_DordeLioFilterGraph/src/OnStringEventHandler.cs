using System;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Ein Text wurde empfangen
	/// </summary>
	/// <param name="ActiveDevice">der Index des aktiven Geräts</param>
	/// <param name="String">der Text als 8-Bit ANSI Text</param>
    public unsafe delegate void OnStringEventHandler(ushort ActiveDevice, sbyte* String);

    /// <summary>
    /// Received text event that passes a managed string instead of an 8-bit ANSI pointer.
    /// </summary>
    public delegate void OnStringEventHandler2(string String);
}
