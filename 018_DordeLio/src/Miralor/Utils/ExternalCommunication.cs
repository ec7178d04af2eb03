/*
 * Groups four public integer settings with a parameterless constructor and nothing else.
 */
namespace Miralor.Utils
{
    class ExternalCommunication
    {
        public int Mode;
        public int IPCFramemode;
        public int Comport;
        public int Baudrate;

        public ExternalCommunication()
        {
        }
    }

}
