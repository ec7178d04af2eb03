/*
 * Output mode codes 0 to 2 for CTRatio: off, analog or alarm.
 */
namespace PyrometerCommunication.CTRatio
{
    public enum OutputMode
    {
        Off = 0,
        Analog = 1,
        Alarm = 2
    }
}
