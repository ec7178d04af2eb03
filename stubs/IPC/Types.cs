// Stand-in for the data types of the imager's IPC client library (ImagerIPC2): the frame metadata
// handed to OnNewFrameEx, the IPC modes and the video format record. FrameMetadata2, the metadata
// the imager sends with each frame or areas buffer, is 013's.
using System.Runtime.InteropServices;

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
