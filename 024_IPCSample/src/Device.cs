/*
 * Bundles software, device info, setup and data records; readonly fields fix each object, not its
 * contents.
 */
namespace IPCSample
{
    public class Device
    {

        public readonly SoftwareInfo SoftInfo = new SoftwareInfo();
        public readonly DeviceInfo Info = new DeviceInfo();
        public readonly DeviceSetup Setup = new DeviceSetup();
        public readonly DeviceData Data = new DeviceData();
    }

}
