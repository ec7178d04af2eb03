/*
 * Output mode codes 0 to 5, with analog and alarm each split into mA and mV.
 */
namespace PyrometerCommunication.CTxM
{
    public enum OutputMode
    {
        Off = 0,
        Analog_mA = 1,
        Analog_mV = 2,
        Alarm_mA = 3,
        Alarm_mV = 4,
        TCK = 5
    }
}
