/*
 * Codes 0 to 2 naming the process value source in CTRatio settings.
 */
namespace PyrometerCommunication.CTRatio
{
    public enum ProcessSource
    {
        TRatio = 0,
        TWB = 1,
        TNB = 2,
    }
}
