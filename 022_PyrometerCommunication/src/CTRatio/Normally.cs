/*
 * Contact state codes for CTRatio settings: open is 0, closed is 1.
 */
namespace PyrometerCommunication.CTRatio
{
    public enum Normally
    {
        Open = 0,
        Closed = 1
    }
}
