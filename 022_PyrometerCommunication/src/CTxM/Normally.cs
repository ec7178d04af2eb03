/*
 * Contact state codes for CTxM settings: open is 0, closed is 1.
 */
namespace PyrometerCommunication.CTxM
{
    public enum Normally
    {
        Open = 0,
        Closed = 1
    }
}
