using System;

namespace PyrometerCommunication.CTRatio
{
    /// <summary>
    /// Flag bits for LED colours that combine with OR, e.g. Red|Green is 3.
    /// </summary>
    [Flags]
    public enum LED
    {
        Red = 1,
        Green = 2,
        Blue = 4,
    }
}
