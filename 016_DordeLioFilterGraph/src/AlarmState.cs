namespace DordeLio.FilterGraph
{
    /// <summary>
	/// Alarmzustand einer Temperaturkurve
	/// </summary>
	public enum AlarmState
	{
        /// <summary>
		/// Kein Alarm 
		/// </summary>
        NoAlarm,
        /// <summary>
		/// Tiefalarm
		/// </summary>
        LowAlarm,
        /// <summary>
		/// Hochalarm
		/// </summary>
        HighAlarm
	}
}
