/*
 * Wraps a capture and playback graph: it holds the managed and native state of one instance and
 * exposes that instance's notifications as events. Destroy releases everything in a fixed order.
 * It stops any active mode, tears down a built graph, disposes the imager device and finally frees
 * the native block that FGunm points to. fMode, fBuiltMode, Img and FGunm are the state that
 * Destroy reads to decide which of these steps to run. Each raise_ method copies its event's
 * delegate into a local, returns at once if no handler is subscribed, and otherwise calls it with
 * its arguments passed on unchanged.
 */
using System;
using System.Drawing;
using System.Net;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DordeLio;
using DordeLio.FastWebserver;
using DordeLio.Merger;


namespace DordeLio.FilterGraph
{
  public unsafe partial class TDordeLioFilterGraph : System.IDisposable
  {

    public DordeLio.FastSnapshot.Snapshot currentSnapshot;
    public DordeLio.FastWebserver.Webserver currentWebserver;
    public DordeLio.FastCapture.FastCaptureRecording currentFastCaptureRecording;
    public ObtainSnapshotData ObtainSnapshotDataOfPendingSnapshot;
    public string currentAVITemplateFileName;
    /// <summary>
    /// Both counters are 16-bit unsigned, so in an unchecked context an increment past 65535 wraps
    /// to 0.
    /// </summary>
    public ushort FastCapture_PIFAICount, FastCapture_PIFDICount;
    public int debugcounter;
    /// <summary>
    /// Two arrays declared in one statement; each stays null until something assigns it, and
    /// nothing here indexes either one.
    /// </summary>
    public SampleGrabberColor[] GrabberVis, GrabberColor;
    public bool WebserverEnabled;

    private ushort wCapFileSize;
    private bool fWantPreview;
    private FrameInfo[] LastFrame;
    private int lCapStartTime;
    private int lCapStopTime;
    private int test;
    private IPCFrameMode IPCframemode;
    /// <summary>
    /// Raw native window handle pointers; the unsafe modifier on the class is what permits
    /// pointer-typed fields like this and the next three.
    /// </summary>
    private global::HWND__*[] VWHandles;
    private global::HWND__* fHandleMsgWindow;
    private global::HWND__* hWndMonitorAppl;
    private global::HMENU__* hMenuPopup;
    private uint MSCapabilities;
    private System.Windows.Forms.Control Parent;
    private string friendlyName;
    private System.Net.IPAddress remoteDeviceIPAddress;
    private ushort remoteDevicePortControl;
    private ushort remoteDevicePortFrames;
    private System.Version remoteDeviceServerVersion;
    private double FramerateOfDisplay;
    private double FramerateOfRecording;
    private int fPlaying_InfoFrameCount;
    private long fStopPosition;
    private long fDuration;
    private bool fRecordedWithVersion1;
    private bool fRecordedWithVersion1_TemperatureTableCreated;
    private int fRecFrameSize;
    private long fRecFileSize;
    private int NewFrameCounter;
    private int[] NewProcessedFrameCounter;
    private int[] DummyFrameCounter;
    private int StreamIndex;
    private int[] StreamIndexIR;
    private int[] StreamIndexVis;
    private int[] StreamIndexOvl;
    private uint g_dwGraphRegister;
    private bool fCapFilters;
    private bool fPaused;
    private bool fStopping;
    /// <summary>
    /// fMode and fBuiltMode are the two values Destroy tests against FGMode.None. A non-None fMode
    /// triggers StopAny, and a non-None fBuiltMode triggers TearDownGraph, so both must be kept
    /// accurate for teardown to run the right steps.
    /// </summary>
    private FGMode fMode;
    private FGMode fBuiltMode;
    private FGMode fBuildingMode;
    private FGMode fModeDisplay;
    private bool fValidVideoFormat;
    private bool fRegisterFilterGraph;
    private bool fSaveFilterGraph;
    private bool fLinescannerEnable;
    private bool fLinescannerSightingView;
    private bool fIsTriggeredLinescanning;
    private bool fVisibleCamEnable;
    private bool fVisibleCamActive;
    private bool fFusionEnable;
    private bool fVisibleStream;
    private bool fVisVideoOverlayEnable;
    private bool fRemoteDeviceIsBroken;
    private bool fRemoteDeviceKeepConnection;
    private bool fWaitForEthernetReconnection;
    private bool fMergedDeviceValid;
    private bool fCloseHID_OnTearDown;
    private bool fAllowProprietaryPIF;
    private bool fUseExternalProbeForReferencing;
    private bool fAllowAutonomousModeExplicitly;
    private DevType fDevType;
    private bool fVMR;
    private bool fIsCali;
    private short fDefaultEnergyTabMin;
    private short fDefaultEnergyTabMax;
    private bool fMustConfigTempPickerEx;
    private bool CaliFieldsLoaded;
    private short CaliFieldsLoaded_CountForRecording;
    private short CaliFieldsLoaded_CounterForRecording;
    private LinescannerConfig fLinescannerConfig;
    private LinescannerAutoDetect fLinescannerAutoDetectConfig;
    private System.Drawing.Size canvasSize;
    private bool fStillImgDrawOvl;
    private SnapshotResolutionMode fStillImgResMode;
    private bool fRotate;
    private bool fZoom;
    private bool fArrangeUserDef;
    private bool fRadialDistortionCorr;
    private bool fIsTempTableLoaded;
    private int lDroppedBase;
    private int lNotBase;
    private bool fOptimize;
    private bool fOptimizeOvl;
    private System.Drawing.Point fPreMagnification;
    private bool fHighspeedTemps;
    private bool fHighresolutionTemps;
    private bool fEnableExtendedTempRange;
    private global::TTestPatternPosition fTestpatternPosition;
    private ExtendedTempRangeMode fExtTempRangeMode;
    private string fArrangeUserDefFilename;
    private string fConfigDirectory;
    private string fMasterConfigDirectory;
    private string fCaliDirectory;
    private string fInstanceName;
    private int fIPCFrameBuffers;
    private double fRotateAngle;
    private bool fRotateAutoResize;
    private System.Drawing.Rectangle fZoomRect;
    private ushort fFailSafeToPIFAOVoltage;
    private byte fFailSafeToPIFAO_Channel;
    private byte fFailSafeToPIFDO_Channel;
    private FailSafe fFailSafeToPIF_ViaAO;
    private FailSafe fFailSafeToPIF_ViaDO;
    private FailSafe fFailSafeToPIF_ViaFS;
    private bool fFailSafeToPIF_Alarm_FromDLL;
    private bool fFailSafeToPIF_Alarm_FromMainProg;
    private bool fFailSafeToPIFSync;
    private bool fFailSafeViaFS;
    private bool fFailSafeBlocked;
    private System.TimeSpan fFailSafeInitDelay;
    private System.DateTime fFailSafeUnblockTime;
    private System.DateTime fFailSafe_LastEvent;
    private uint fFailSafeToPIFNextFrame;
    private uint fFailSafeToPIFCurrFrame;
    private uint fFailSafeStep;
    private uint fFlagTimeOut_Count;
    private bool fFlagTimeOut_CheckFlagOpen;
    private bool fFlagTimeOut_CheckFlagClose;
    private ExtendedCorrectionObj LastExtendedCorrection;
    private DordeLio.Merger.TDordeLioMerger Merger;
    private global::FrameMetadata2* pMergerMetadata;
    private ImagerRemoteDevice.Device RemoteDev;
    private global::TFlagState LastFlagstate;
    /// <summary>
    /// Pointer to a natively allocated block that Destroy frees with Module1.delete and then sets
    /// to null; a null value marks the block as already released.
    /// </summary>
    private TFilterGraph_unmanaged* FGunm;
    private SnapshotMetadata metadata;
    /// <summary>
    /// Delegate fields whose types match most of the public events below; the raise_ methods never
    /// read them and invoke the events instead.
    /// </summary>
    private delOnFlagState DelegateOnFlagState;
    private delOnError DelegateOnError;
    private delOnBusy DelegateOnBusy;
    private delOnWriteDiffImageReady DelegateOnWriteDiffImageReady;
    private delOnAutoSkim DelegateOnAutoSkim;
    private delOnAutoSkimOperation DelegateOnAutoSkimOperation;
    private delOnNewFrame DelegateOnNewFrame;
    private delOnFrame[] DelegateOnFrame;
    private delOnFrameInit[] DelegateOnFrameInit;
    private delOnLinescanningStopped DelegateOnLinescanningStopped;
    private delOnLinescanningStarted DelegateOnLinescanningStarted;
    private delOnLinescanningTime DelegateOnLinescanningTime;
    private delOnTempRangeChanged DelegateOnTempRangeChanged;
    private delOnFrameNumberReset DelegateOnFrameNumberReset;
    private OnTempPickerExEventHandler DelegateOnTempPickerEx;
    private OnSpotMoveEventHandler DelegateOnHotspot;
    private OnSpotMoveEventHandler DelegateOnColdspot;
    private OnAlarmEventHandler DelegateOnAlarm;
    private OnTriggerEventHandler DelegateOnTrigger;
    private OnTriggerEventHandler2 DelegateOnTriggerMainApp;
    private OnAlarmToPIFAOEventHandler DelegateOnAlarmToPIFAO;
    private OnAlarmToPIFDOEventHandler DelegateOnAlarmToPIFDO;
    private OnSnapshotEventHandler DelegateOnSnapshot;
    private OnReadCaliDataFromDeviceProgressEventHandler DelegateOnReadCaliDataFromDeviceProgress;
    private OnPIFInEventHandler DelegateOnPIFAI;
    private OnPIFInEventHandler DelegateOnPIFDI;
    private OnDeviceKeyEventHandler DelegateOnDeviceKey;
    private delOnNotifyQuality DelegateOnNotifyQuality;
    private OnDebugTextEventHandler DelegateOnDebugText;
    private OnEnergyTableEventHandler DelegateOnEnergyTable;
    private OnPrimaryTableEventHandler DelegateOnPrimaryTable;
    private OnPrimaryTableEventHandler DelegateOnNormTable;
    private OnPrimaryTableEventHandler DelegateOnPrimaryNormalizedTable;
    private OnSamplePointTableEventHandler DelegateOnSamplePointTable;
    private OnStringEventHandler DelegateOnNewNMEAString;
    private OnStringEventHandler DelegateOnNormtableFileNotFound;
    private OnEventHandler DelegateOnFirstPlayMetadata;
    private DordeLio.Merger.TDordeLioMerger.OnNewMergedFrameEventHandler DelegateOnNewMergedFrameEventHandler;
    private OnNewTemperatureTableEventHandler DelegateOnPrepareNewTemperatureTable;
    private OnNewTemperatureTableEventHandler DelegateOnAfterNewTemperatureTable;
    private OnTemperatureModeChangedEventHandler DelegateOnTemperatureModeChanged;
    private OnAreasEventHandler DelegateOnAreas;
    private SampleGrabberColor[] SGColor;
    private SampleGrabberEnergy[] GrabberEnergy;
    private SampleGrabberTemp[] GrabberTemp;
    private long StreamTime_In;
    /// <summary>
    /// Disposed by Destroy through the IDisposable interface after ImgProc is cleared; the field
    /// itself is not set to null there.
    /// </summary>
    private DordeLio.ImagerDevice.Device Img;
    private bool ImgProc;
    private System.TimeSpan Time_NewBuffer_Avg;
    private System.DateTime Time_NewBuffer;
    private System.DateTime BuildTime;
    public System.Resources.ResourceManager rm;
    private OnTempPickerExEventHandler2 onTempPickerExMainApp;
    private OnSpotMoveEventHandler onHotspotMainApp;
    private OnSpotMoveEventHandler onColdspotMainApp;
    private OnAlarmEventHandler onAlarmMainApp;
    private OnTriggerEventHandler onTriggerMainApp;
    private OnTriggerEventHandler2 onTriggerMainApp2;
    private OnSnapshotEventHandler2 onSnapshotMainApp;
    private OnReadCaliDataFromDeviceProgressEventHandler onReadCaliDataFromDeviceProgress;
    private OnPIFInEventHandler onPIFAIMainApp;
    private OnPIFInEventHandler onPIFDIMainApp;
    private OnDeviceKeyEventHandler onDeviceKeyMainApp;
    private OnIneptUSBServerEventHandler onIneptUSBServerMainApp;
    private OnDebugTextEventHandler2 onDebugTextMainApp;
    private OnDebugTextEventHandler2 onNotifyQualityTextMainApp;
    private OnMergerAlarmEventHandler onMergerAlarmMainApp;
    private System.EventHandler onNewMergedFrameMainApp;
    private DordeLio.Merger.TDordeLioMerger.OnMergedDeviceChangedEventHandler onMergedDeviceChangedMainApp;
    private OnNewRawFileStateEventHandler onNewRawFileStateMainApp;
    private System.EventHandler onArchiveMainApp;
    private System.EventHandler onStopMemoryMainApp;
    private OnReconnectStateEventHandler onReconnectStateMainApp;
    private System.EventHandler onRemoteDeviceConnectionBroken;
    private System.EventHandler onRemoteDeviceConnectionLost;
    private ImagerRemoteDevice.OnPingEventHandler onRemoteDevicePing;
    private System.EventHandler onHostSwitchTriggerToManuTrig;
    private ImagerRemoteDevice.Device.OnSendCalifileProgressEventHandler onRemoteDeviceSendCalifileProgress;
    private ImagerRemoteDevice.Device.OnSendCalifileReadyEventHandler onRemoteDeviceSendCalifileReady;
    private OnEnergyTableEventHandler2 onEnergyTableMainApp;
    private OnEnergyTableEventHandler2 onNormTableMainApp;
    private OnEnergyTableEventHandler2 onPrimaryTableMainApp;
    private OnEnergyTableEventHandler2 onNormPrimaryTableMainApp;
    private OnSamplePointTableEventHandler2 onSamplePointTableMainApp;
    private OnStringEventHandler2 onNewNMEAStringMainApp;
    private OnStringEventHandler2 onNormtableFileNotFoundMainApp;
    private OnCheckAsyncOperationsEventHandler onCheckAsyncOperationsMainApp;
    private System.EventHandler onFirstPlayMetadataMainApp;
    private OnPrepareNewTemperatureTableEventHandler onPrepareNewTemperatureTableMainApp;
    private OnAfterNewTemperatureTableEventHandler onAfterNewTemperatureTableMainApp;
    private OnTemperatureModeChangedEventHandler onTemperatureModeChangedMainApp;
    public string lastNMEAString;
    public string TestString;
    private SampleEventHandler onScanningCameraSetFilterGraphPosition;
    public int FGIn;
    public int FGRec;
    public int FG_FastCapture;
    public int[] FGDisp;
    public short* FastCaptureImageQueue;
    public long[] FastCaptureImageQueue_Timestamp;
    public byte[] FastCaptureImageQueue_TriggerTrack;
    public uint FastCaptureImageQueueSize;
    public uint FastCaptureImageQueueSize_DumpQueueintoFile;
    public byte FastCaptureImageQueue_TriggerTrackState;
    public uint FastCaptureImageQueue_TriggerTrackState_preTriggerCount;
    public uint FastCaptureImageQueue_TriggerTrackState_postTriggerCount;
    public uint FastCaptureImageQueue_TriggerTrackState_postTriggerCount_currentvalue;
    public uint ImagesRecordedCounter;
    public int FastCaptureQueueTime_inms;
    public uint FastCaptureImageQueue_ImageSize;
    public uint FastCaptureImageQueueAddress;
    public long BytesperRawFramepersecondrequired;
    public int debugFastCapture;
    public bool FastCaptureImageQueueSize_toolarge;
    private bool useSecondaryGraph;
    private bool fEventGrabberEnable;
    private bool LastTemperaturMode;
    private FastCaptureMode currentFastCaptureMode;
    private uint initialBlackoutTimer;
    private bool blockOnTrigger;
    public bool reportHID;
    private ushort[] recMD_PIFAI;
    private System.Drawing.Size[] VideoSize;
    private bool[] fKeepAspectRatio;
    private bool[] fWidenNarrowFormats;
    private bool InvalidTimestampOffset;
    private long TimestampOffset;
    private long[] rtIROld;
    private long[] rtVisOld;
    private uint TimeStamp0;
    private uint TimeStampIR;
    private uint TimeStampVis;
    private long LastTimeStamp;
    private long TimeStampOffset;
    private System.Drawing.Size[] Old_ImgRes;

    /// <summary>
    /// Teardown runs from the outside in. Any running mode is stopped before the graph is torn
    /// down, and the graph is torn down before the device and native memory go away. Each step is
    /// guarded by its own state check, so a step whose state is already idle or null is skipped.
    /// </summary>
    private void Destroy()
    {
      if (fMode != FGMode.None)
      {
        StopAny();
      }
      if (fBuiltMode != FGMode.None)
      {
        TearDownGraph();
      }
      if (Img != null)
      {
        // ImgProc is cleared before the Dispose call, so the flag already reads false while Img is
        // being disposed.
        ImgProc = false;
        ((IDisposable)Img).Dispose();
      }

      // Only the native cleanup below depends on this check. The mode, graph and device steps
      // above always run first, and once FGunm has been nulled at the end, a later call returns
      // here.
      if (FGunm == null)
      {
        return;
      }
      // Reads a 32-bit unsigned value at byte offset 5696 from the start of the native block and
      // treats any non-zero value as the address of a separately allocated buffer. For example, a
      // value of 0 skips the delete below, while any other value is passed to Module1.delete.
      uint extraBuffer = *(uint*)((nint)FGunm + 5696);

      if (extraBuffer != 0)
      {
        Module1.delete((void*)extraBuffer);
      }
      *(int*)((nint)FGunm + 5696) = 0;

      // Delete FGunm;

      Module1.delete(FGunm);
      // Nulling the pointer lets the null check above stop a repeat call from deleting the same
      // block twice.
      FGunm = null;

    }

    public event delOnFlagState OnFlagState;
    [SpecialName]
    protected void raise_OnFlagState(ushort value0, TFlagState value1, double value2, int value3)
    {
      // Copying the event into a local before the null check means a handler that unsubscribes
      // between the check and the call cannot cause a null invocation; every raise_ method below
      // uses the same pattern.
      delOnFlagState eventHandler = this.OnFlagState;
      if (eventHandler != null)
      {
        eventHandler(value0, value1, value2, value3);
      }
    }

    /// <summary>
    /// Unlike the void events, this one returns a value to the code that raises it.
    /// </summary>
    public event delOnAutoSkim OnAutoSkim;
    [SpecialName]
    protected int raise_OnAutoSkim(ushort value0, int value1, [MarshalAs(UnmanagedType.U1)] bool value2)
    {
      // If several handlers are subscribed, the multicast invocation runs all of them and returns
      // only the last handler's int result.
      delOnAutoSkim eventHandler = this.OnAutoSkim;
      if (eventHandler != null)
      {
        return eventHandler(value0, value1, value2);
      }
      // With no subscribers the caller receives 0.
      return 0;
    }

    public event delOnAutoSkimOperation OnAutoSkimOperation;
    [SpecialName]
    protected void raise_OnAutoSkimOperation(ushort value0, TAutoSkimOperation value1)
    {
      delOnAutoSkimOperation eventHandler = this.OnAutoSkimOperation;
      if (eventHandler != null)
      {
        eventHandler(value0, value1);
      }
    }

    /// <summary>
    /// Returns the handler's bool to the code that raised the error, or false when nothing is
    /// subscribed; with several handlers only the last one's result is returned.
    /// </summary>
    public event delOnError OnError;
    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    protected bool raise_OnError(ushort value0, ushort value1, uint value2)
    {
      delOnError eventHandler = this.OnError;
      if (eventHandler != null)
      {
        return eventHandler(value0, value1, value2);
      }
      return false;
    }

    public event delOnBusy OnBusy;
    [SpecialName]
    protected void raise_OnBusy(ushort value0)
    {
      delOnBusy eventHandler = this.OnBusy;
      if (eventHandler != null)
      {
        eventHandler(value0);
      }
    }

    /// <summary>
    /// Same bool-returning pattern as OnError, but with no arguments: false without subscribers,
    /// otherwise the last handler's result.
    /// </summary>
    public event OnFailsafeEventhandler OnFailsafe;
    [SpecialName]
    [return: MarshalAs(UnmanagedType.U1)]
    protected bool raise_OnFailsafe()
    {
      OnFailsafeEventhandler eventHandler = this.OnFailsafe;
      if (eventHandler != null)
      {
        return eventHandler();
      }
      return false;
    }

    /// <summary>
    /// The FrameBuffer pointer is handed to handlers unchanged, so they read the same memory the
    /// caller passed rather than a copy.
    /// </summary>
    public event delOnFrame OnIPCFrame;
    [SpecialName]
    protected unsafe void raise_OnIPCFrame(ushort value0, int value1, FrameBuffer* value2)
    {
      delOnFrame eventHandler = this.OnIPCFrame;
      if (eventHandler != null)
      {
        eventHandler(value0, value1, value2);
      }
    }

    /// <summary>
    /// Shares the delOnFrame type with OnIPCFrame but keeps a separate subscriber list, so handlers
    /// must attach to each event they want.
    /// </summary>
    public event delOnFrame OnIPCFrame_Visible;
    [SpecialName]
    protected unsafe void raise_OnIPCFrame_Visible(ushort value0, int value1, FrameBuffer* value2)
    {
      delOnFrame eventHandler = this.OnIPCFrame_Visible;
      if (eventHandler != null)
      {
        eventHandler(value0, value1, value2);
      }
    }

    /// <summary>
    /// Passes an AreaBuffer pointer plus an int through unchanged; the pointer refers to
    /// caller-owned memory, as with the frame events.
    /// </summary>
    public event delOnAreas OnAreas;
    [SpecialName]
    protected unsafe void raise_OnAreas(ushort value0, AreaBuffer* value1, int value2)
    {
      delOnAreas eventHandler = this.OnAreas;
      if (eventHandler != null)
      {
        eventHandler(value0, value1, value2);
      }
    }

    /// <summary>
    /// Carries a FrameCfg value; since this is declared in the same unsafe class as the buffer
    /// events, it follows the same raise pattern without any pointer argument.
    /// </summary>
    public event OnFrameInitEventHandler OnIPCFrameInit;
    [SpecialName]
    protected void raise_OnIPCFrameInit(ushort value0, int value1, FrameCfg value2)
    {
      OnFrameInitEventHandler eventHandler = this.OnIPCFrameInit;
      if (eventHandler != null)
      {
        eventHandler(value0, value1, value2);
      }
    }

    /// <summary>
    /// Separate event of the same handler type as OnIPCFrameInit, raised through its own method.
    /// </summary>
    public event OnFrameInitEventHandler OnIPCFrameInit_Visible;
    [SpecialName]
    protected void raise_OnIPCFrameInit_Visible(ushort value0, int value1, FrameCfg value2)
    {
      OnFrameInitEventHandler eventHandler = this.OnIPCFrameInit_Visible;
      if (eventHandler != null)
      {
        eventHandler(value0, value1, value2);
      }
    }

    /// <summary>
    /// Declared as a plain EventHandler, while the DelegateOnWriteDiffImageReady field has the
    /// delOnWriteDiffImageReady type. The raise method forwards whatever sender and args it is
    /// given rather than supplying this.
    /// </summary>
    public event EventHandler OnWriteDiffImageReady;
    [SpecialName]
    protected void raise_OnWriteDiffImageReady(object value0, EventArgs value1)
    {
      EventHandler eventHandler = this.OnWriteDiffImageReady;
      if (eventHandler != null)
      {
        eventHandler(value0, value1);
      }
    }

    /// <summary>
    /// Forwards the ushort, int and bool arguments unchanged; the bool is marshalled as one byte.
    /// </summary>
    public event delOnLinescanningStopped OnLinescanningStopped;
    [SpecialName]
    protected void raise_OnLinescanningStopped(ushort value0, int value1, [MarshalAs(UnmanagedType.U1)] bool value2)
    {
      delOnLinescanningStopped eventHandler = this.OnLinescanningStopped;
      if (eventHandler != null)
      {
        eventHandler(value0, value1, value2);
      }
    }

    /// <summary>
    /// Two-argument counterpart to OnLinescanningStopped, with the same one-byte bool marshalling.
    /// </summary>
    public event delOnLinescanningStarted OnLinescanningStarted;
    [SpecialName]
    protected void raise_OnLinescanningStarted(ushort value0, [MarshalAs(UnmanagedType.U1)] bool value1)
    {
      delOnLinescanningStarted eventHandler = this.OnLinescanningStarted;
      if (eventHandler != null)
      {
        eventHandler(value0, value1);
      }
    }

    /// <summary>
    /// Passes a double through unchanged to the subscribed handlers.
    /// </summary>
    public event delOnLinescanningTime OnLinescanningTime;
    [SpecialName]
    protected void raise_OnLinescanningTime(ushort value0, double value1)
    {
      delOnLinescanningTime eventHandler = this.OnLinescanningTime;
      if (eventHandler != null)
      {
        eventHandler(value0, value1);
      }
    }

    /// <summary>
    /// Forwards two float values alongside the ushort and int arguments without checking their
    /// order or range.
    /// </summary>
    public event delOnTempRangeChanged OnTempRangeChanged;
    [SpecialName]
    protected void raise_OnTempRangeChanged(ushort value0, int value1, float value2, float value3)
    {
      delOnTempRangeChanged eventHandler = this.OnTempRangeChanged;
      if (eventHandler != null)
      {
        eventHandler(value0, value1, value2, value3);
      }
    }

    /// <summary>
    /// OnZoomWidthRangeChanged and OnZoomHeightRangeChanged share the delOnZoomRangeChanged type
    /// but are separate events with separate raise methods.
    /// </summary>
    public event delOnZoomRangeChanged OnZoomWidthRangeChanged;
    [SpecialName]
    protected void raise_OnZoomWidthRangeChanged(ushort value0, int value1, int value2)
    {
      delOnZoomRangeChanged eventHandler = this.OnZoomWidthRangeChanged;
      if (eventHandler != null)
      {
        eventHandler(value0, value1, value2);
      }
    }

    public event delOnZoomRangeChanged OnZoomHeightRangeChanged;
    [SpecialName]
    protected void raise_OnZoomHeightRangeChanged(ushort value0, int value1, int value2)
    {
      delOnZoomRangeChanged eventHandler = this.OnZoomHeightRangeChanged;
      if (eventHandler != null)
      {
        eventHandler(value0, value1, value2);
      }
    }

    /// <summary>
    /// Declared as a plain EventHandler, while the DelegateOnFrameNumberReset field has the
    /// delOnFrameNumberReset type. The caller of raise_OnFrameNumberReset supplies both the sender
    /// and the EventArgs.
    /// </summary>
    public event EventHandler OnFrameNumberReset;
    [SpecialName]
    protected void raise_OnFrameNumberReset(object value0, EventArgs value1)
    {
      EventHandler eventHandler = this.OnFrameNumberReset;
      if (eventHandler != null)
      {
        eventHandler(value0, value1);
      }
    }
  }

}
