/*
 * Codes 0 to 6 naming the selectable measurement sources in CTRatio settings.
 */
namespace PyrometerCommunication.CTRatio
{
    public enum Source
    {
        ProcessValue = 0,
        TempRatio = 1,
        TempD1 = 2,
        TempD2 = 3,
        Attenuation = 4,
        TempHead = 5,
        TempBox = 6,
    }
}
