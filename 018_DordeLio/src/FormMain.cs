using System;


using Miralor.Utils;

using System.Drawing;
using System.Drawing.Imaging;

using System.Management;

using System.Windows.Forms;


using OptWinFormsUI;
using WeifenLuo.WinFormsUI.Docking;

// ************************************************************************


using System.Runtime.InteropServices;

using System.ComponentModel;

using System.Threading;

using System.Xml.Serialization;


// vis video
using System.IO.Ports;
using System.Data;

using System.Drawing.Drawing2D;

using System.Resources;
using System.Reflection.Emit;
using System.Collections.Generic;


using System.Runtime.Remoting.Channels.Ipc;

using System.Text.RegularExpressions;

using System.Net;

namespace DordeLio
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// IntPtr.Zero until assigned; being pointer-sized, it keeps a native handle at full width
        /// in both 32-bit and 64-bit processes, which an int field would not.
        /// </summary>
        private IntPtr hInstance;

        // measurements and accounts, e.g. performance checks:
        private System.Diagnostics.Stopwatch watch1;

        private FastCaptureMode currentFastCaptureMode;

        private DordeLio.FastScreenCapture.ScreenCapture currentScreenCapture;

        /// <summary>
        /// Like the other DateTime fields in this class, it starts as DateTime.MinValue until
        /// assigned, so DateTime.Now minus this value gives a span of thousands of years rather
        /// than zero, and Now compares as later than it.
        /// </summary>
        private System.DateTime AppStartTime;
        private System.DateTime LastTestTime;


        // configuration etc.

        private ConfigAppl.Config Appl;
        private ConfigConf.Config Conf;
        private ConfigCali.Config Cali;

        // auto mode and std. devs:
        private Autonomous autonomous;
        private bool autonomousDirty;

        private FilterGraph.TDordeLioFilterGraph ImagerFG;
        private DordeLio.Merger.TDordeLioMerger ImagerMerger;


        // gets set to true when avis etc. get saved:
        private bool IsSaving;

        // gets set to true when image or avi is saved from external command: i.e. when next frame arrives then it has to be grabbed:
        private bool IsCopying;




        #region DEBUG VARIABLES

            /// <summary>
            /// The DEBUG VARIABLES #region is only an editor grouping, not an #if, so these fields
            /// exist in every build configuration, debug or release.
            /// </summary>
            private FormIPC formExtComm;

            private bool IsShown;

            private int gnRecurse;

            /// <summary>
            /// The four index initializers assign 0, which is already the int default, so they make
            /// no difference at construction; a 0 here cannot be told apart from an index that was
            /// never set.
            /// </summary>
            private int RunTimeOptionsIndex = 0;
            private int RunTimeDevicesIndex = 0;
            private int RunTimeEthernetDevicesIndex = 0;
            private int RunTimeLanguagesIndex = 0;

            private string CommandString;
            private string DeviceStatusString;
            private string RecordingStatusString;
            /// <summary>
            /// Typed as System.ValueType, so any struct stored here is boxed; reading it back needs
            /// a cast to the concrete struct, and changing the cast result alters only a copy, not
            /// the boxed value held by the field.
            /// </summary>
            private ValueType ImagerResolution;

            /// <summary>
            /// Declared as the base Form type, so members of a more specific form class stored here
            /// are reachable only through a cast.
            /// </summary>
            private Form FormSplash;
            /// <summary>
            /// These menu and separator fields start null; a ToolStripSeparator only draws a
            /// divider line in a menu or strip and carries no command of its own.
            /// </summary>
            private ToolStripSeparator toolStripSeparator12;
            private ToolStripMenuItem MenuItem_Device_EnableEthernet;
            private ToolStripMenuItem MenuItem_Device_EthernetSettings;
            private ToolStripSeparator toolStripMenuItem6;
            private ToolStripMenuItem MenuItem_Tools_Extended_DifferenceImage;
            private ToolStripMenuItem MenuItem_Tools_Extended_DifferenceImageFromFile;
            private ToolStripMenuItem updatePIXConnectToolStripMenuItem;
            private ToolStripMenuItem MenuItem_Help_Config;
            private ToolStripMenuItem MenuItem_Tools_Merger;

            private bool WebServerProcessON;
            private DordeLio.FastSnapshotLoader.SnapshotLoader currentSnapshotLoader;
            private bool SnapshotLoaderProcessON;
            private bool SnapshotProcessON;
            private bool ScreenCaptureON;
            private bool FastCaptureRecordingON;
            /// <summary>
            /// Initialized to false, which equals the bool default, so the explicit initializer
            /// changes nothing at construction.
            /// </summary>
            private bool FastCapture_StatusLabel_Text_Resetrequired = false;

            private bool ShutDownProcess_ON;
            /// <summary>
            /// Static, so one Thread reference is shared by every FormMain instance in the process,
            /// while ShutDownProcess_ON above belongs to each instance; a second FormMain would
            /// read and overwrite this same thread field.
            /// </summary>
            private static Thread ShutDownProcess;



        #endregion



            // peer forms
            private FormMeasuring formMeasuring;

        #region 'Tools' and peer forms

            // ---------------
            // 'Tools'-windows
            // ---------------

            // main operational area:
            private MainDockContent mainDockContent;

            // keys:
            private ToolIRSightKeys toolKeys;

            // reference bar:
            private ToolRefBar toolReferenceBar;

            // histogram
            private ToolHistogram toolHistogram;

            // history
            private ToolHistory toolHistory;

            // event grabber
            private ToolEventGrabber toolEventGrabber;

            // event protocol
            private ToolEventLister toolEventProtocol;

            // control
            private ToolControl toolControl;

            // debug report
            private ToolDebugReport toolDebugReport;

            // temperature table
            private ToolTempTable toolTempTable;

            // flag check dialog:
            private ToolFlagCheck toolFlagCheck;

            // distance visualization
            private ToolDist toolDist;

            // digital temperature output: area
            private ToolDigital toolDigitalArea;

            // digital temperature output: cursor
            private ToolDigitalCursor toolDigitalCursor;

            // output signals classified in two different digital temperatures
            private ToolDigitalFlow toolDigitalFlow;

            // gps: view and config:
            private ToolGPS toolGPS;

            // merger state:
            private ToolMerger toolMerger;

            // pif{in,out} source mapping
            private ToolPIF toolPIF;

            // temperature profile (horizontal)
            private ToolTempProfileHorizontal toolTempProfileH;

            // temperature profile (vertical)
            private ToolTempProfileVertical toolTempProfileV;

            // temperature - time - diagram
            private ToolTempTimeDiagram toolTempTimeDiagram;

            // 3D view
            private Tool3DChart tool3DChart;

            // visual video projection
            private ToolVisVideo toolVisVideo;

            // performance check
            private ToolPerfCheck toolPerfCheck;

            // graph
            private ToolGraph toolGraph;

            // ---------------
            // further windows
            // ---------------

            // notifier:
            private FormNotifier formNotifier;

        #endregion '''Tools'-windows



            // tool windows:
            private MyVideoPanel VideoPanel;
            /// <summary>
            /// InitialBlackoutPanel, InitialBlackoutControl and InitialBlackoutProgressBar are
            /// separate control references; a control appears on screen only after it is added to a
            /// parent's Controls collection, and disposing a parent disposes its child controls
            /// with it.
            /// </summary>
            private Panel InitialBlackoutPanel;
            private ControlInitialBlackout InitialBlackoutControl;
            private ProgressBar InitialBlackoutProgressBar;

        /// <summary>
        /// One declaration creates two ValueType array fields, both null until arrays are assigned;
        /// each element boxes whatever struct it holds, so reading an element needs a cast to the
        /// concrete type.
        /// </summary>
        private ValueType[] VideoRect, VideoRectIR;

        private FormFullscreen formFullscreen;

        // ---------------
        // flag controlled
        // ---------------
        private uint FlagShutTime_Count;
        private ConfigConf.FlagAutomatic.Operation FlagOperation;
        private bool FlagWasAvoided;
        private bool FlagWasSmartAvoided;
        private DateTime LastRenewFlagTime;
        private DateTime TimeToFlagAfterAllMergersAreConnected;

        /// <summary>
        /// Typed as the docking library's DeserializeDockContent delegate, which takes a persisted
        /// content string and returns the dock content to restore for it; holding one instance in a
        /// field lets the same mapping be handed to each layout load.
        /// </summary>
        private DeserializeDockContent deserializeDockContent;

        /// <summary>
        /// Null until assigned; C# string concatenation treats null as empty, so appending this to
        /// a file name before it is set adds nothing rather than throwing.
        /// </summary>
        private string LayoutExtension;

        /// <summary>
        /// Null until an array is assigned; reading Length or indexing it before then throws
        /// NullReferenceException.
        /// </summary>
        private TempProfile[] tempProfiles;

        // displayed fusion video:
        private VideoCanvasIR[] videoCanvasIR;
        private VideoCanvasVis videoCanvasVis;
        private VideoCanvasIR videoCanvasIR_SnapshotOverlay;

        // ----------
        // recording:
        // ----------

        private DateTime RecordingStartTime;
        /// <summary>
        /// NextTimeControlledRecording and NextTimeControlledSnapshot start at DateTime.MinValue,
        /// so a test of whether DateTime.Now has reached either one is already true before it is
        /// assigned.
        /// </summary>
        private DateTime NextTimeControlledRecording;
        private DateTime NextTimeControlledSnapshot;
        /// <summary>
        /// An int starting at 0; incrementing past int.MaxValue (2147483647) wraps to int.MinValue
        /// in the default unchecked context.
        /// </summary>
        private int TimedSnapshottingCounter;

        // -------------------
        // alarm signal sound:
        // -------------------

        private System.Media.SoundPlayer AlarmPlayer = new System.Media.SoundPlayer();
        /// <summary>
        /// ApplAlarmActive, ApplAlarmMustConfirmed and ApplAlarmPlaying are independent bools. The
        /// SoundPlayer above is created by a field initializer, which runs before any constructor
        /// body, but it has no sound to play until its SoundLocation or Stream is set.
        /// </summary>
        private bool ApplAlarmActive;
        private bool ApplAlarmMustConfirmed;
        private bool ApplAlarmPlaying;
        private bool BlockAlarm;
        private bool Block_FrameTimeout;

        // ---------------------------
        // recording and snapshotting:
        // ---------------------------

        private int ApplAlarmTimerDevider;
        /// <summary>
        /// These three alarm times start at DateTime.MinValue, so subtracting
        /// ApplAlarmRecordingStarttime from ApplAlarmRecordingStoptime yields a zero span until
        /// either is assigned.
        /// </summary>
        private DateTime ApplAlarmSnapshotTime;
        private DateTime ApplAlarmRecordingStarttime;
        private DateTime ApplAlarmRecordingStoptime;

        // ---------------------
        // refresh timers (dev):
        // ---------------------

        private System.DateTime Timer100Next;
        /// <summary>
        /// Together with Timer100Next above, these are six independent next-due times, each
        /// DateTime.MinValue at start, so each of them counts as already due on its first
        /// comparison with DateTime.Now.
        /// </summary>
        private System.DateTime Timer200Next;
        private System.DateTime Timer500Next;
        private System.DateTime Timer1000Next;
        private System.DateTime Timer2000Next;
        private System.DateTime Timer5000Next;

        // ---------------
        // program control
        // ---------------

        private bool StartFullScreen;
        /// <summary>
        /// One declaration with seven bool fields, all false until assigned; they are separate
        /// fields despite sharing a line.
        /// </summary>
        private bool IsDebug, IsCali, IsAdjustSkew, IsAngleDepEmiss, IsGPS, IsMergedInstance, ManualFirmwareUpdate;
        private bool ActivateDebugKeys;
        private bool DownloadCaliFromWWW;
        private bool DownloadCaliFromDevice;	// download from device's flash instead from remote partner.
        private bool IsEmbedded;
        private bool IRSight;
        private bool WriteCaliToFile;
        private bool doGetCaptureStatus;
        private bool doGetCaptureStatus_FastCapture;
        private bool DeviceMenuPopulated;
        private bool IsCaliDataLoaded;


        /// <summary>
        /// set to true, if the device is of type Xi80,Xi410,Xi420. This means that a extended/customized calibration could have been uploaded:
        /// </summary>
        private bool IsExtendedCalibration;



        private bool DoConfigChanged;
        private bool SetPalettePending;
        private bool StartRecordingPending;

        private bool CheckImageSubstractionPending;

        private bool IsViewerInstance;
        private bool IsViewerInstance_LoadConfigFromFile;
        private bool IsViewerInstance_LoadConfig_First;

        // testing:
        private bool holdEventGrabber;



        /// <summary>
        /// Both TimeSpans are initialized to new TimeSpan(), which equals TimeSpan.Zero and the
        /// struct default, so these initializers change nothing; TimeSpan is a value type, so
        /// assigning one field to the other copies the value.
        /// </summary>
        private TimeSpan ts = new TimeSpan();
        private TimeSpan ts_long = new TimeSpan();

        /// <summary>
        /// The three default font sizes start at 0f until assigned; a System.Drawing.Font
        /// constructed with a size of 0 or less throws ArgumentException, so these need real values
        /// before they are used as font sizes.
        /// </summary>
        private float DefaultMenuFontSize;
        private float DefaultToolStripFontSize;
        private float DefaultPanelTempRangeFontSize;

        // Timed snapshotting by time control
        private bool IsTimedSnapshotting;

        // is set to true each time, current remote ethernet device has sent new calidata (sent by FormIPC -> DeviceBusyChanged):
        private bool IsCurrSendCaliToRemoteDev;

        private bool IsInTemperatureMode;
        /// <summary>
        /// The horizontal and vertical scaling-reset flags are kept apart, so either profile can
        /// have a reset pending without the other.
        /// </summary>
        private bool ResetTempProfileHGlobalScaling_Pending;
        private bool ResetTempProfileVGlobalScaling_Pending;
        private bool ForceSettingVideoFormatForEthernetDevices;

        /// <summary>
        /// Initialized to -1 instead of the long default 0, so a stored serial number of 0 can be
        /// told apart from the starting value.
        /// </summary>
        private long ReconnectSerialNo = -1;

        /// <summary>
        /// Null until a name is stored; assigning null to SerialPort.PortName throws
        /// ArgumentNullException, so this needs a value before it is handed to a port.
        /// </summary>
        private string GPS_PortName;

        // -------------
        // new develops:
        // -------------
        private int IsReconnectPendingTimer, IsMergingConfigPendingTimer, IsMergingConnectPendingTimer;
        /// <summary>
        /// Like the Is...PendingTimer fields declared just above it, this is an int starting at 0,
        /// so these fields hold counts rather than a plain true or false despite the Is prefix.
        /// </summary>
        private int IsMergingConnectPendingTimer_Counter;
        private int IsRestartDisplayFGPendingTimer;
        private int IsRebuildFGPendingTimer;
        private int IsForceFlagPendingTimer;

        // --------------------------
        // - external trigger
        // --------------------------
        private System.Threading.Timer TimerExtTrigger;

        // --------------------------
        // - external start snapshot
        // --------------------------
        private System.DateTime TimeExtTrigger;

        // ---------
        // language:
        // ---------

        private System.Resources.ResourceManager rm; // localized string tables
        /// <summary>
        /// rm and rmLog are two separate ResourceManager instances, so a lookup through one does
        /// not see the other's strings; ResourceManager.GetString returns null for a missing key
        /// rather than throwing.
        /// </summary>
        private System.Resources.ResourceManager rmLog; // localized string tables

        /// <summary>
        /// The field has the same name as its type, DordeLio.Temperature.Temperature; C# allows
        /// this, and inside the class the simple name Temperature binds to the field while the
        /// type's static members stay reachable through the same name.
        /// </summary>
        private DordeLio.Temperature.Temperature Temperature;

        // --------------
        // misc controls:
        // --------------
        private byte FlagTimer_StateMachine = 0; // active, if >0
        /// <summary>
        /// A plain bool: it blocks re-entry only for code that checks and sets it on one thread,
        /// such as Windows Forms timer ticks, and gives no mutual exclusion between threads the way
        /// lock does.
        /// </summary>
        private bool FlagTimer_StateMachine_Lock = false;

        // pif stuff:
        PIFSlope[] PIFinSlope = null;
        /// <summary>
        /// Like PIFinSlope above, it has no access modifier and is therefore private by C# default,
        /// and its explicit null is the same value the default would give.
        /// </summary>
        PIFSlope[] PIFoutSlope = null;
        /// <summary>
        /// PifSerialNumber and MissingSkimRatio_SerialNumber are uint and start at 0; a uint cannot
        /// hold a negative sentinel like the -1 used for ReconnectSerialNo.
        /// </summary>
        private uint PifSerialNumber;
        private uint MissingSkimRatio_SerialNumber;


        // ---------
        // - Others:
        // ---------

        // Programmpfad:
        private string ImagerPath;

        // Verzeichnis mit konfigurationsdateien:
        private string ConfigPath;

        // Verzeichnis mit Layouts:
        private string LayoutPath;

        // Verzeichnis mit Calidaten:
        private string CaliPath;

        // logfile with events/state incl. device identification:
        private string EventLogfilePath;

        private string SamplesPath;

        private string InstanceName;

        /// <summary>
        /// CommandLineFilename, PlayAfterRecordingFilename and PlayAfterEditingFilename start null,
        /// so string.IsNullOrEmpty is the test that covers both the unset and the empty case.
        /// </summary>
        private string CommandLineFilename;
        private string PlayAfterRecordingFilename;
        private string PlayAfterEditingFilename;

        /// <summary>
        /// Set to null explicitly, the same as the default; calling Add before a List instance is
        /// assigned throws NullReferenceException.
        /// </summary>
        private List<string> EventProtocolDebug = null;


        /// <summary>
        /// Zaehler wird in Verbindung mit Track-Info Frames eingesetzt, um 
        /// 1. zu bestimmen, wann ueberhaupt wieder ein Info-Frame angefordert werden soll und
        /// 2. wie viele Frames noch bis zum Eintreffen des Info-Frames "verdeckend" ueberschrieben werden sollen
        /// Der Zaehler wird runtergezaehlt bei jedem Frame und getriggert auf Info-Frame-Reception.
        /// </summary>
        private int Playing_InfoFrameCount;

        // ---------------------------------------------------
        #region - configuration of software and device state
        /// <summary>
        /// Gibt an, ob gerade der Dialog 'config' aktiv ist:
        /// </summary>
        private bool IsConfigChanging;

        /// <summary>
        /// Flag-Steuerungs-Flag ;-)
        /// </summary>
        private bool FlagIsOpen;

        /// <summary>
        ///  indicates, if Flag-Operation should be done due to renew of this flag:
        /// </summary>
        private bool RenewFlagOldStyle;

        private bool Fast_FlagTooShort_Response;

        /// <summary>
        /// Indicates loading of config.
        /// </summary>
        private bool AfterInit;
        private DordeLio.FilterGraph.ObtainSnapshotData SnapshotAfterBlackout;
        /// <summary>
        /// DoInit and Initialized are separate bools, both false at construction, so the object
        /// starts neither asked to initialize nor marked as initialized.
        /// </summary>
        private bool DoInit;
        private bool Initialized;

        /// <summary>
        /// Erlaubt Anzeige von Debug-Textblöcken.
        /// </summary>
        private bool AllowDebugTexts;


        /// <summary>
        /// Each IsNotified_* flag starts false and is independent, so recording one notification
        /// says nothing about the others.
        /// </summary>
        private bool CaliFilesCheckDownload;
        private bool IsNotified_CaliFilesNotFound;
        private bool IsNotified_NormtableFilesNotFound;
        private bool IsNotified_NoPifCable;
        private bool IsNotified_JPEGNotAllowed;
        private bool DeletingLayout;

        private bool LastTemperatureMode;

        private bool IsReportCom;

        /// <summary>
        /// indicates, that current Xi1M cali is extern and should not saved here:
        /// </summary>
        private bool IsXi1MCaliFromDevice;
        #endregion
        // ---------------------------------------------------

        // device
        private System.Collections.IEnumerator localDevicesEnumerator;
        private bool MenuItemDevicesDroppedDown;


        #region - recent states
        private VideoFormat OldVideoformat;
        private VideoFormat OldVideoformat2;
        private Range OldTempRange;
        private OPTICS OldOptics;
        #endregion


        #region - counters:

        #region - flag
        /// <summary>
        /// UInt32 cannot go below 0: in the default unchecked context, decrementing it from 0 wraps
        /// to 4294967295, and in a checked context it throws OverflowException, so a countdown
        /// needs a zero test before each decrement.
        /// </summary>
        private UInt32 FlagCountDown;
        /// <summary>
        /// indicates planned flag-operation after flag-warming:
        /// </summary>
        private bool FlagNeeded_AfterCountdown;
        #endregion

        #region - recording / snapshotting
        private bool IsClosing;
        private bool IsTriggeredRecording;
        private bool IsRecordingByExtComm;
        private bool IsTriggeredSnapshoting;
        private bool IsTriggeredSnapshoting1;
        private bool IsTriggeredLinescanner;
        private bool IsTriggeredLinescanner1;
        private bool IsTimeControlledRecording;

        private bool RecordingByPIF_TriggerActive;
        private int TimeControlledRecordingTimelimit;

        #endregion

        #endregion
        #region - flags

        #region - measuring, drawing
        private bool Radiometric;
        /// <summary>
        /// Point is a struct whose default is Point.Empty (0, 0), so until assigned this reads the
        /// same as a real position at the top-left corner; LastSamplePointTempTable_Pos below
        /// behaves the same way.
        /// </summary>
        private System.Drawing.Point LastMousePosition;
        private System.Drawing.Point LastSamplePointTempTable_Pos;
        #endregion
        #endregion

        #region - flag and box history

        #region - wird in "FormMain.Timer_Event" gesetzt:
        // Flag:
        private float LastFlag_TFlag; // wird in "FormMain.Timer_Event" gesetzt:
        /// <summary>
        /// The flag and correction values are floats that start at 0f, so an unset value reads as 0
        /// and not as missing.
        /// </summary>
        private float LastFlag_TChip; // wird in "FormMain.Timer_Event" gesetzt:
        private float LastFlag_TBox; // wird in "FormMain.Timer_Event" gesetzt:

        // correction:
        private float LastCorr_TFlag; // wird in "FormMain.Timer_Event" gesetzt:
        private float LastCorr_TChip; // wird in "FormMain.Timer_Event" gesetzt:
        private float LastCorr_TBox; // wird in "FormMain.Timer_Event" gesetzt:
        #endregion

        #region - wird in FormMain.Timer_Event gesetzt:
        private uint LastFlag_RegularTime1; // wird in "FormMain.Timer_Event" gesetzt:
        private uint LastFlag_RegularTime2; // wird in "FormMain.Timer_Event" gesetzt:
        /// <summary>
        /// As a uint this cannot hold a negative distance: if LastFlag_RegularTime2 is the smaller,
        /// e.g. 5 - 10, unchecked subtraction gives 4294967291 and checked subtraction throws
        /// OverflowException. The other distance fields here and in the BOX group share this range.
        /// </summary>
        private uint LastFlag_RegularTimeDist; // LastFlag_RegularTime2-LastFlag_RegularTime1
        private uint Flag_IrregularTime; // wird in "FormMain.Timer_Event" gesetzt:
        private uint Flag_IrregularTimeDist; // wird in "FormMain.Timer_Event" gesetzt:

        // BOX
        private uint LastBox_RegularTime1; // wird in "FormMain.Timer_Event" gesetzt:
        private uint LastBox_RegularTime2; // wird in "FormMain.Timer_Event" gesetzt:
        private uint LastBox_RegularTimeDist; // wird in "FormMain.Timer_Event" gesetzt:
        private uint Box_IrregularTime; // wird in "FormMain.Timer_Event" gesetzt:
        private uint Box_IrregularTimeDist; // wird in "FormMain.Timer_Event" gesetzt:
        #endregion

        #endregion

        #region - drawing
        /// <summary>
        /// Size defaults to Size.Empty (0 × 0), so the first comparison against a real resolution
        /// such as 382 × 288 finds a difference.
        /// </summary>
        private Size Last_Resolution;		// used in RedrawWindow
        private bool VideoFormat_ChangedFromStatusLine;
        #endregion

        #region measuring
        /// <summary>
        /// Both arrays are null until assigned and hold no elements before then.
        /// </summary>
        private int[] IndexTempCursorG;
        private int[] IndexPIFinUncommittedG;
        #endregion

        #region - digital outputs

        #region - digital output
        /// <summary>
        /// The *_Digital indices start at 0, which is a valid array index, so an index that was
        /// never set reads the same as a stored index of 0.
        /// </summary>
        private int IndexTempCalcObjects_Digital; // letzten gültigen Index für TempCalcObjects übernehmen
        private int IndexTempCursor_Digital;
        private int IndexTempChip_Digital;
        private int IndexTempIntern_Digital;
        private int IndexTempRef_Digital;
        /// <summary>
        /// Unlike the int indices above it, this array is null until assigned.
        /// </summary>
        private int[] IndexPIFinUncommitted_Digital;
        #endregion

        #endregion

        /// <summary>
        /// A uint starting at 0; like FlagCountDown, it wraps to 4294967295 when decremented from 0
        /// in unchecked code.
        /// </summary>
        private uint initialBlackoutTimer;
        private int InitialBlackoutTimer_WaitOnTimedFlagOpen; // -1 if not running

        #region - timed controlled redundancies

        private DateTime RenewFlagTimed;

        #endregion

        #region flag operation

        #region - flag mode:
        /// <summary>
        /// FlagMode_Auto, FlagMode_MinTime and FlagMode_MaxTime are separate bools rather than one
        /// enum, so their types do not stop more than one from being true; the nested #regions
        /// around them only fold the code in the editor.
        /// </summary>
        private bool FlagMode_Auto;
        #endregion
        #region - flag mode:
        private bool FlagMode_MinTime;
        #endregion
        #region flag mode:
        private bool FlagMode_MaxTime;

        private bool FlagMode_LongFlagTimePending;
        #endregion

        #endregion


        private DirtyMode Dirty;

        private string TriggeredRecordingFilename;

        /// <summary>
        /// FormWindowState defaults to Normal, the member with value 0, so this reads Normal until
        /// another state is stored.
        /// </summary>
        private System.Windows.Forms.FormWindowState WindowStateOnCall;

        /// <summary>
        /// Starts as an empty array rather than null, so Length reads 0 and foreach runs zero times
        /// before any versions are stored.
        /// </summary>
        private FilterVersion[] FilterVersionList = new FilterVersion[0];

        private bool DialogVisible;

        // avoids visibility of multiple warning dialogs regarding linescanner differences
        private bool LinescannerDialogVisible;

        private bool DoGetDeviceOrInternetCalidata;

        private bool LayoutMismatchDialogVisible;
        private bool PifTypeMismatchDialogVisible;

        private bool ScreensaverActiveAtStart; // don't know if will be used anymore
        private bool ScreensaverActive;

        private EffectiveValues Effective;

        private int TestCounter;
        /// <summary>
        /// Both RecentFilterGraphAction objects are created with the form, so neither field is null
        /// at construction, and the two hold separate state.
        /// </summary>
        private RecentFilterGraphAction RecentFGAction = new RecentFilterGraphAction();
        private RecentFilterGraphAction RecentFGAction1 = new RecentFilterGraphAction();

        private int Frames_TempPicker;
        private int FrameTimeInterlocked;
        /// <summary>
        /// Queue.Synchronized makes single calls such as Enqueue and Dequeue thread-safe. A Count
        /// check followed by Dequeue is still two calls that can race, enumeration still needs a
        /// lock on SyncRoot, and Dequeue on an empty queue throws InvalidOperationException.
        /// </summary>
        private System.Collections.Queue TempPickerQueue = System.Collections.Queue.Synchronized(new System.Collections.Queue());

        #region - userinterface
        private NotifierMessages Messages;
        #endregion

        // if multiple saving tasks the progress window is to update in any case not only every 100ms

        // if this is true, framerate is to check - else not
        private bool FastLoop;

        // used for upload progress visualizazion:
        private FormProgressSendCalidata formProgressSendCalidata;

        private bool LimitFramerate;
        /// <summary>
        /// The running device, display and recording frame rates (columns 0 to 2) of the IR
        /// streams (row 0) and the other streams (row 1), as FormatFramerates averages them.
        /// </summary>
        private double[,]
            Framerates = new double[2, 3]
            ;


        #region - Sequences
        /// <summary>
        /// A double starting at 0.0; dividing by it before a value is set gives infinity, or NaN
        /// for 0/0, rather than an exception, because floating-point division does not throw.
        /// </summary>
        private double DeviceMaxFramerate; // max framerate allowed by device - may be overridden by limitation of slow media
        #endregion

        private FlagState LastFlagState;

        private Units units;

        private double LinescannerTime;

        private double LinescannerHistoryTime;

        /// <summary>
        /// Starts at DateTime.MinValue, so the time since the last trigger is huge until the first
        /// trigger time is stored.
        /// </summary>
        private DateTime LinescannerLastTriggerTime;
        private int LinescannerAutoSnapshotCounter;
        private bool LinescannerPrepareAutoSnapshot;
        private bool LinescannerLastImageWasComplete;
        /// <summary>
        /// LinescannerFirstTrigger and LinescannerFirstReferencing start false rather than true, so
        /// either of these first states holds only after some code sets it.
        /// </summary>
        private bool LinescannerFirstTrigger;
        private bool LinescannerFirstReferencing;
        private bool LinescannerRunning;

        private bool BiasChangeSignal;

        private bool UpdateDisplayReducingPending;

        private bool Dont_DequeueTPQueues;

        private FlashConfigurationState FlashingConfigurationState;


        /// <summary>
        /// All methods, that are not explicitly defined as usable despite of a remote device (EFR) in this list are not allowed 
        /// for using during mergers, since they would affect device's state, what merger not really should do.
        /// Manual configuration of the remote device (EFR) can handle this. 
        /// The definition is realized on start of constructor, where all enabled methods shall be set to false appropriate to 
        /// remote components' design.
        /// </summary>
        System.Collections.BitArray DoWarnFunctionNotOnAutonomDev;

        private int OldEthernetTimeout_ForFlashConfiguration;

        /// <summary>
        /// how progressbar is to show progress. in either case: caller method shall display image only if this value is ImageByResult.
        /// </summary>
        private ProgressBarMode ModeOfProgressBar;

        /// <summary>
        /// allow program shutdown only, if FlashingConfiguration has been completed
        /// </summary>
        private CloseIfFlashingIsReadyMode CloseIfFlashingIsReady;

        #region external communication

        /// <summary>
        /// indicates requested connection state to another Imager instance. initial state: ConnectionState.Closed. 
        /// shall be changed by user action when changing specific comport usage
        /// </summary>
        private Miralor.Utils.ConnectionState ExtCommConnectionState;

        /// <summary>
        /// indicates comports not available in ExtComm connector settings - used to avoid multiple warn-messages
        /// </summary>
        private string ExtCommNotifiedDeniedComport;
        #endregion

        /// <summary>
        /// ManagementEventWatcher raises EventArrived on a thread other than the UI thread when
        /// started asynchronously, and it keeps listening for WMI events until Stop is called.
        /// </summary>
        private ManagementEventWatcher DeviceWatcher;

        #region - instance communication

        #region - for ipc with another Invision instance :
        /// <summary>
        /// A .NET Remoting IpcChannel talks over named pipes between processes on one machine; a
        /// channel registered with ChannelServices stays registered until UnregisterChannel is
        /// called, and registering a second channel under the same name throws.
        /// </summary>
        private System.Runtime.Remoting.Channels.Ipc.IpcChannel ipcChannel;

        private InstCommObject instCommObject;
        #endregion

        #region - video editor related
        /// <summary>
        /// A Thread reference stays set after its thread finishes, so IsAlive, not a null check,
        /// tells whether the thread is still running.
        /// </summary>
        private Thread threadAviEdit;
        private DordeLio.Avi2.TCopyFG CopyFG;
        private bool PWLocked;
        private bool DoReadAndCheckConfig;
        #endregion

        private int MonitorIndexOfVideoPanel;
        private DateTime ConnectingTime; // only set to "DateTime.Now" in "ConnectDevice(Device dev)"
        /// <summary>
        /// Null until assigned; IPAddress does not overload ==, so comparing two addresses by value
        /// needs Equals.
        /// </summary>
        private IPAddress ConnectedRemoteDeviceAddress;
        private int RemoteDeviceReconnectWaitTime;
        #endregion

        #region GENI_Plugin

        /// <summary>
        /// Fenster-Handle der Monitorapplikation:
        /// </summary>
        private unsafe HWND__* hWndMonitorAppl;

        /// <summary>
        /// analog ExtComm - feature: 
        /// store all detected not usable Ethernet devices to avoid multiple showing podup
        /// </summary>
        private System.Collections.ArrayList IneptDeviceList;
        #endregion

        #region layout menu item
        /// <summary>
        /// A single stored dialog keeps properties such as InitialDirectory and FileName between
        /// ShowDialog calls, unlike a dialog created anew for each use.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog_MenuItem;
        private bool initialDirSet;
        #endregion


        #region linescanner - hold content to let user read alarm message:
        private bool BackFromSuspending;
        private bool showOffsetAlarm;
        /// <summary>
        /// pendingAlarmItem starts null and pendingAlarmItemCounter starts at 0; the counter is a
        /// separate value, not the array's Length.
        /// </summary>
        private FilterGraph.AlarmItem[] pendingAlarmItem;
        private int pendingAlarmItemCounter;

        private int MouseWheelPosition;
        #endregion

        #region Capture Screen

        /// <summary>
        /// Both start at DateTime.MinValue, so dtLast minus dtStart is zero until one of them is
        /// assigned.
        /// </summary>
        private DateTime dtStart;
        private DateTime dtLast;

        /// <summary>
        /// Contains the framerate depending on the resolution of the IR device.
        /// </summary>
        private float FramerateDevice;

        #endregion

        /// <summary>
        /// IntPtr.Zero until assigned; it has the same type as the handle returned by
        /// RegisterDeviceNotificationA and taken by UnregisterDeviceNotification.
        /// </summary>
        private IntPtr DevNotify;

        // wmv recording
        private Thread RecordWMVThread;
        /// <summary>
        /// Both wmvRecordFails and minRecExceeds are set to false explicitly, which matches the
        /// bool default.
        /// </summary>
        private bool wmvRecordFails = false;
        private bool minRecExceeds = false;

        private FormProgressBar formProgressBar;

        private bool pendingStopCaptureScreen;
        private Screen screen;

        /// <summary>
        /// From here on, the fields are the form's panels, menu items, toolbar buttons, status
        /// labels, context menus, image lists, timers and a serial port, all null until created.
        /// </summary>
        private OptWinFormsUI.OptDockPanel dockPanel;
        private ToolStripMenuItem MenuItem_View;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem MenuItem_View_Layout;
        private ToolStripMenuItem MenuItem_View_Fullscreen;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButton_View_Histogram;
        private ToolStripButton toolStripButton_View_ReferenceBar;
        private ToolStripButton toolStripButton_View_Control;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton_View_Fullscreen;
        private ToolStripButton toolStripButton_View_CloseAllTools;
        /// <summary>
        /// This toolbar combo box and contextMenuStripComboBoxLayouts further down each own a
        /// separate Items collection, so a layout name added to one does not show up in the other.
        /// </summary>
        private ToolStripComboBox toolStripComboBoxLayouts;
        private ToolStripMenuItem MenuItem_View_Layout_Save;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem MenuItem_View_ImageInformation;
        private ToolStripMenuItem MenuItem_View_ImageInformation_TempAtCursor;
        private ToolStripButton toolStripButton_View_DigitalArea;
        private ToolStripMenuItem MenuItem_View_ImageInformation_TempProfile1;
        private ToolStripMenuItem MenuItem_Tools_Language;
        private ToolStripButton toolStripButton_View_TempProfileH;
        private ToolStripMenuItem MenuItem_File_Record;
        private ToolStripMenuItem MenuItem_File_Stop;

        private ToolStripSeparator MenuItem_Capture__1;
        private ToolStripMenuItem MenuItem_File_Play;
        private ToolStripMenuItem MenuItem_File_Pause;
        private ToolStripMenuItem MenuItem_View_Bars;
        private ToolStripMenuItem MenuItem_View_MenuBar;
        private ToolStripMenuItem MenuItem_View_ToolBar;
        private ToolStripMenuItem MenuItem_View_StatusBar;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem MenuItem_View_HideAllBars;
        private ToolStripMenuItem MenuItem_View_ShowAllBars;
        private ToolStripMenuItem MenuItem_View_TitleBar;
        private ToolStripMenuItem MenuItem_View_TempRangeBar;
        private ToolStripMenuItem MenuItem_View_ImageInformation_MeasureArea;
        private ToolStripButton toolStripButton_View_DigitalCursor;
        private ToolStripMenuItem MenuItem_File_Open;
        private ToolStripMenuItem MenuItem_File_ReopenFile;
        private ToolStripMenuItem MenuItem_File_ReopenFile_empty;
        private ToolStripMenuItem MenuItem_View_ImageInformation_TempAtMeasureArea;
        /// <summary>
        /// A Windows Forms timer: its Tick handler runs on the UI thread through the message loop,
        /// so a long handler delays painting and input, and its ticks do not run concurrently with
        /// other UI code.
        /// </summary>
        private System.Windows.Forms.Timer FlagTimer;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem MenuItem_View_ImageInformation_ContrastColor;
        private ToolStripMenuItem MenuItem_View_ImageInformation_TempProfile2;
        private ToolStripButton toolStripButton_View_DigitalFlow;
        private ToolStripMenuItem MenuItem_View_DigitalTemps;
        private ToolStripMenuItem MenuItem_View_DigitalTemps_TempCursor;
        private ToolStripMenuItem MenuItem_View_DigitalTemps_TempInt;
        private ToolStripMenuItem MenuItem_View_DigitalTemps_TChip;
        private ToolStripMenuItem MenuItem_View_Layout_Standard;
        private ToolStripMenuItem MenuItem_Tools_Configuration;
        private ToolStripMenuItem MenuItem_View_Layout_Delete;
        private ToolStripMenuItem MenuItem_View_DigitalTemps_TRef;
        private ToolStripMenuItem MenuItem_View_ImageInformation_RefBar;
        private ToolStripMenuItem MenuItem_View_ImageInformation_RefBar_Off;
        private ToolStripMenuItem MenuItem_View_ImageInformation_RefBar_Left;
        private ToolStripMenuItem MenuItem_View_ImageInformation_RefBar_Right;
        private ToolStripMenuItem MenuItem_View_ImageInformation_RefBar_Top;
        private ToolStripMenuItem MenuItem_View_ImageInformation_RefBar_Bottom;
        /// <summary>
        /// A ContextMenuStrip opens only when it is attached to a control's ContextMenuStrip
        /// property or shown explicitly; its items are objects separate from main-menu items with
        /// similar names, so their Checked states are set one by one.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_VideoPanel;
        private ToolStripMenuItem ContextMenuItem_Fullscreen;
        private ToolStripMenuItem ContextMenuItem_ShowTempAtCursor;
        private ToolStripMenuItem ContextMenuItem_ShowTempAtMeasureArea;
        private ToolStripMenuItem ContextMenuItem_ContrastColor;
        private ToolStripMenuItem ContextMenuItem_View_Bars;
        private ToolStripMenuItem ContextMenuItem_View_TitleBar;
        private ToolStripMenuItem ContextMenuItem_View_MenuBar;
        private ToolStripMenuItem ContextMenuItem_View_ToolBar;
        private ToolStripMenuItem ContextMenuItem_View_StatusBar;
        private ToolStripMenuItem ContextMenuItem_View_TempRangeBar;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem ContextMenuItem_View_ShowAllBars;
        private ToolStripMenuItem ContextMenuItem_View_HideAllBars;
        private ToolStripMenuItem MenuItem_Tools_Linescanner;
        private ToolStripMenuItem MenuItem_View_Rulers;
        private ToolStripMenuItem ContextMenuItem_View_Rulers;
        private ToolStripMenuItem MenuItem_View_Layout_Load;
        private ToolStripMenuItem MenuItem_Device_Flag;
        private ToolStripMenuItem MenuItem_View_Palette;
        private ToolStripMenuItem MenuItem_View_PaletteNext;
        private ToolStripMenuItem MenuItem_View_PalettePrev;
        private ToolStripMenuItem MenuItem_View_ImageInformation_DateTime;
        /// <summary>
        /// An ImageList serves images by index or key and scales each added image to its ImageSize.
        /// </summary>
        private System.Windows.Forms.ImageList imageList_ExtComm;
        private ToolStripMenuItem MenuItem_Help_URL;
        private ToolStripMenuItem MenuItem_Device_AckAlarm;
        private ToolStripButton toolStripButton_View_TempProfileV;
        private ToolStripMenuItem MenuItem_Tools_Extended;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem MenuItem_Edit;
        private ToolStripMenuItem MenuItem_Edit_CutOutSelection;
        private ToolStripMenuItem MenuItem_Edit_TrimToSelection;
        private ToolStripButton toolStripButton_View_3DChart;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem ContextMenuItem_File_Exit;
        private ToolStripMenuItem MenuItem_View_Windows;
        private ToolStripMenuItem MenuItem_View_ReferenceBar;
        private ToolStripMenuItem MenuItem_View_Histogram;
        private ToolStripMenuItem MenuItem_View_3DChart;
        private ToolStripMenuItem MenuItem_View_Control;
        private ToolStripMenuItem MenuItem_View_DigitalArea;
        private ToolStripMenuItem MenuItem_View_DigitalCursor;
        private ToolStripMenuItem MenuItem_View_DigitalFlow;
        private ToolStripMenuItem MenuItem_View_TempProfileH;
        private ToolStripMenuItem MenuItem_View_TempProfileV;
        private ToolStripMenuItem MenuItem_View_CloseAllTools;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem MenuItem_View_AlwaysOnTop;
        private ToolStripMenuItem ContextMenuItem_View_AlwaysOnTop;
        private ToolStripMenuItem MenuItem_View_History;
        private ToolStripMenuItem MenuItem_Tools_Linescanner_Enable;
        private ToolStripMenuItem MenuItem_Tools_Linescanner_SightingView;
        private ToolStripMenuItem MenuItem_Tools_Linescanner_Config;
        private ToolStripButton toolStripButton_View_TempTimeDiagram;
        private ToolStripMenuItem MenuItem_View_TempTimeDiagram;
        private ToolStripMenuItem MenuItem_File_SaveTTData;
        private ToolStripMenuItem MenuItem_View_Layout_ImportExport;
        private ToolStripMenuItem MenuItem_View_Layout_Import;
        private ToolStripMenuItem MenuItem_View_Layout_Export;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem MenuItem_Tools_Options;

        // toolstrip:
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem MenuItem_Edit_AssignLayoutToFile;
        private ToolStripMenuItem MenuItem_Edit_RemoveLayoutFromFile;
        private ToolStripMenuItem MenuItem_View_VisVideo;
        private ToolStripButton toolStripButton_View_VisVideo;
        private ToolStripMenuItem MenuItem_File_Screenshot;
        private ToolStripMenuItem MenuItem_File_Screenshot_Save;
        private ToolStripMenuItem MenuItem_File_Screenshot_Copy;
        /// <summary>
        /// A ToolStripContainer provides top, bottom, left and right panels that hold tool strips,
        /// plus a ContentPanel for the main content; users can drag tool strips between its edge
        /// panels at run time.
        /// </summary>
        private System.Windows.Forms.ToolStripContainer toolStripContainer;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_Text;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_Optics;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_TempRange;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_Position;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_Framerate;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_Emissivity;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_TAmb;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_PIFin;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel_ExtComm;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_ToolBar;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_View_CustomizeToolBar;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem_ToolBar_Customize;
        private System.Windows.Forms.ToolStripButton toolStripButton_File_Open;
        private System.Windows.Forms.ToolStripButton toolStripButton_File_Save;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton_File_Play;
        private System.Windows.Forms.ToolStripButton toolStripButton_File_Stop;
        private System.Windows.Forms.ToolStripButton toolStripButton_File_Pause;
        private System.Windows.Forms.ToolStripButton toolStripButton_File_Record;
        private System.Windows.Forms.ToolStripButton toolStripButton_File_Snapshot_Save;
        private System.Windows.Forms.ToolStripButton toolStripButton_File_Snapshot_Copy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton_ToggleMinMeanMax;
        private System.Windows.Forms.ToolStripButton toolStripButton_View_PaletteNext;
        private System.Windows.Forms.ToolStripButton toolStripButtonTest;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton toolStripButton_Linescanner_Enable;
        private System.Windows.Forms.ToolStripButton toolStripButton_Linescanner_SightingView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton toolStripButton_Tools_Extended_DifferenceImage;
        private System.Windows.Forms.ToolStripButton toolStripButton_Tools_Extended_DifferenceImageFromFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton toolStripButton_Device_Flag;
        private System.Windows.Forms.ToolStripButton toolStripButton_Device_AckAlarm;
        private ToolStripButton toolStripButton_View_History;
        private ToolStripButton toolStripButton_File_Screenshot_Save;
        private ToolStripButton toolStripButton_File_Screenshot_Copy;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButton_Tools_Configuration;
        private ToolStripButton toolStripButton_Linescanner_Config;
        private ToolStripButton toolStripButton_View_PalettePrev;
        private ToolStripMenuItem MenuItem_File_Snap;
        private ToolStripMenuItem MenuItem_File_Snapshot_Save;
        private ToolStripMenuItem MenuItem_File_Snapshot_Copy;
        private ToolStripButton toolStripButton_View_Distance;
        private ToolStripMenuItem MenuItem_View_Distance;
        private ToolStripStatusLabel StatusLabel_Notifier;
        private ToolStripButton toolStripButton_View_FlagCheck;
        private ToolStripMenuItem MenuItem_View_FlagCheck;
        /// <summary>
        /// Also a Windows Forms timer, so its ticks run on the UI thread interleaved with those of
        /// timerMain and FlagTimer, and never at the same moment as them.
        /// </summary>
        private System.Windows.Forms.Timer timerOccasional;
        private ToolStripMenuItem MenuItem_View_Fusion;
        private ToolStripButton toolStripButton_View_Fusion;
        private ContextMenuStrip contextMenuStrip_StatusBar;
        private ToolStripMenuItem MenuItem_View_ImageInformation_IRrect;
        private ToolStripMenuItem ContextMenuItem_ShowIRrect;
        private ToolStripMenuItem MenuItem_View_DigitalTemps_Uncommitted1;
        private ToolStripMenuItem ContextMenuItem_View_LockMeasuringObjects;
        private ToolStripMenuItem MenuItem_View_LockMeasuringObjects;

        private ToolStripMenuItem MenuItem_View_PaletteFocus;
        private ToolStripMenuItem MenuItem_View_PaletteFocus_Standard;
        private ToolStripMenuItem MenuItem_View_PaletteFocus_HighRange;
        private ToolStripMenuItem MenuItem_View_PaletteFocus_MidRange;
        private ToolStripMenuItem MenuItem_View_PaletteFocus_LowRange;
        private ToolStripMenuItem MenuItem_Help_Docu;
        private ToolStripMenuItem MenuItem_Help_Samples;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem MenuItem_Tools_Extended_Remote;
        private ToolStripButton toolStripButton_View_ToggleUserMode;
        private ToolStripMenuItem MenuItem_View_DigitalTemps_Uncommitted2;
        private ToolStripStatusLabel StatusLabel_Flag;
        private ImageList imageList_ToolBar_16;
        private ImageList imageList_ToolBar_32;
        private ToolStripMenuItem MenuItem_View_Keys;
        private ToolStripButton toolStripButton_View_Keys;
        private ToolStripMenuItem MenuItem_View_UserMode;
        private ToolStripMenuItem MenuItem_View_UserMode_Desktop;
        private ToolStripMenuItem MenuItem_View_UserMode_Touch;
        private ToolStripMenuItem MenuItem_View_UserMode_Tablet;
        private ToolStripButton toolStripButton_File_Exit;
        private ToolStripMenuItem contextMenuItem_ToolBar_Standard;
        private ToolStripMenuItem ContextMenuItem_View_Layout;
        private ToolStripComboBox contextMenuStripComboBoxLayouts;
        private ToolStripMenuItem ContextMenuItem_View_Layout_Load;
        private ToolStripMenuItem ContextMenuItem_View_Layout_Save;
        private ToolStripButton toolStripButton_Help_Help;
        private MenuStrip MenuStrip_Main;
        private ToolStripMenuItem MenuItem_File;
        private ToolStripMenuItem MenuItem_File_SaveCapturedVideo;
        private ToolStripMenuItem MenuItem_File_Exit;
        private ToolStripMenuItem MenuItem_Devices;
        private ToolStripMenuItem MenuItem_Tools;
        private ToolStripMenuItem MenuItem_Help;
        private ToolStripMenuItem MenuItem_Help_About;

        /// <summary>
        /// Disposing this container disposes each component added to it, so a component that is not
        /// added has to be disposed on its own.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolStripSeparator toolStripMenuItem1;
        /// <summary>
        /// Disabled until started; setting its Interval to less than 1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private System.Windows.Forms.Timer timerMain;
        private ToolStripButton toolStripButton_View_TempTable;
        private ToolStripMenuItem MenuItem_View_TempTable;
        private ToolStripMenuItem MenuItem_Help_Lock;
        private ToolStripButton toolStripButton_Tools_Merger;
        /// <summary>
        /// SerialPort raises DataReceived on a secondary thread, so a handler that updates controls
        /// has to marshal to the UI thread; Open throws if the port is already open or cannot be
        /// opened.
        /// </summary>
        private System.IO.Ports.SerialPort serialPortGPS;
        private ToolStripMenuItem MenuItem_View_GPS;
        private ToolStripButton toolStripButton_View_GPS;

        private ToolStripMenuItem MenuItem_View_ImageInformation_CorporateLogo;
        private ToolStripMenuItem MenuItem_View_ImageInformation_GPSData;
        private ToolStripMenuItem MenuItem_Tools_Extended_RecordingBox;

        private ToolStripButton toolStripButton_View_PerfCheck;
        private ToolStripMenuItem MenuItem_View_PerfCheck;
        private ToolStripMenuItem MenuItem_Tools_Extended_FirmwareUpdate;
        private ToolStripMenuItem MenuItem_Tools_Extended_FormatsUpdate;
        private ToolStripMenuItem MenuItem_View_MergedDevice;
        private ToolStripMenuItem MenuItem_View_ZoomBars;
        private ToolStripMenuItem ContextMenuItem_View_ZoomBars;
        private ToolStripMenuItem MenuItem_View_ImageInformation_ModeOfMeasureArea;
        private ToolStripMenuItem ContextMenuItem_ShowModeOfMeasureArea;
        private ToolStripButton toolStripButton_File_CaptureScreen_Record;
        private ToolStripButton toolStripButton_File_CaptureScreen_Replay;
        private ToolStripMenuItem MenuItem_File_CaptureScreen;
        private ToolStripMenuItem MenuItem_File_CaptureScreen_Record;
        private ToolStripMenuItem MenuItem_File_CaptureScreen_Play;

        /// <summary>
        /// One ToolTip component serves many controls, each given its text through SetToolTip;
        /// ToolStrip items show their own ToolTipText instead.
        /// </summary>
        private ToolTip toolTip_StatusBar;
        private ToolStripButton toolStripButton_View_EventGrabber;
        private ToolStripMenuItem MenuItem_View_EventGrabber;
        private ToolStripMenuItem MenuItem_View_EventProtocol;
        private ToolStripButton toolStripButton_View_EventProtocol;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem ContextMenuItem_UnlockLock;

        private ToolStripMenuItem MenuItem_View_PIF;
        private ToolStripMenuItem ContextMenuItem_TempUnit;             // toggle temperature unit    celsius/fahrenheit
        private ToolStripMenuItem ContextMenuItem_TempUnit_Celsius;
        private ToolStripMenuItem ContextMenuItem_TempUnit_Fahrenheit;

        private ToolStripMenuItem MenuItem_Tools_Extended_Calidata;             // calidata from remote partner or from external path
        private ToolStripMenuItem MenuItem_Tools_Extended_Calidata_FromInternet;
        private ToolStripMenuItem MenuItem_Tools_Extended_Calidata_FromDevice;
        private ToolStripMenuItem MenuItem_Tools_Extended_Calidata_FromDirectory;
        private ToolStripSeparator Separator_Tools_Extended_Calidata_ToRemoteDevice;
        private ToolStripMenuItem MenuItem_Tools_Extended_Calidata_ToRemoteDevice;

        // re-open content
        private ToolStripMenuItem contextMenuStrip_View_Layout_Standard;
        private ImageList imageList_Device;
        private ToolStripMenuItem MenuItem_View_DebugReport;
        private ToolStripButton toolStripButton_View_DebugReport;
        private ToolStripMenuItem MenuItem_Tool_SaveCurrentConf;

        private ToolStripMenuItem MenuItem_Tools_Extended_Calidata_ExtCal;
        private ToolStripMenuItem MenuItem_Tools_Extended_Calidata_ExtCal_Import;
        private ToolStripMenuItem MenuItem_Tools_Extended_Calidata_ExtCal_Export;
        private ToolStripMenuItem MenuItem_Tools_Extended_Calidata_ExtCal_Adjust;

        private ToolStripMenuItem MenuItem_View_Graph;
        private ToolStripButton toolStripButton_View_Graph;


        #region - video panel context menu, progress label

        private ToolStripMenuItem ContextMenuItem_ShowVisualizer;

        private ToolStripMenuItem ContextMenuItem_ExportasCSV;

        private DordeLio.StatusProgressLabel.ToolStripStatusProgressLabel StatusLabelProgressBar;

        #endregion



        // flashing configuration
        private ToolStripSeparator MenuItem_Device_GetConfigSeparator;
        private ToolStripMenuItem MenuItem_Device_SetConfig;
        private ToolStripMenuItem MenuItem_Device_GetConfig;



        /// <summary>
        /// These toolbar buttons are objects separate from the Set and Get config menu items above,
        /// so Enabled or Checked set on one does not carry over to the other.
        /// </summary>
        private ToolStripButton toolStripButton_Device_SetConfig;
        private ToolStripButton toolStripButton_Device_GetConfig;

        private RawFileState LastRawFileState;


        /// <summary>
        /// Holds the token that a Begin-style asynchronous call returns; IsCompleted reports
        /// whether the call has finished, and the matching EndInvoke waits for it and returns its
        /// result.
        /// </summary>
        private IAsyncResult IAR_OnTempRangeChanged;

        /// <summary>
        /// No access modifier, so private; the delegate type matches the
        /// AppDomain.UnhandledException event, whose handler receives the sender and an
        /// UnhandledExceptionEventArgs carrying the exception object and IsTerminating.
        /// </summary>
        UnhandledExceptionEventHandler arl;


        #region libraries

        /// <summary>
        /// The entry point has no A or W suffix; with the default character set and ExactSpelling
        /// off, the runtime also tries the name with the ANSI A suffix, matching the C# name.
        /// Depending on Flags, hRecipient is a window or service handle. NotificationFilter must
        /// point to a valid DEV_BROADCAST header structure for the call. The return value is the
        /// notification handle, or zero on failure.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterDeviceNotification")]
        unsafe protected static extern nint RegisterDeviceNotificationA(nint hRecipient, void* NotificationFilter, Int32 Flags);

        /// <summary>
        /// Takes a handle returned by RegisterDeviceNotification and returns false if it fails;
        /// SetLastError is not set on this declaration, so Marshal.GetLastWin32Error is not
        /// reliable after the call.
        /// </summary>
        [DllImport("user32.dll")]
        protected static extern bool UnregisterDeviceNotification(IntPtr Handle);

        /// <summary>
        /// Returns the capability value chosen by nIndex for the device context hdc; a DC taken
        /// from Graphics.GetHdc must be given back with ReleaseHdc before that Graphics is used
        /// again.
        /// </summary>
        [DllImport("gdi32.dll")]
        protected static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        #region for High DPI Displays
        // https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-setprocessdpiawarenesscontext
        [DllImport("user32.dll", EntryPoint = "SetProcessDpiAwarenessContext")]
        protected static extern bool SetProcessDPIAware(uint DPI_AWARENESS_CONTEXT_value);
        #endregion
        #endregion

        
    }
}
