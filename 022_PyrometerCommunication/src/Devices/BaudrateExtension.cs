/*
 * Maps the Baudrate enum to bit rates and back.
 */
namespace PyrometerCommunication.Devices
{
    public static class BaudrateExtension
    {
        /// <summary>
        /// Temporary and permanent variants give the same rate; Baudrate.None and any other value
        /// give -1.
        /// </summary>
        public static int ToInt(this Baudrate baudrate)
        {
            switch (baudrate)
            {
                case Baudrate.Temporary115200:
                case Baudrate.Permanent115200:
                    return 115200;
                case Baudrate.Temporary921600:
                case Baudrate.Permanent921600:
                    return 921600;
                default:
                    return -1;
            }
        }
        
        /// <summary>
        /// Only permanent variants come back, so Temporary115200 → 115200 → Permanent115200. Any
        /// other rate gives Baudrate.None.
        /// </summary>
        public static Baudrate FromInt(int i)
        {
            switch (i)
            {
                case 115200:
                    return Baudrate.Permanent115200;
                case 921600:
                    return Baudrate.Permanent921600;
                default:
                    return Baudrate.None;
            }
        }
    }
}
