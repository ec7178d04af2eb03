using System.Runtime.InteropServices;

/// <summary>What the event grabber does on an alarm, a trigger or a PC request.</summary>
public enum TEventGrabberMode
{
  EGNone = 0,
  EGFreezeOnAlarm,
  EGSnapOnAlarm,
  EGSnapOnExtTrigger,
  EGSnapOnIntTrigger,
  EGFreezeOnExtTrigger,
  EGFreezeOnIntTrigger,
  EGSnapOnPC
}

public enum LSMode
{
  Spot = 0,
  Continuous,
  ExternalTriggered,
  SelfTriggered,
  Timer
}

public enum LSOrientation
{
  Horizontal = 0,
  Vertical
}

public enum TExtColorsMode
{
}

public enum TAutoSkimMode
{
}

public enum TAutoSkimOperation
{
}

public enum TDenoiseMode
{
}

public enum TSharpMode
{
}

public enum TPifPortType
{
}

public enum TRefFitMode
{
}

public enum TReferencingMode
{
}

public enum TTestPatternPosition
{
}

public enum TTempPickerCalculationOperation
{
}

public enum TUseRelativeTemps : ushort
{
}

/// <summary>Size and depth of the frames an image-processing callback delivers.</summary>
public struct FrameConfig
{
  public int Width;
  public int Height;
  public ushort BitRate;
  public long Timestamp;
}

public struct SnapshotHeader
{
  public ushort bpp;
  public ushort width;
  public ushort height;
  public long timestamp;
  public int colortable;
}

/// <summary>Snapshot as the engine hands it to Callback_OnSnapshot; the image data follows the header.</summary>
public struct SnapshotBuffer
{
  public SnapshotHeader header;
}

/// <summary>Temperature calculation parameters (TDordeLioFilterGraph.CopyTemperatureTable fills it).</summary>
public unsafe struct TempCalcStruct
{
  public bool ADUValues;
  public bool ForceReadFieldCal;
  public float Emissivity;
  public float Transmissivity;
  public short AltEmissivitiesSize;
  public float* AltEmissivities;
  public float TempFlag;
  public float TempAmb;
  public bool UseReferencing;
  public TReferencingMode Ref_FitMode;
  public float Ref_TRef;
  public short Ref_Count;
  public bool ConsiderFlag;
  public float Ref_Emissivity;
  public float Ref_TAmbient;
  public bool Ref_IsTriggeredLinescan;
  public float Ref_MinEmissivity;
  public float Ref_MaxEmissivity;
  public bool CalcOnTBBLevel;
}

/// <summary>Metadata block of a recording; blocks shorter than 1005 bytes have no TempRangeDecimal.</summary>
public struct RecordingMetadata
{
  public int recBlockSize;
  public ushort TempRangeDecimal;
}

public struct XsvfInfo
{
  public byte bComplete;
  public int lErrorCode;
}

/// <summary>Bit vector of the XSVF player: len bytes in val.</summary>
public unsafe struct lenVal
{
  public short len;
  public fixed byte val[7000];
}

public struct _VMR9NormalizedRect
{
  public float left;
  public float top;
  public float right;
  public float bottom;
}

/// <summary>Renderer rectangles of one fused video: the full output and the current one.</summary>
public struct TVMR
{
  public _VMR9NormalizedRect OutputRect;
  public _VMR9NormalizedRect CurrentOutputRect;
  public float CurrentAlpha;
}

/// <summary>The two source windows of a video input.</summary>
public unsafe struct TVMRSrcWindows
{
  public _VMR9NormalizedRect w0;
  public _VMR9NormalizedRect w1;

  public _VMR9NormalizedRect this[int i] { get { return i == 0 ? w0 : w1; } }
}

/// <summary>
/// Data block of the filter graph, laid out at the offsets the managed code reads: file names
/// (UTF-16, 260 characters) at 0, 520 and 1040, the average frame time at 2136, filter name pointers
/// at 2284 + i * 52, zoomable flags at 3808 + i * 52 and the extra buffer at 5696. Per video input,
/// the block is read again at n * 132 (VIDEOINPUT_ARR_SIZE), so sizeNormRectIR and srcWindow repeat
/// there. fusion points to the renderer rectangles of the fused videos, stored from fusion0 on
/// (room for four).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 6144)]
public unsafe struct TFilterGraph_unmanaged
{
  [FieldOffset(1560)] public _VMR9NormalizedRect sizeNormRectIR;
  [FieldOffset(1576)] public TVMRSrcWindows srcWindow;
  [FieldOffset(2144)] public int fFusionMode;
  [FieldOffset(2152)] public TVMR* fusion;
  [FieldOffset(2160)] public nint pCap;
  [FieldOffset(2168)] public RecordingMetadata* CurrentRecordingMetadata;
  [FieldOffset(2176)] public void* SnapshotMetadataFromMerger;
  [FieldOffset(5800)] public TVMR fusion0;
}

/// <summary>Overlap regions of the merged imagers for the line scanner.</summary>
public unsafe struct LSMergerOverlapConfig
{
  public byte ReprocessMerging;
  public int SeparateObjects;
  public int RegionCount;
  public tagRECT* Regions;
}

/// <summary>The device's stream-config and compression interface pointers, one slot each.</summary>
public unsafe struct TImagerDevice_unmanaged
{
  public void* VideoStreamConfig;
  public void* AudioStreamConfig;
  public void* VideoCompression;
}

// Byte-offset layouts read by the managed code.
[StructLayout(LayoutKind.Sequential, Size = 160)]
public struct tagAutonomousSettings { }
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct tagAutonomousEntry { }
[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct PIFConfigStruct3 { }
[StructLayout(LayoutKind.Sequential, Size = 56)]
public struct RDC { }
[StructLayout(LayoutKind.Sequential, Size = 256)]
public struct SnapshotMetadata { }

public struct tagFCOORD
{
  public float X;
  public float Y;
}

public struct _COORD
{
  public short X;
  public short Y;
}

public struct _GUID
{
  public uint Data1;
  public ushort Data2;
  public ushort Data3;
  public ulong Data4;
}

/// <summary>Size and frame rate of a video format.</summary>
public struct VideoConfig
{
  public int W;
  public int H;
  public double FR;
}

/// <summary>Test pattern settings (TestPatternConf).</summary>
public struct TestPatternConfig
{
  public int Mode;
  public int xTile;
  public int yTile;
  public int From;
  public int To;
  public byte Noise;
  public int Position;
}

/// <summary>One measuring area as the engine takes it (the scalar part of TempPickerConfig).</summary>
public struct TempPickerInfoHeader
{
  public int size;
  public int TempPickerIndex;
  public int TempPickerListIndex;
  public tagRECT rect;
  public TTempPickerMode mode;
  public TTempPickerType type;
  public short PIFinChn;
  public float LoAlarm;
  public float HiAlarm;
  public byte EnableAlarmEvent;
  public byte EnableAlarmToPIF;
  public ushort AlarmPIFAOChannels;
  public ushort AlarmPIFDOChannels;
  public float DistributionMin;
  public float DistributionMax;
  public float AltEmissivity;
  public int AltEmissivityIndex;
}

/// <summary>USB identity of a device; ConfigHID fills in the first device's when serial is 0.</summary>
public struct tagDeviceID
{
  public ushort vid;
  public ushort pid;
  public uint serial;
}

/// <summary>The engine's callbacks (function pointers), registered by ConfigImageProcessing.</summary>
public struct ImgProcConfig
{
  public System.IntPtr OnFlagState, OnError, OnBusy, OnWriteDiffImageReady, OnAutoSkim, OnAutoSkimOperation;
  public System.IntPtr OnLinescanningStopped, OnLinescanningStarted, OnLinescanningTime, OnTempRangeChanged, OnFrameNumberReset;
  public System.IntPtr OnTempPickerEx, OnHotspot, OnColdspot, OnAlarm, OnTrigger, OnSnapshot, OnReadCaliDataFromDeviceProgress;
  public System.IntPtr OnPIFAI, OnPIFDI, OnDeviceKey, OnNotifyQuality, OnDebugText, OnEnergyTable, OnPrimaryTable, OnNormTable;
  public System.IntPtr OnPrimaryNormalizedTable, OnSamplePointTable, OnNewNMEAString, OnNormtableFileNotFound, OnFirstPlayMetadata;
  public System.IntPtr OnTemperatureModeChanged, OnAreas, OnFrameInitEnergy, OnFrameInitTemp, OnFrameInitColor;
}

// Engine and DirectShow types that are only handed on as pointers.
public struct NewFrameBuffer { }
public struct LSConfig { }
public struct LSSelfTrigger { }
public struct tagLSSlit { }
public struct tagAutonomousAreaConfig { }
public struct tagEventGrabberConfig { }
public struct tagQuality { }
public struct tagVideoFormat { }
public struct RecordingDetails { }
public struct HMENU__ { }
public struct IMoniker { }
public struct IBaseFilter { }
public struct IMediaSample { }
public struct IAMStreamConfig { }
public struct IAMVideoCompression { }
