
namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Eine Kamera-Taste wurde betätigt
    /// </summary>
    /// <param name="ActiveDevice">Nummer der aktiven Kamera</param>
    /// <param name="DeviceKey">die betätigte Taste</param>
    public delegate void OnDeviceKeyEventHandler(ushort ActiveDevice, TDeviceKeys DeviceKey);
}
