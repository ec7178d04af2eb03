using System.Collections;

namespace DordeLio.ImagerDevice
{
    /// <summary>
	/// Es wurden Kamera-Verbindungs-Informationen gesammelt
	/// </summary>
	/// <param name="DeviceList">Liste von gesammelter Informationen</param>
    public delegate void delOnIneptUSBServer(ArrayList DeviceList);
}
