/*
 * Holds four public integer settings, with no behaviour; every field starts at zero.
 */
namespace Miralor.Utils
{
    internal class ExternalCommunication
    {
        #region "Fields"
        public int Mode = 0;
        public int IPCFramemode = 0;
        public int Comport;
        public int Baudrate;
        #endregion
    }
}
