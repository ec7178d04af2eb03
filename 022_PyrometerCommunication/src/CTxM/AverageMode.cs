/*
 * Averaging mode codes for CTxM: normal is 0, adaptive is 1.
 */
namespace PyrometerCommunication.CTxM
{
    public enum AverageMode
    {
        Normal = 0,
        Adaptive = 1
    }
}
