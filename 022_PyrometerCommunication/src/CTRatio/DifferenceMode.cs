/*
 * Two-state difference mode code for CTRatio: inactive 0, active 1.
 */
namespace PyrometerCommunication.CTRatio
{
    public enum DifferenceMode
    {
        InActive = 0,
        Active = 1
    }
}
