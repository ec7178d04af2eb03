namespace Diagram
{
    /// <summary>How an axis follows the data: held by the user, from zero over all data, or
    /// following the newest data.</summary>
    public enum ScaleMode
    {
        Manual = 0,
        Global = 1,
        Local = 2,
        Manually = Manual,
        ScaleFrom0 = Global,
        SetZero = Global,
        Auto = Local,
        Variable = Manual
    }

    /// <summary>What happens once maxData samples are stored: Stop raises OnBufferFull, Overwrite
    /// cuts the oldest samples away; the others keep growing the buffer.</summary>
    public enum MemoryMode
    {
        Stop = 0,
        Overwrite = 1,
        Extended = 2,
        Dynamic = 3,
        Fixed = 4,
        Linear = 5
    }

    /// <summary>How the sample interval of the time axis is chosen.</summary>
    public enum ResolutionMode
    {
        Auto = 0,
        Automatic = Auto,
        FrmRate = 1,
        Time = 2,
        UserDef = 3
    }

    public enum DataState
    {
        Invalid = 0,
        Valid = 1,
        Interpolated = 2
    }

    /// <summary>Data1 is the live buffer, Data2 a frozen copy shown while the X axis is held.</summary>
    public enum DataBuffer
    {
        Data1 = 0,
        Data2 = 1
    }
}
