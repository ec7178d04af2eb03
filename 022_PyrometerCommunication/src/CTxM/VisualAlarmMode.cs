/*
 * Visual alarm mode codes for CTxM: ranges is 0, threshold is 1.
 */
namespace PyrometerCommunication.CTxM
{
    public enum VisualAlarmMode
    {
        Ranges = 0,
        Threshold = 1,
    }
}
