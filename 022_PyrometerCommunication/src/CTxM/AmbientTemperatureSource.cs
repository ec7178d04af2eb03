/*
 * Ambient source codes for CTxM, where Head and Fixed swap numbers relative to CTRatio.
 */
namespace PyrometerCommunication.CTxM
{
    public enum AmbientTemperatureSource
    {
        Head = 0,
        Fixed = 1,
        ExtmV = 2
    }
}
