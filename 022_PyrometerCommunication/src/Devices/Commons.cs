/*
 * Holds commands shared by all device types for restoring and storing factory defaults.
 */
namespace PyrometerCommunication.Devices
{
    public class Commons
    {
        /// <summary>
        /// The command bytes are 0xA9 followed by ASCII text. It sends no parameter and reads one
        /// answer byte as a bool.
        /// </summary>
        public static Command<bool> FactoryDefault = new Command<bool>(new byte[] { 0xA9, (byte)'F', (byte)'A', (byte)'C', (byte)'T', (byte)'D', (byte)'E', (byte)'F', (byte)'A', (byte)'U', (byte)'L', (byte)'T' },	0xff,	ByteConverter.OneByteBoolConverter,  0,  1,         "FactoryDefault");
        /// <summary>
        /// The two commands differ only in the third byte (05 versus 04) and carry the same name
        /// string.
        /// </summary>
        public static Command<byte[]> SetAsFactoryDefault1 = new Command<byte[]>(new byte[] { (byte)'<', 0xF0, 0x05, 0x00, 0x00 },								0xff,	ByteConverter.NoChangesConverter,    4,    "SetAsFactoryDefault");
        public static Command<byte[]> SetAsFactoryDefault2 = new Command<byte[]>(new byte[] { (byte)'<', 0xF0, 0x04, 0x00, 0x00 },								0xff,	ByteConverter.NoChangesConverter,    4,    "SetAsFactoryDefault");
    }
}
