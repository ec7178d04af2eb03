/*
 * Temperature unit codes for CTRatio: Fahrenheit is 0, Celsius is 1.
 */
namespace PyrometerCommunication.CTRatio
{
    public enum TemperatureUnit
    {
        Fahrenheit = 0,
        Celsius = 1,
    }
}
