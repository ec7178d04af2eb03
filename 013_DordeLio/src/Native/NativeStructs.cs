using System.Runtime.InteropServices;

public struct tagSIZE
{
  public int cx;
  public int cy;
}

public struct tagPOINT
{
  public int x;
  public int y;
}

public struct tagRECT
{
  public int left;
  public int top;
  public int right;
  public int bottom;
}

/// <summary>Window handle; only used as a pointer.</summary>
public struct HWND__
{
}

/// <summary>Module instance handle; only used as a pointer.</summary>
public struct HINSTANCE__
{
}

/// <summary>
/// Frame queue header. Program.InitFrameQueue fills it by byte offset: counts at +0..+0x10,
/// metadata size at +0x14, a 32-bit buffer pointer at +0x18.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
public struct FrameQueue
{
}

/// <summary>Frame buffer handed to the IPC frame callbacks; passed on as a pointer.</summary>
public struct FrameBuffer
{
}

/// <summary>Measuring-area results: LinesData.Value points to one float per area.</summary>
public unsafe struct AreaBuffer
{
  public Lines LinesData;

  public unsafe struct Lines
  {
    public void* Value;
  }
}

/// <summary>
/// Per-frame metadata the engine and the IPC link carry with each frame or areas buffer. The
/// samples read it under two sets of names (023 the long ones, 024 the short ones); both name the
/// same fields.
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

/// <summary>Temperature table parameters as the engine takes them.</summary>
public struct TTParams
{
  public float T1;
  public float T3;
  public short E1;
  public short E3;
  public float Lambda;
  public bool Normalize;
  public ushort NormtableIndex;
  public ushort NormtableFactor;
}

/// <summary>Line-scanner slit detector settings (LinescannerAutoDetect writes them).</summary>
public struct LSSlitConfig
{
  public bool Enabled;
  public bool Horizontal;
  public bool Triggered;
  public bool BelowThreshold;
  public float Threshold;
  public bool SingleLine;
  public bool LimitLoc;
  public ushort MinWidth;
  public ushort MaxWidth;
  public ushort MinLoc;
  public ushort MaxLoc;
}

/// <summary>Line-scanner averaging settings (LinescannerAveraging writes them).</summary>
public struct LSAveraging
{
  public bool Enable;
  public short Pixels;
  public float TemperatureThreshold;
}

/// <summary>DirectShow media type; pbFormat points to the format block.</summary>
public unsafe struct _AMMediaType
{
  public System.Guid majortype;
  public System.Guid subtype;
  public int bFixedSizeSamples;
  public int bTemporalCompression;
  public uint lSampleSize;
  public System.Guid formattype;
  public void* pUnk;
  public uint cbFormat;
  public byte* pbFormat;
}

public struct tagBITMAPINFOHEADER
{
  public uint biSize;
  public int biWidth;
  public int biHeight;
  public ushort biPlanes;
  public ushort biBitCount;
  public uint biCompression;
  public uint biSizeImage;
  public int biXPelsPerMeter;
  public int biYPelsPerMeter;
  public uint biClrUsed;
  public uint biClrImportant;
}

/// <summary>DirectShow VIDEOINFOHEADER; AvgTimePerFrame is in 100 ns units.</summary>
public struct tagVIDEOINFOHEADER
{
  public tagRECT rcSource;
  public tagRECT rcTarget;
  public uint dwBitRate;
  public uint dwBitErrorRate;
  public long AvgTimePerFrame;
  public tagBITMAPINFOHEADER bmiHeader;
}

/// <summary>DirectShow capture graph builder; only handled through a pointer.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct ISampleCaptureGraphBuilder
{
}
