/*
 * Visual alarm mode codes for CTRatio: ranges is 0, threshold is 1.
 */
namespace PyrometerCommunication.CTRatio
{
    public enum VisualAlarmMode
    {
        Ranges = 0,
        Threshold = 1,
    }
}
