using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Der Alarmzustand des Merger-Filters hat sich verändert
	/// </summary>
	/// <param name="active">der Alarmzustand</param>
    public delegate void OnMergerAlarmEventHandler([MarshalAs(UnmanagedType.U1)] bool active);
}
