// Stand-in for the data types of the imager's IPC client library (ImagerIPC2): the frame metadata
// the imager sends with each frame or areas buffer, the IPC modes and the video format record.
using System.Runtime.InteropServices;

/// <summary>
/// Metadata of a frame or areas buffer. The samples read it under two sets of names (023 the
/// long ones, 024 the short ones); both name the same fields.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public unsafe struct FrameMetadata2
{
    [FieldOffset(0)] public int Size;
    [FieldOffset(4)] public uint Counter;
    [FieldOffset(4)] public int SwFrameCount;
    [FieldOffset(8)] public uint CounterHW;
    [FieldOffset(8)] public int HwFrameCount;
    [FieldOffset(16)] public long Timestamp;
    [FieldOffset(24)] public long TimestampMedia;
    [FieldOffset(32)] public int FlagState;     // 0 open, 1 closed, 2 opening, 3 closing
    [FieldOffset(36)] public float TempChip;
    [FieldOffset(40)] public float TempFlag;
    [FieldOffset(44)] public float TempBox;
    [FieldOffset(48)] public float TempOptics;
    [FieldOffset(52)] public float XPositionHotspot;
    [FieldOffset(56)] public float YPositionHotspot;
    [FieldOffset(60)] public float XPositionColdspot;
    [FieldOffset(64)] public float YPositionColdspot;
    [FieldOffset(68)] public int DINum;
    [FieldOffset(72)] public uint DigBuf;
    [FieldOffset(76)] public int AINum;
    [FieldOffset(80)] public fixed float AnaBuf[4];
}

/// <summary>
/// Metadata handed to OnNewFrameEx; filled from the same fields as FrameMetadata2.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct FrameMetadata
{
    public int Size;
    public uint Counter;
    public uint CounterHW;
    public long Timestamp;
    public long TimestampMedia;
    public int FlagState;
    public float TempChip;
    public float TempFlag;
    public float TempBox;
    public fixed float PIFin[2];
}

public enum TIPCMode
{
    IPCMODE_COLORTABLE = 0,
    IPCMODE_GREYSCALE = 1
}

public enum TPixelInfo : short
{
    PIXELINFO_Electronics = short.MinValue  // marks pixels that carry no temperature
}

[System.Serializable]
public struct VideoFormat
{
    public int WidthIR;
    public int HeightIR;
    public float FramerateIR;
}
