
namespace DordeLio.Ethernet
{
    /// <summary>
	/// Der Status des Versuchs, die Verbindung zur Remotekamera wiederherzustellen
	/// </summary>
	public enum ReconnectState
	{
        /// <summary>
		/// Die Remotekameras wird gesucht
		/// </summary>
        Searching,
        /// <summary>
		/// Die Remotekamera wurde gefunden
		/// </summary>
        Found,
        /// <summary>
		/// Der Versuch wurde abgebrochen
		/// </summary>
        Canceled
	}
}
