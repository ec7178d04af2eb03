/*
 * Baud rate codes where bit 0x80 marks the permanent form, so Permanent921600 is 0x81; None is -1.
 */
namespace PyrometerCommunication.Devices
{
    public enum Baudrate
    {
        None=-1,
        Temporary115200=0,
        Temporary921600=1,
        Permanent115200=Temporary115200|0x80,
        Permanent921600=Temporary921600|0x80,
    }
}
