/*
 * Source codes 0 to 2; TempHead and TempBox carry different numbers than in CTRatio.
 */
namespace PyrometerCommunication.CTxM
{
    public enum Source
    {
        ProcessValue = 0,
        TempHead = 1,
        TempBox = 2
    }
}
