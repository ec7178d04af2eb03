namespace DordeLio
{
	///@brief Starts the merger window maximized or minimized.
	///@anchor MergerStartState
	[System.Serializable]
	public enum MergerStartState
	{
		///starts normal state.
		Normal = 0,
		///starts maximized.
		Maximized = 1,
		///starts minimized.
		Minimized = 2,
		///starts hidden.
		Hidden = 3
	}
}
