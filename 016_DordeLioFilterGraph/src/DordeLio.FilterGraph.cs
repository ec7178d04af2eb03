/*
 * Holds the plain data types, index tables and native-struct readers for a pipeline that moves
 * frame buffers, snapshots, alarms, measurement areas and line-scan settings between components.
 * Most classes are field holders whose copy constructors duplicate another instance, either
 * sharing or re-creating the referenced objects. A few constructors read unmanaged structs at
 * fixed byte offsets, so they depend on the native layout staying unchanged. Several types offer
 * op_Equality and op_Inequality as ordinary instance methods that compare field by field. The
 * static classes of ushort constants number video streams, graphs, filters and arrange tables, and
 * their Count values set the valid ranges.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Frame of 16-bit temperature samples stored row-major in one flat array whose length is kept
    /// in Size.
    /// </summary>
    public class TempBuffer
    {
        public TempBuffer(int width, int height)
        {
            this.Width = width;
            this.Height = height;
            // Size is the pixel count, for example 160 by 120 gives 19200 shorts; a zero width or
            // height gives an empty array, and a negative product makes the array allocation
            // throw.
            int num = width * height;
            this.Size = num;
            this.Temps = new short[num];
        }

        /// <summary>
        /// Leaves Width, Height and Size at zero and Temps null, so a caller must assign all four
        /// consistently before indexing Temps.
        /// </summary>
        public TempBuffer()
        {
        }

        public int Width;
        public int Height;
        public int Size;
        public short[] Temps;
    }
    /// <summary>
    /// Same layout as TempBuffer, with the flat short array holding energy values instead of
    /// temperatures.
    /// </summary>
    public class EnergyBuffer
    {
        public EnergyBuffer(int width, int height)
        {
            this.Width = width;
            this.Height = height;
            // Width times height sets both Size and the array length, for example 320 by 240 gives
            // 76800 elements.
            int num = width * height;
            this.Size = num;
            this.Energy = new short[num];
        }

        public EnergyBuffer()
        {
        }

        public int Width;
        public int Height;
        public int Size;
        public short[] Energy;
    }
    public class SampleGrabberColor : SampleGrabber
    {	
        /// <summary>The last colour frame the grabber delivered.</summary>
        public Bitmap SingleBuffer;

        /// <summary>
        /// Hands the filter pointer, resource manager and media subtype straight to the base
        /// constructor and does nothing else, so the pointer must be valid when this runs.
        /// </summary>
        public unsafe SampleGrabberColor(IBaseFilter* pF, ResourceManager _rm, _GUID MediaSubtype)
            : base(pF, _rm, MediaSubtype)
        {
        }

    }
public class SampleGrabberEnergy : SampleGrabber
    {
        
        /// <summary>
        /// Adds nothing to the base grabber beyond its type, which lets callers tell energy
        /// grabbers apart from colour and temperature grabbers.
        /// </summary>
        public unsafe SampleGrabberEnergy(IBaseFilter* pF, ResourceManager _rm, _GUID MediaSubtype)
            : base(pF, _rm, MediaSubtype)
        {
        }
    }

    public class SampleGrabberTemp : SampleGrabber
    {

    /// <summary>
    /// Passes all three arguments unchanged to the base constructor, as the colour and energy
    /// grabbers do.
    /// </summary>
    public unsafe SampleGrabberTemp(IBaseFilter* pF, ResourceManager _rm, _GUID MediaSubtype)
            : base(pF, _rm, MediaSubtype)
    {
    }
    }

    public class AlarmItem
    {
        /// <summary>
        /// Every new alarm starts with used set to false, so a consumer can mark each item once it
        /// has handled it.
        /// </summary>
        public AlarmItem(ushort ImgIndex, int Index, AlarmState State, float Temp)
        {
            this.ImgIndex = ImgIndex;
            this.Index = Index;
            this.State = State;
            this.Temp = Temp;
            this.used = false;
        }

        public ushort ImgIndex;
        public int Index;
        public AlarmState State;
        public float Temp;
        public bool used;
    }
    [Serializable]
    public class Reducing
    {
        /// <summary>
        /// The DefaultValue attributes below only describe defaults to designers and serializers;
        /// this constructor is what actually assigns Off, 10.0, 100 and 100.0.
        /// </summary>
        public Reducing()
        {
            this.Mode = ReduceMode.Off;
            this.Framerate = 10.0;
            this.ExtAvgTime = 100U;
            this.ExtAvgPercentage = 100.0;
        }

        public Reducing(ReduceMode mode, double framerate, uint extAvgTime, double extAvgPercentage)
        {
            this.Mode = mode;
            this.Framerate = framerate;
            this.ExtAvgTime = extAvgTime;
            this.ExtAvgPercentage = extAvgPercentage;
        }

        /// <summary>
        /// Field-by-field copy of an existing instance; a null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public Reducing(Reducing r)
        {
            this.Mode = r.Mode;
            this.Framerate = r.Framerate;
            this.ExtAvgTime = r.ExtAvgTime;
            this.ExtAvgPercentage = r.ExtAvgPercentage;
        }

        [DefaultValue(ReduceMode.Off)]
        public ReduceMode Mode;

        [DefaultValue(10)]
        public double Framerate;

        [DefaultValue(100)]
        public uint ExtAvgTime;

        [DefaultValue(100)]
        public double ExtAvgPercentage;
    }

    [Serializable]
    public class FailSafe
    {
        /// <summary>
        /// Reads two one-byte flags at offsets 23 and 24 and a ushort at offset 26 of the native
        /// config block, so the pointer must reference at least 28 readable bytes laid out that
        /// way.
        /// </summary>
        public unsafe FailSafe(PIFConfigStruct3* cfg)
        {
            // Any nonzero byte counts as true, so 1 and 255 both switch the flag on.
            this.OnAlarm = *(sbyte*)((long)cfg + 23L) != 0;
            this.OnFlagTO = *(sbyte*)((long)cfg + 24L) != 0;
            this.FlagCycle = *(ushort*)((long)cfg + 26L);
        }

        /// <summary>
        /// Defaults enable both flags and set FlagCycle to 1, matching the DefaultValue attributes
        /// on the fields.
        /// </summary>
        public FailSafe()
        {
            this.OnAlarm = true;
            this.OnFlagTO = true;
            this.FlagCycle = 1;
        }

        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool op_Equality(FailSafe val)
        {
            // True only when all three fields match; because val is dereferenced, passing null
            // throws rather than returning false.
            return this.OnAlarm == val.OnAlarm && this.OnFlagTO == val.OnFlagTO && this.FlagCycle == val.FlagCycle;
        }

        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool op_Inequality(FailSafe val)
        {
            // Exact negation of op_Equality: one differing field is enough to return true.
            return this.OnAlarm != val.OnAlarm || this.OnFlagTO != val.OnFlagTO || this.FlagCycle != val.FlagCycle;
        }

        [DefaultValue(true)]
        public bool OnAlarm;

        [DefaultValue(true)]
        public bool OnFlagTO;

        [DefaultValue(1)]
        public ushort FlagCycle;
    }

    public class ObtainSnapshotData
    {
        /// <summary>
        /// Copies the mode and the three bools by value, so later edits to either object do not
        /// affect the other.
        /// </summary>
        public ObtainSnapshotData(ObtainSnapshotData ossd)
        {
            this.Mode = ossd.Mode;
            this.FileDialog = ossd.FileDialog;
            this.Notifier = ossd.Notifier;
            this.NotifierIPC = ossd.NotifierIPC;
        }

        public ObtainSnapshotData(ObtainSnapshotData.SnapshotMode mode, [MarshalAs(UnmanagedType.U1)] bool fileDialog, [MarshalAs(UnmanagedType.U1)] bool notifier, [MarshalAs(UnmanagedType.U1)] bool notifierIPC)
        {
            this.Mode = mode;
            this.FileDialog = fileDialog;
            this.Notifier = notifier;
            this.NotifierIPC = notifierIPC;
        }

        /// <summary>
        /// Defaults to saving to a file with no dialog and no notifications.
        /// </summary>
        public ObtainSnapshotData()
        {
            this.Mode = ObtainSnapshotData.SnapshotMode.SaveToFile;
            this.FileDialog = false;
            this.Notifier = false;
            this.NotifierIPC = false;
        }

        public ObtainSnapshotData.SnapshotMode Mode;

        public bool FileDialog;

        public bool Notifier;

        public bool NotifierIPC;

        public enum SnapshotMode
        {
            SaveToFile,
            SaveToFilefromMeasureArea,
            CopyToClipboard,
            Virtual
        }
    }

    /// <summary>
    /// No constructor, so every number starts at zero and every bool at false until the caller
    /// fills them in.
    /// </summary>
    public class TemperatureCalcRefParams
    {
        public TRefFitMode FitMode;
        public double TRef;
        public double TComp;
        public short Count;
        public bool ConsiderFlag;
        public double Emissivity;
        public double TAmbient;
        public bool IsTriggeredLinescan;
        public double MinEmissivity;
        public double MaxEmissivity;

    }

    /// <summary>
    /// Ref and AltEmissivities stay null until assigned, so code reading them must allow for that.
    /// </summary>
    public class TemperatureCalcParams
    {
        public bool ADUValues;
        public double Emissivity;
        public double Transmissivity;
        public double[] AltEmissivities;
        public double TempFlag;
        public double TempAmb;
        public bool UseReferencing;
        public TemperatureCalcRefParams Ref;
        public bool ForceReadFieldCal;
        public bool CalcOnTBBLevel;
    }

    public class LinescannerConfig
    {
        public LSOrientation SrcOrientation;

        public LSOrientation DstOrientation;

        public uint HistoryLines;

        public uint PrecarriageLines;

        public double HistoryTime;

        public uint FirstLine;

        public uint LastLine;

        public Point UserLineP1;

        public Point UserLineP2;

        public PointF[] UserLine;

        public LSMode Mode;

        public bool AvoidAnalyzingDuringScan;

        public bool AvoidCorrectingDuringScan;

        public bool AvoidReferencingDuringScan;

        public bool EnableBuffering;

        public bool MirrorLine;

        public bool ReprocessMerging;

        public bool KeepPixels;

        public ReprocessMergingSeparateObjects SeparateObjects;

        public LinescannerAveraging Averaging;

        /// <summary>
        /// Copy constructor that gives the copy its own UserLine array while taking every other
        /// field by assignment.
        /// </summary>
        public LinescannerConfig(LinescannerConfig lscfg)
        {
            this.SrcOrientation = lscfg.SrcOrientation;
            this.DstOrientation = lscfg.DstOrientation;
            this.HistoryLines = lscfg.HistoryLines;
            this.HistoryTime = lscfg.HistoryTime;
            this.PrecarriageLines = lscfg.PrecarriageLines;
            this.FirstLine = lscfg.FirstLine;
            this.LastLine = lscfg.LastLine;
            this.UserLineP1 = lscfg.UserLineP1;
            this.UserLineP2 = lscfg.UserLineP2;
            PointF[] userLine = lscfg.UserLine;
            // A null UserLine stays null in the copy; otherwise a new array of equal length
            // receives each point, so changing the copy's points leaves the source untouched.
            if (userLine != null)
            {
                PointF[] array = new PointF[userLine.Length];
                this.UserLine = array;
                for (int i = 0; i < array.Length; i++)
                {
                    array[i] = lscfg.UserLine[i];
                }
            }
            else
            {
                this.UserLine = null;
            }
            this.Mode = lscfg.Mode;
            this.AvoidAnalyzingDuringScan = lscfg.AvoidAnalyzingDuringScan;
            this.AvoidCorrectingDuringScan = lscfg.AvoidCorrectingDuringScan;
            this.AvoidReferencingDuringScan = lscfg.AvoidReferencingDuringScan;
            this.EnableBuffering = lscfg.EnableBuffering;
            this.MirrorLine = lscfg.MirrorLine;
            this.ReprocessMerging = lscfg.ReprocessMerging;
            this.SeparateObjects = lscfg.SeparateObjects;
            // Averaging is assigned directly rather than re-created, so if LinescannerAveraging is
            // a reference type both configs share one instance.
            this.Averaging = lscfg.Averaging;
            this.KeepPixels = lscfg.KeepPixels;
        }

        public LinescannerConfig()
        {
            this.DstOrientation = LSOrientation.Horizontal;
            this.SrcOrientation = LSOrientation.Horizontal;
            this.HistoryLines = 600U;
            this.PrecarriageLines = 0U;
            this.HistoryTime = 10.0;
            this.FirstLine = 1U;
            this.LastLine = 1U;
            this.UserLineP1 = new Point(0, 0);
            this.UserLineP2 = new Point(10, 10);
            this.UserLine = null;
            this.Mode = LSMode.Spot;
            this.AvoidAnalyzingDuringScan = false;
            this.AvoidCorrectingDuringScan = false;
            this.AvoidReferencingDuringScan = false;
            this.EnableBuffering = true;
            this.MirrorLine = false;
            this.ReprocessMerging = false;
            this.KeepPixels = false;
            this.SeparateObjects = ReprocessMergingSeparateObjects.NoOffset;
            this.Averaging = new LinescannerAveraging();
        }
    }

    public class ReferenceArea
    {
        public ReferenceArea([MarshalAs(UnmanagedType.U1)] bool IsReferenceArea, IgnoreRefPixels IgnorePixels, float MinTRef, float MinTComp)
        {
            this.IsReferenceArea = IsReferenceArea;
            // Casting to object forces a reference null check that ignores any overloaded == on
            // IgnoreRefPixels; a non-null argument is copied so this area never shares the
            // caller's instance.
            this.IgnorePixels = (((object)IgnorePixels != null) ? new IgnoreRefPixels(IgnorePixels) : null);
            this.MinTRef = MinTRef;
            this.MinTComp = MinTComp;
        }

        /// <summary>
        /// Starts as a non-reference area with a fresh IgnoreRefPixels and both minimum
        /// temperatures at 100, so IgnorePixels is never null after this constructor.
        /// </summary>
        public ReferenceArea()
        {
            this.IsReferenceArea = false;
            this.IgnorePixels = new IgnoreRefPixels();
            this.MinTRef = 100f;
            this.MinTComp = 100f;
        }

        public bool IsReferenceArea;

        public IgnoreRefPixels IgnorePixels;

        public float MinTRef;

        public float MinTComp;
    }

    /// <summary>
    /// No constructor, so Rectangle is empty, numbers are zero, bools false, and every array and
    /// object field, including matrix and RefArea, stays null until assigned.
    /// </summary>
    public class TempPickerConfig
    {
        public int size;

        public int TempPickerIndex;

        public int TempPickerListIndex;

        public Rectangle rect;

        public TTempPickerMode mode;

        public TTempPickerType type;

        public short PIFinChn;

        public bool polling;

        public float LoAlarm;

        public float HiAlarm;

        public bool EnableAlarmEvent;

        public bool EnableAlarmToPIF;

        public ushort AlarmPIFAOChannels;

        public ushort AlarmPIFDOChannels;

        public bool SnapshotOnAlarm;

        public short SnapshotOnAlarmDelay;

        public EventGrabber EventGrabber;

        public ReferenceArea RefArea;

        public short[] Operands;

        public short[] OperandsAutonomous;

        public float[] Params;

        public bool[] Options;

        public TTempPickerCalculationOperation Operation;

        public float DistributionMin;

        public float DistributionMax;

        public float AreaSize;

        public float AltEmissivity;

        public int AltEmissivityIndex;

        public bool[,] matrix;

        public bool ResetMatrix;

        public bool DirtyMatrix;

        public bool IsHotSpot;

        public bool IsColdSpot;

        public bool IsAutonomous;

        public int AutonomousAreaIndex;

        public uint NormalInclusionExclusionMode;

        public uint NormalInclusionExclusionModeVisualizeMode;

        public bool ObtainFromFirmware;
    }

    public class TempPickerEntry
    {
        /// <summary>
        /// Copies the timestamp and the single ushort reading by value.
        /// </summary>
        public TempPickerEntry(TempPickerEntry e)
        {
            this.Time = e.Time;
            this.Temp = e.Temp;
        }

        public TempPickerEntry(long time, ushort temp)
        {
            this.Time = time;
            this.Temp = temp;
        }

        public TempPickerEntry()
        {
            this.Time = 0L;
            this.Temp = 0;
        }

        public long Time;

        public ushort Temp;
    }

    public class TempPickerEntries
    {
        /// <summary>
        /// Gives the copy its own Temps array through Array.Copy, so edits to either array stay
        /// separate; a null Temps in the source throws on the Length read.
        /// </summary>
        public TempPickerEntries(TempPickerEntries e)
        {
            this.Time = e.Time;
            ushort[] temps = e.Temps;
            int num = temps.Length;
            ushort[] array = new ushort[num];
            this.Temps = array;
            Array.Copy(temps, array, num);
        }

        /// <summary>
        /// Temps stays null here, unlike the copy constructor, which always allocates an array.
        /// </summary>
        public TempPickerEntries()
        {
            this.Time = 0L;
            this.Temps = null;
        }

        public long Time;

        public ushort[] Temps;
    }

    public class SnapshotData
    {
        /// <summary>
        /// Mixed copy: buffers and bitmaps are shared by reference, while PIFIn and ObtainSnapshot
        /// are re-created for the new instance.
        /// </summary>
        public SnapshotData(SnapshotData ssd)
        {
            // EnergyBuf, TempBuf, ColorBmp and VisibleBmp are reference types, so both snapshots
            // point to the same pixel data and disposing a bitmap through one affects the other.
            this.EnergyBuf = ssd.EnergyBuf;
            this.TempBuf = ssd.TempBuf;
            this.ColorBmp = ssd.ColorBmp;
            this.VisibleBmp = ssd.VisibleBmp;
            this.Timestamp = ssd.Timestamp;
            this.FlagState = ssd.FlagState;
            this.TempFlag = ssd.TempFlag;
            this.TempBox = ssd.TempBox;
            this.TempChip = ssd.TempChip;
            this.TempOptics = ssd.TempOptics;
            this.CounterHW = ssd.CounterHW;
            // PIFIn must be non-null in the source, since its Length is read before copying; an
            // empty array yields an empty copy.
            ushort[] pifin = ssd.PIFIn;
            int num = pifin.Length;
            ushort[] array = new ushort[num];
            this.PIFIn = array;
            for (int i = 0; i < num; i++)
            {
                array[i] = ssd.PIFIn[i];
            }
            // Builds a separate ObtainSnapshotData, so changing the copy's mode or flags leaves
            // the source as it was; a null source value throws.
            this.ObtainSnapshot = new ObtainSnapshotData(ssd.ObtainSnapshot);
            this.FileSnapshot = ssd.FileSnapshot;
            this.VideoIndex = ssd.VideoIndex;
        }

        /// <summary>
        /// All fields stay at their defaults, including null buffers, bitmaps, PIFIn and
        /// ObtainSnapshot.
        /// </summary>
        public SnapshotData()
        {
        }

        public EnergyBuffer EnergyBuf;

        public TempBuffer TempBuf;

        public Bitmap ColorBmp;

        public Bitmap VisibleBmp;

        public long Timestamp;

        public TFlagState FlagState;

        public float TempFlag;

        public float TempBox;

        public float TempChip;

        public float TempOptics;

        public uint CounterHW;

        public ushort[] PIFIn;

        public ObtainSnapshotData ObtainSnapshot;

        public bool FileSnapshot;

        public int VideoIndex;
    }

    public class ExtendedCorrectionPoint
    {
        /// <summary>
        /// Pairs a pixel position with its correction factor.
        /// </summary>
        public ExtendedCorrectionPoint(Point p, float f)
        {
            this.point = p;
            this.factor = f;
        }

        public ExtendedCorrectionPoint(ExtendedCorrectionPoint ecp)
        {
            this.point = ecp.point;
            this.factor = ecp.factor;
        }

        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool op_Equality(ExtendedCorrectionPoint val)
        {
            // Point equality compares X and Y, and the float comparison is exact, so a NaN factor
            // never equals anything, not even itself.
            return this.point == val.point && this.factor == val.factor;
        }

        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool op_Inequality(ExtendedCorrectionPoint val)
        {
            return this.point != val.point || this.factor != val.factor;
        }

        public Point point;

        public float factor;
    }

    public class ExtendedCorrectionObj
    {
        /// <summary>
        /// Builds both correction points from the loose coordinates and factors, so the object owns
        /// two fresh points.
        /// </summary>
        public ExtendedCorrectionObj([MarshalAs(UnmanagedType.U1)] bool Enable, Point PNormal, Point PRef, float FactorAtPNormal, float FactorAtPRef)
        {
            this.normal = new ExtendedCorrectionPoint(PNormal, FactorAtPNormal);
            this.@ref = new ExtendedCorrectionPoint(PRef, FactorAtPRef);
            this.enable = Enable;
        }

        /// <summary>
        /// Copies both points through their copy constructor rather than sharing them, so moving a
        /// point in the copy does not move it in the source.
        /// </summary>
        public ExtendedCorrectionObj(ExtendedCorrectionObj obj)
        {
            this.normal = new ExtendedCorrectionPoint(obj.normal);
            this.@ref = new ExtendedCorrectionPoint(obj.@ref);
            this.enable = obj.enable;
        }

        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool op_Equality(ExtendedCorrectionObj val)
        {
            // Delegates to each point's own comparison, so the exact-float and NaN behaviour of
            // ExtendedCorrectionPoint carries over here.
            return this.normal.op_Equality(val.normal) && this.@ref.op_Equality(val.@ref) && this.enable == val.enable;
        }

        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool op_Inequality(ExtendedCorrectionObj val)
        {
            // True if either point differs or the enable flag differs.
            return this.normal.op_Inequality(val.normal) || this.@ref.op_Inequality(val.@ref) || this.enable != val.enable;
        }

        public ExtendedCorrectionPoint normal;

        public ExtendedCorrectionPoint @ref;

        public bool enable;
    }

    public class VideoIndex
    {
        public VideoIndex()
        {
        }

        /// <summary>
        /// IR streams take indices 0 and 1 and visible streams follow at IRCount, so VIS1 is
        /// IRCount plus 1, which is 3.
        /// </summary>
        public const ushort IR0 = 0;

        public const ushort IR1 = 1;

        public const ushort VIS0 = 2;

        public const ushort VIS1 = 3;

        /// <summary>
        /// Count equals IRCount plus VisCount, 2 plus 2, and serves as the exclusive upper bound
        /// for stream indices.
        /// </summary>
        public const ushort Count = 4;

        public const ushort IRCount = 2;

        public const ushort VisCount = 2;
    }

    public class FGs
    {
        public FGs()
        {
        }

        /// <summary>
        /// Graph slots 0 to 4; Count is 5, one past FastCapRec.
        /// </summary>
        public const ushort In = 0;

        public const ushort Disp = 1;

        public const ushort Disp2 = 2;

        public const ushort Rec = 3;

        public const ushort FastCapRec = 4;

        public const ushort Count = 5;

        /// <summary>
        /// Counts Disp and Disp2, the two display slots.
        /// </summary>
        public const ushort DispCount = 2;
    }

    public class FilterIndex
    {
        public FilterIndex()
        {
        }

        /// <summary>
        /// Flat numbering of every filter in three consecutive groups, each starting at a marker
        /// constant: CF_ at 0, OF_ at 2 and SF_ at 32; some names share a value with their group
        /// marker.
        /// </summary>
        public const ushort CF_ = 0;

        public const ushort VCap = 0;

        public const ushort ACap = 1;

        /// <summary>
        /// Equals the number of capture indices, 0 and 1, and therefore the start of the next
        /// group.
        /// </summary>
        public const ushort Capture_Filters = 2;

        public const ushort OF_ = 2;

        public const ushort OF_FR_Disp0_IR = 2;

        public const ushort OF_FR_Disp1_IR = 3;

        public const ushort OF_FR_Disp0_Vis = 4;

        public const ushort OF_FR_Disp1_Vis = 5;

        public const ushort OF_FR_Rec0_IR = 6;

        public const ushort OF_FR_Rec0_Vis = 7;

        public const ushort OF_OVL0_IR = 8;

        public const ushort OF_OVL1_IR = 9;

        public const ushort OF_OVL0_Vis = 10;

        public const ushort OF_OVL1_Vis = 11;

        public const ushort OF_MIP = 12;

        public const ushort OF_PSS_IR = 13;

        public const ushort OF_PSS0_Vis = 14;

        public const ushort OF_PSS1_Vis = 15;

        public const ushort OF_Cl2C0 = 16;

        public const ushort OF_Cl2C1 = 17;

        public const ushort OF_QG = 18;

        public const ushort OF_GPS0 = 19;

        public const ushort OF_GPS1 = 20;

        public const ushort OF_GPS_Rec = 21;

        public const ushort OF_GPS0_Vis = 22;

        public const ushort OF_GPS1_Vis = 23;

        public const ushort OF_Dummy0_Vis = 24;

        public const ushort OF_Dummy1_Vis = 25;

        public const ushort OF_Dummy0_Rec = 26;

        public const ushort OF_Dummy1_Rec = 27;

        public const ushort OF_POVL0 = 28;

        public const ushort OF_POVL1 = 29;

        public const ushort OF_SOPT0 = 30;

        public const ushort OF_SOPT1 = 31;

        /// <summary>
        /// Miralor_Filters is 30, while OF_ spans 2 to 31. The count and the range do not agree by
        /// simple subtraction, so check users before changing either.
        /// </summary>
        public const ushort Miralor_Filters = 30;

        public const ushort SF_ = 32;

        public const ushort SmartTee = 32;

        public const ushort AviDec0 = 33;

        public const ushort AviDec1 = 34;

        public const ushort Colour0 = 35;

        public const ushort Colour1 = 36;

        public const ushort Colour_Vis = 37;

        public const ushort Colour_Ovl0 = 38;

        public const ushort Colour_Ovl1 = 39;

        public const ushort VRend0_IR = 40;

        public const ushort VRend1_IR = 41;

        public const ushort VRend0_Vis = 42;

        public const ushort VRend1_Vis = 43;

        public const ushort GrabberColor0 = 44;

        public const ushort GrabberColor1 = 45;

        public const ushort GrabberEnergy0 = 46;

        public const ushort GrabberEnergy1 = 47;

        public const ushort GrabberTemp0 = 48;

        public const ushort GrabberTemp1 = 49;

        public const ushort GrabberVis0 = 50;

        public const ushort GrabberVis1 = 51;

        public const ushort Reader = 52;

        public const ushort AviSplit = 53;

        public const ushort AviMux = 54;

        public const ushort InfTee_ = 55;

        public const ushort InfTee_Rec = 56;

        public const ushort InfTee_Cap = 57;

        public const ushort InfTee_Vis = 58;

        public const ushort NullRend = 59;

        public const ushort GrabberTest0_IR = 60;

        public const ushort GrabberTest1_IR = 61;

        public const ushort GrabberTest0_Vis = 62;

        public const ushort GrabberTest1_Vis = 63;

        public const ushort FileWriter = 64;

        /// <summary>
        /// Counts the indices from SF_ at 32 through FileWriter at 64 inclusive, which is 33.
        /// </summary>
        public const ushort System_Filters = 33;

        /// <summary>
        /// All_Filters is 2 plus 30 plus 33, the sum of the three group counts, which is 65, one
        /// past the highest index 64.
        /// </summary>
        public const ushort All_Filters = 65;

        /// <summary>
        /// None reuses 65, a value no real filter index takes, so it can mark an empty slot without
        /// clashing.
        /// </summary>
        public const ushort None = 65;
    }

    /// <summary>
    /// Value type describing a slit by a min, a max and a centre line.
    /// </summary>
    public struct LSSlit
    {
        public short min;

        public short max;

        public short centerLine;

        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool op_Equality(LSSlit val)
        {
            // True only when all three shorts match; as a struct, the argument can never be null.
            return this.min == val.min && this.max == val.max && this.centerLine == val.centerLine;
        }

        [SpecialName]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool op_Inequality(LSSlit val)
        {
            return this.min != val.min || this.max != val.max || this.centerLine != val.centerLine;
        }
    }

    /// <summary>
    /// Managed copy of a native snapshot header. Fields without a matching read in the pointer
    /// constructor, such as ExtendedTempMinRange, ExtendedTempMaxRange and aPIFAI, keep their
    /// default of zero.
    /// </summary>
    public class SnapshotMetadata
    {
        public ushort SizeOfHeader;
        public ushort HeaderVersion;
        public int Serialnumber;
        public ushort Width;
        public ushort Height;
        public ushort TempMin;
        public ushort TempMax;
        public short TempFlag;
        public short TempChip;
        public short TempBox;
        public short TempProc;
        public short TempOptics;
        public ushort TempRangeDecimal;
        public ushort Emissivity;
        public ushort TAmb;
        public ushort Optics;
        public ushort TempMinRange;
        public ushort TempMaxRange;
        public byte OpticsIndex;
        public byte TempRangeIndex;
        public ushort TRef;
        public long StartTimeTicks;
        public ushort T1;
        public ushort T3;
        public short E1;
        public short E3;
        public int Lambda;
        public ushort Transmissivity;
        public ushort PIFin1;
        public uint CounterHW;
        public byte FlagState;
        public byte Options;
        public ushort Fusion_Dist;
        public short Fusion_X0;
        public short Fusion_Y0;
        public short Fusion_X1;
        public short Fusion_Y1;
        public ushort PIFin2;
        public ushort HWRev;
        public ushort FWRev;
        public ushort NormtableIndex;
        public ushort NormtableFactor;
        public int Reserved2;
        public short DeviceFramerate;
        public ushort ExtendedTempMinRange;
        public ushort ExtendedTempMaxRange;
        public ushort Reserved4;
        public ushort Reserved5;
        public ushort Reserved6;
        public uint PIFDI;
        public ushort PIFDICount;
        public ushort PIFAICount;
        public ushort aPIFAI;
        public ushort[] PIFAI;
        /// <summary>
        /// The global:: prefix reaches the outer native type of the same name, which this class
        /// would otherwise shadow; every field is then read from a fixed byte offset of that block.
        /// </summary>
        public unsafe SnapshotMetadata(global::SnapshotMetadata* md)
        {
            this.HeaderVersion = *(ushort*)((long)md + 2L);
            this.SizeOfHeader = *(ushort*)md;
            this.Serialnumber = *(int*)((long)md + 4L);
            this.Width = *(ushort*)((long)md + 8L);
            this.Height = *(ushort*)((long)md + 10L);
            this.TempMin = *(ushort*)((long)md + 12L);
            this.TempMax = *(ushort*)((long)md + 14L);
            this.TempFlag = *(short*)((long)md + 16L);
            this.TempChip = *(short*)((long)md + 18L);
            this.TempBox = *(short*)((long)md + 20L);
            this.TempProc = *(short*)((long)md + 22L);
            this.TempOptics = *(short*)((long)md + 24L);
            this.TempRangeDecimal = *(ushort*)((long)md + 26L);
            this.Emissivity = *(ushort*)((long)md + 28L);
            this.TAmb = *(ushort*)((long)md + 30L);
            this.Optics = *(ushort*)((long)md + 32L);
            this.TempMinRange = *(ushort*)((long)md + 34L);
            this.TempMaxRange = *(ushort*)((long)md + 36L);
            this.OpticsIndex = *(byte*)((long)md + 38L);
            this.TempRangeIndex = *(byte*)((long)md + 39L);
            this.TRef = *(ushort*)((long)md + 40L);
            // StartTimeTicks is read at offset 48 rather than 42, so bytes 42 to 47 fall between
            // TRef and the 8-byte value and are not read.
            this.StartTimeTicks = *(long*)((long)md + 48L);
            this.T1 = *(ushort*)((long)md + 56L);
            this.T3 = *(ushort*)((long)md + 58L);
            this.E1 = *(short*)((long)md + 60L);
            this.E3 = *(short*)((long)md + 62L);
            this.DeviceFramerate = *(short*)((long)md + 104L);
            this.Lambda = *(int*)((long)md + 64L);
            this.NormtableIndex = *(ushort*)((long)md + 94L);
            this.NormtableFactor = *(ushort*)((long)md + 96L);
            this.Transmissivity = *(ushort*)((long)md + 68L);
            // The analog-input count at offset 122 sets the array length, and the values follow as
            // consecutive ushorts from offset 124; a count of 3 reads offsets 124, 126 and 128,
            // and a count of 0 gives an empty array.
            ushort num = *(ushort*)((long)md + 122L);
            this.PIFAICount = num;
            this.PIFDICount = *(ushort*)((long)md + 120L);
            // The signed int at offset 116 is converted to uint, so its bit pattern is kept rather
            // than its sign.
            this.PIFDI = (uint)(*(int*)((long)md + 116L));
            this.PIFAI = new ushort[num];
            // The native block must extend at least 124 plus twice the count bytes, since the loop
            // trusts the header's count without any bound check.
            ushort* ptr = (ushort*)((long)md + 124L);
            for (int i = 0; i < num; i++)
            {
                this.PIFAI[i] = ptr[i];
            }
            this.CounterHW = (uint)(*(int*)((long)md + 72L));
            this.FlagState = *(byte*)((long)md + 76L);
            this.Options = *(byte*)((long)md + 77L);
            this.Fusion_Dist = *(ushort*)((long)md + 78L);
            this.Fusion_X0 = *(short*)((long)md + 80L);
            this.Fusion_Y0 = *(short*)((long)md + 82L);
            this.Fusion_X1 = *(short*)((long)md + 84L);
            this.Fusion_Y1 = *(short*)((long)md + 86L);
            this.HWRev = *(ushort*)((long)md + 90L);
            this.FWRev = *(ushort*)((long)md + 92L);
            this.Reserved2 = *(int*)((long)md + 100L);
            this.Reserved4 = *(ushort*)((long)md + 110L);
            this.Reserved5 = *(ushort*)((long)md + 112L);
            this.Reserved6 = *(ushort*)((long)md + 114L);
            this.DeviceFramerate = *(short*)((long)md + 104L);
        }

        /// <summary>
        /// Leaves every field at zero and PIFAI null, for callers that fill the header themselves.
        /// </summary>
        public SnapshotMetadata()
        {
        }
    }

    /// <summary>
    /// Four arrange-table slots numbered 0 to 3.
    /// </summary>
    public class ArrangeTableIndex
    {
        public ArrangeTableIndex()
        {
        }

        public const ushort RadialDistCorr = 0;

        public const ushort Rotate = 1;

        public const ushort ZoomIn = 2;

        public const ushort UserDef = 3;
    }

    /// <summary>
    /// Managed mirror of a native autonomous entry with a byte source selector, a fixed value and a
    /// slope factor and offset.
    /// </summary>
    public class AutonomousConfigEntry
    {
        /// <summary>
        /// Reads the source byte at offset 0, the double at offset 8 and the two floats at 16 and
        /// 20; bytes 1 to 7 are skipped.
        /// </summary>
        public unsafe AutonomousConfigEntry(tagAutonomousEntry* Entry)
        {
            this.Source = *(byte*)Entry;
            this.FixedValue = *(double*)((long)Entry + 8L);
            this.SlopeFactor = *(float*)((long)Entry + 16L);
            this.SlopeOffset = *(float*)((long)Entry + 20L);
        }

        /// <summary>
        /// All four values start at zero, so an unset entry writes zeros back through GetValues.
        /// </summary>
        public AutonomousConfigEntry()
        {
            this.Source = 0;
            this.SlopeOffset = 0f;
            this.SlopeFactor = 0f;
            this.FixedValue = 0.0;
        }

        /// <summary>
        /// Writes the fields back to the same four offsets the pointer constructor reads, so
        /// reading an entry and calling this on it restores the same values; bytes 1 to 7 of the
        /// target are left untouched.
        /// </summary>
        public unsafe void GetValues(tagAutonomousEntry* Entry)
        {
            *(byte*)Entry = this.Source;
            *(double*)((long)Entry + 8L) = this.FixedValue;
            *(float*)((long)Entry + 16L) = this.SlopeFactor;
            *(float*)((long)Entry + 20L) = this.SlopeOffset;
        }

        public byte Source;

        public double FixedValue;

        public float SlopeFactor;

        public float SlopeOffset;
    }
}
