/*
 * IO pin function codes 0 to 12 for CTRatio; AnalogSlope at 8 shifts every later code one above
 * its CTxM counterpart.
 */
namespace PyrometerCommunication.CTRatio
{
    public enum IOPinFunction
    {
        None = 0,
        Alarm = 1,
        ValidLow = 2,
        ValidHigh = 3,
        HoldLoHi = 4,
        HoldHiLo = 5,
        HoldResetLow = 6,
        HoldResetHigh = 7,
        AnalogSlope = 8,
        AnalogEmissivity = 9,
        UncommittedValue = 10,
        LaserOnLow = 11,
        LaserOnHigh = 12,
    }
}
