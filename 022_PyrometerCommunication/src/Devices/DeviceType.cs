/*
 * The two device families, CTRatio and CTxM, with implicit codes 0 and 1.
 */
namespace PyrometerCommunication.Devices
{
    public enum DeviceType
    {
        CTRatio,
        CTxM
    }
}
