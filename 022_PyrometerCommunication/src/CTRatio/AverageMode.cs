/*
 * Averaging mode codes for CTRatio: normal is 0, adaptive is 1.
 */
namespace PyrometerCommunication.CTRatio
{
    public enum AverageMode
    {
        Normal = 0,
        Adaptive = 1,
    }
}
