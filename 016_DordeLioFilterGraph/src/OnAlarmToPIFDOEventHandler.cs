using System;
using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Ein Alarm soll an einen digitalen PiF-Ausgang gegeben werden
	/// </summary>
	/// <param name="dev">Index des aktiven Geräts</param>
	/// <param name="PIFValue">Wert der an das PiF-System geliefert wird</param>
	/// <param name="PifOutChn">Nummer des Ausgangskanals</param>
    public delegate void OnAlarmToPIFDOEventHandler(ushort dev, [MarshalAs(UnmanagedType.U1)] bool PIFValue, byte PifOutChn);
}
