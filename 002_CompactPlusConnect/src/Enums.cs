using System;

namespace CompactPlusConnect
{
    /// <summary>
    /// Saved as int in the user settings, so new members go at the end (before None).
    /// </summary>
    public enum GraphName
    {
        TProc, TRatio, TWB, TNB, THead, TBox, Attenuation, ActAttenuation, TActProc, TActRatio, TActWB, TActNB,
        EpsT1, EpsT2, mVIO1, mVIO2, mVIO3, Slope, UncommittedValue, TAvg, TAct, TInt, Eps, Trans, None
    }

    [Flags]
    public enum GraphType
    {
        ObjectTemperature = 1,
        AmbientTemperature = 2,
        TopTemperature = 4,
        BottomTemperature = 8,
        Attenuation = 16,
        ArbitraryValue = 32
    }

    public enum Unit
    {
        None, Celsius, Fahrenheit, Kelvin, mA, mV, Percent, V, CelsiusDifference = Kelvin, CelsiusHysteresis = Kelvin
    }

    public enum ShowDisplay
    {
        OnRight, OnTop
    }

    public enum DeviceState
    {
        Measuring, Connected, Disconnected
    }

    /// <summary>
    /// Standard and Burst have the values of PyrometerCommunication.Com.CommunicationMode.
    /// </summary>
    public enum CommunicationMode
    {
        Standard = 0, Burst = 1, Auto = 2
    }

    public enum MouseState
    {
        None, Over, Drag
    }
}

namespace CompactPlusConnect.CTRatio
{
    public enum TRefMode
    {
        FixedTRef, UncommittedValue
    }

    public enum FieldCalibrationMode
    {
        Manual, OnePoint, TwoPoint
    }
}
