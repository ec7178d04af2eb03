using System;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Ein Alarm soll an einen analogen PiF-Ausgang gegeben werden
	/// </summary>
	/// <param name="dev">Index des aktiven Geräts</param>
	/// <param name="PIFVoltage">Spannung die an das PiF-System geliefert wird</param>
	/// <param name="PifOutChn">Nummer des Ausgangskanals</param>
    public delegate void OnAlarmToPIFAOEventHandler(ushort dev, ushort PIFVoltage, byte PifOutChn);
}
