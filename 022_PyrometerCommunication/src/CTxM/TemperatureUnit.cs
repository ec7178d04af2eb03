/*
 * Temperature unit codes for CTxM: Fahrenheit is 0, Celsius is 1.
 */
namespace PyrometerCommunication.CTxM
{
    public enum TemperatureUnit
    {
        Fahrenheit = 0,
        Celsius = 1,
    }
}
