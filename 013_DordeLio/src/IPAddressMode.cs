namespace DordeLio
{
	///@brief describes the way how the fpa server has to react on clients connecting at the fpa server socket.

	///An ip address can be set up. Then the desired network device can be selected.

	///@anchor IPAddressMode
	[System.Serializable]
	public enum IPAddressMode
	{
		///Any adress is allowed including localhost
		Any = 0,
		///Only connections from the local host will be accepted.
		Localhost = 1,
		///ip address is assigend from ethernet (not just localhost!) 
		Ethernet = 2
	}
}
