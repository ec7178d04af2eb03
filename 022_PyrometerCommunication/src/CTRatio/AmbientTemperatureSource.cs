/*
 * Numeric codes 0 to 2 for the ambient temperature source in CTRatio settings.
 */
namespace PyrometerCommunication.CTRatio
{
    public enum AmbientTemperatureSource
    {
        Fixed = 0,
        Head = 1,
        ExtmV = 2
    }
}
