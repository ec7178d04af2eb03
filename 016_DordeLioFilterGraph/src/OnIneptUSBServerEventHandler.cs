using System.Collections;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Es wurden Kamera-Verbindungs-Informationen gesammelt
    /// </summary>
    /// <param name="DeviceList">Liste von gesammelter Informationen</param>
    public delegate void OnIneptUSBServerEventHandler(ArrayList DeviceList);
}
