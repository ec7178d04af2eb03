/*
 * Two-state difference mode code for CTxM: inactive 0, active 1.
 */
namespace PyrometerCommunication.CTxM
{
    public enum DifferenceMode
    {
        InActive = 0,
        Active = 1
    }
}
