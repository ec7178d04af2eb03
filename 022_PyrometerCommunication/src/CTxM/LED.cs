using System;

namespace PyrometerCommunication.CTxM
{
    /// <summary>
    /// Flag bits for LED colours that combine with OR, e.g. Green|Blue is 6.
    /// </summary>
    [Flags]
    public enum LED
    {
        Red = 1,
        Green = 2,
        Blue = 4,
    }
}
