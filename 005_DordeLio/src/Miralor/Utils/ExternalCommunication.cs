/*
 * Plain holder of four public integer fields with no logic.
 */
namespace Miralor.Utils
{
    class ExternalCommunication
    {
        public int Mode;
        public int IPCFramemode;
        public int Comport;
        public int Baudrate;

    }
}
