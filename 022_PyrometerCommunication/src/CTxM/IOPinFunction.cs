/*
 * IO pin function codes 0 to 13 for CTxM; from 8 on the numbers differ from CTRatio, so casting
 * between the two enums changes the meaning.
 */
namespace PyrometerCommunication.CTxM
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

        // difference with CTRatio:
        AnalogEmissivity = 8,
        UncommittedValue = 9,
        LaserOnLow = 10,
        LaserOnHigh = 11,
        AmbientTemperature = 12,
        TransmittedRadiation = 13,
    }
}
