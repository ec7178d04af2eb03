/*
 * Hold mode codes 0 to 4: off, peak, valley and their advanced variants.
 */
namespace PyrometerCommunication.CTRatio
{
    public enum HoldMode
    {
        Off = 0,
        Peak = 1,
        Valley = 2,
        AdvPeak = 3,
        AdvValley = 4
    }
}
