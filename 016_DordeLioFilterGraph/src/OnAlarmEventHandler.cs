using System;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Der Alarmzustand einer Messung hat sich verändert
	/// </summary>
	/// <param name="dev">der Kameraindex</param>
	/// <param name="VideoIndex">der Index des Videos</param>
	/// <param name="Index">der Index der Messung</param>
	/// <param name="State">der Alarmzustand</param>
	/// <param name="Temp">der aktuelle Temperaturwert</param>
    public delegate void OnAlarmEventHandler(ushort dev, int VideoIndex, int Index, AlarmState State, float Temp);
}
