/*
 * Runs registered cleanup handlers when the application domain unloads or the process exits, and
 * defines the enums and small structs used for configuration, device, recording and file-format
 * options. ModuleUninitializer is a single static instance that subscribes one callback to both
 * shutdown events. AddHandler pushes delegates onto its stack under a shared lock, and the
 * shutdown callback runs them under that same lock. Because the handlers are enumerated from a
 * stack, the most recently added one runs first. The remaining types only carry values and have no
 * behavior of their own.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DordeLio;

namespace ModuleSupport {
    /// <summary>
    /// Inherits Stack, so enumeration yields the last pushed handler first, which reverses the
    /// order of registration when the handlers run.
    /// </summary>
    internal class ModuleUninitializer: Stack
    {
        /// <summary>
        /// A static lock shared by AddHandler and SingletonDomainUnload, so a handler cannot be
        /// pushed while the stack is being enumerated.
        /// </summary>
        private static Object s_lock = new Object();
        /// <summary>
        /// Created by the static initializer when the type is first used; the private constructor
        /// prevents any other instance, so there is only one subscription to the shutdown events.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // One delegate is attached to both events; the stack is not cleared after a run, so if
            // both events are raised the handlers run once for each event.
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [System.Security.SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // Monitor.Enter with a ref flag sets fLocked to true only when the lock is actually
            // taken, so the finally block releases the lock only if it was acquired.
            bool fLocked = false;
            try
            {
                Monitor.Enter(s_lock, ref fLocked);
                // Prepares the delegate as for a constrained execution region when it is
                // registered, so that its preparation is not left until shutdown.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (fLocked)
                    Monitor.Exit(s_lock);
            }
        }

        /// <summary>
        /// PrePrepareMethod asks for this method to be prepared ahead of time, because it runs from
        /// a shutdown event.
        /// </summary>
        [System.Security.SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            bool fLocked = false;
            try
            {
                Monitor.Enter(s_lock, ref fLocked);
                    // Enumerates the stack without popping it, so the handlers stay registered
                    // after they run.
                    foreach (EventHandler handler in this)
                        handler(source, arguments);
            }
            finally
            {
                if (fLocked)
                    Monitor.Exit(s_lock);
            }
        }
    }
}

namespace DordeLio
{
    namespace ConfigFlightBox
    {
        [Serializable]
        public struct FlagAutomatic
        {
            public int enable;
            public Operation whilerecording;
            public int mininterval;
            public int maxinterval;
            /// <summary>
            /// Values are explicit, 0 to 2, so stored numbers keep their meaning if members are
            /// reordered.
            /// </summary>
            public enum Operation { use = 0, avoid = 1, smart = 2 }
        };

        [Serializable]
        public struct Range
        {
            public float min;
            public float max;
        }

        [Serializable]
        public struct Palette
        {
            public string id;
            /// <summary>
            /// AutoRangeMode starts at 1, so a default-initialized Palette has scaling 0, which
            /// matches no named member.
            /// </summary>
            public DordeLio.ConfigConf.AutoRangeMode scaling;
            /// <summary>
            /// The temperature bounds are unsigned 16-bit values, limited to 0 through 65535.
            /// </summary>
            public UInt16 temperatureMin, temperatureMax;
        }

        [Serializable]
        public enum ChipMode
        {
            Float = 0,
            Automatic = 1,
            Fixed = 2,
        }
    }

    namespace ConfigFieldCal
    {
        public enum FieldCalMode
        {
            Off = 0, Slope = 1, OnePoint = 2, TwoPoint = 3
        }
    }

    namespace ConfigAppl
    {
        public enum AutoSkimMode
        {
            /// <summary>
            /// Implicit numbering: Off is 0, On is 1 and Conditional is 2.
            /// </summary>
            Off, On, Conditional
        }

        public enum Raster
        {
            Off, Fine, Medium, Coarse
        }

        public enum UserMode
        {
            Desk, Touch, Tablet
        }

        public enum DeviceConnectMode
        {
            Any, Last, Never
        }

        public enum CopyMode
        {
            Overwrite, Rename, Skip
        }
    }

    namespace ConfigConf
    {
        public enum HotkeyMode
        {
            Snap, Rec, Flag, Laser, FullScr
        }

        /// <summary>
        /// The first five members have the same values as in HotkeyMode (Snap 0 to FullScr 4);
        /// Palette is 5 and Emiss is 6.
        /// </summary>
        public enum HotkeyDown
        {
            Snap, Rec, Flag, Laser, FullScr, Palette, Emiss,
        }

        /// <summary>
        /// Same member list and values as HotkeyDown, so a value cast from one to the other keeps
        /// its name.
        /// </summary>
        public enum HotkeyUp
        {
            Snap, Rec, Flag, Laser, FullScr, Palette, Emiss,
        }

        /// <summary>
        /// Explicit values 0 to 9 in listed order; the PP members start at 5.
        /// </summary>
        public enum CalcOperation
        {
            Off = 0,
            Sep1 = 1,
            Diff = 2,
            AbsDiff = 3,
            Sep2 = 4,
            PPAvg = 5,
            PPPeakHold = 6,
            PPValleyHold = 7,
            PPAdvPeakHold = 8,
            PPAdvValleyHold = 9,
        }

        public enum CalcMode2
        {
            Temps = 0,
            Distr = 1,
            Area = 2,
            Invalid = 3,
        }

        public enum MeasureMode2
        {
            Min = 0,
            Max = 1,
            Mean = 2,
            Distr = 3,
            Area = 4
        }

        /// <summary>
        /// Numbering starts at 1, so 0 is not a defined mode.
        /// </summary>
        public enum AutoRangeMode
        {
            Manual = 1, MinMax = 2, Sigma1 = 3, Sigma3 = 4,
        }

        public enum ShowNameMode
        {
            Off = 0,
            Center = 1,
            TopLeft = 2,
            TopCenter = 3,
            TopRight = 4,
            BottomLeft = 5,
            BottomCenter = 6,
            BottomRight = 7,
            LeftTop = 8,
            LeftCenter = 9,
            LeftBottom = 10,
            RightTop = 11,
            RightCenter = 12,
            RightBottom = 13,
        }

        public enum MeasureMode
        {
            Off, Point1x1, Point2x2, Point3x3, Point5x5,
            UserRect, Ellipse, Polygon, Spline, Super, Matrix,
        }

        /// <summary>
        /// Flags enum on ushort; each combined member is the OR of its pair: AreasMinMax 3 = 1|2,
        /// SpotsMinMax 12 = 4|8, RangeMinMax 48 = 16|32. For example, AreasMin|SpotsMax gives 9,
        /// which has no named member.
        /// </summary>
        [Flags]
        public enum UseRelativeTemps : ushort
        {
            None = 0,
            AreasMin = 1,
            AreasMax = 2,
            AreasMinMax = 3,
            SpotsMin = 4,
            SpotsMax = 8,
            SpotsMinMax = 12,
            RangeMin = 16,
            RangeMax = 32,
            RangeMinMax = 48
        }

        public enum ExternalCommunicationMode
        {
            Off, IPC, COM, WebServer, FastWebserver
        }

        public enum ImageSubtractionMode
        {
            Keep, Reset, Load
        }

        public enum LSMode
        {
            Continuous, ExternalTriggered, SelfTriggered,
        }
        public enum LSRefMode
        {
            Always, Running, End
        }
        public enum LSPresentMode
        {
            LengthWidth, LineCount,
        }
        public enum LSAuxPointsMode
        {
            Lines, Splines,
        }

        public enum ExtColorsMode
        {
            Off, Colors, Palette, PaletteExt
        }

        public enum TSnapshotSubfolderSelectionMode
        {
            none, day, month, year
        }
        public enum TSnapshotFiletype
        {
            Tiff, TextImage, TextTempProfile, Jpeg
        }

        public enum ViewerInstanceLayoutMode
        {
            LastUsed, Current, File
        }

        public enum TReferenceFitMode
        {
            Auto, Offset, Gain
        }

        public enum TReferenceSource
        {
            Off, FixedValue, PIF, ExtProbe,
        }

        public enum PifOutDigitalMode
        {
            Off, FlagStatus, Alarm, FailSafe, ExtComm, FrameSync,
            RecStatus, LScanStatus, BiasChangeStatus, AutonomousStatus, ManualSignal
        }
        /// <summary>
        /// Repeats the digital output names with analog entries placed before them, so equal names
        /// differ in value: FlagStatus is 1 in PifOutDigitalMode but 4 here. Converting between the
        /// two enums must go by name, not by cast.
        /// </summary>
        public enum PifOutMode
        {
            Off, TTarget, TObjX, TInt, FlagStatus, Alarm, FailSafe, ExtComm, FrameSync, CenterPixel,
            RecStatus, LScanStatus, BiasChangeStatus, AutonomousStatus, ManualSignal
        }

        public enum PifInDigitalMode
        {
            Off, FlagControl, RecControl, SnapControl, LinescannerControl,
            ResetPeakValleyHold, TriggerEventGrabber, SwitchTempRange
        }
        /// <summary>
        /// Same pattern as the digital input enum with extra entries inserted: FlagControl is 1
        /// there and 4 here, and ResetPeakValleyHold is 5 there and 9 here, after Uncommitted at 8.
        /// </summary>
        public enum PifInMode
        {
            Off, Emissivity, TAmb, TRef, FlagControl, RecControl, SnapControl, LinescannerControl, Uncommitted,
            ResetPeakValleyHold, TriggerEventGrabber, SwitchTempRange
        }

        /// <summary>
        /// Implicit values: V0_10 is 0, mA0_20 is 1 and mA4_20 is 2.
        /// </summary>
        public enum PifPortUnit
        {
            V0_10, mA0_20, mA4_20
        }

        public enum PifOutFSMode
        {
            Off, Active
        }

        public enum ZoomMode
        {
            Off, Max, UserDef
        }

        public enum NormalIncludeExcludeObjectMode
        {
            Normal, Exclude, Include
        }

        public enum Orientation
        {
            TopDown, BottomUp, LeftToRight, RightToLeft, UserLine, AutoHorz, AutoVert
        }

        public enum TRefBarAlign
        {
            Off, Left, Right, Top, Bottom
        }

        public enum RecordingMode
        {
            Video, Snapshot, Raw
        }

        public enum Optimization
        {
            Qual, Perf
        }

        public enum RotationMode
        {
            Off, Clockwise90, AntiClockwise90, Clockwise180,
            ClockwiseHorzDia, ClockwiseVertDia, AntiClockwiseHorzDia, AntiClockwiseVertDia,
            UserDef
        }
    }

    namespace Temperature
    {
        public enum TUnit { Celsius, Fahrenheit };
        public enum TSlopeUnit { Volt, MilliAmp };
    }

    public enum RadDistCorrMode { Off, Norm, Wide }
    public enum SkimAdjustDirection { none, up, down }
    public enum FocusId { Unknown, SF, CF }
    public enum OpticsId { Unknown, FOV, FL }

    public enum Save_ConfigMode
    {
        none, save, remove,
    }

    public enum PointMouseAdjustSkewState
    {
        None, FixP1, FixP2
    }

    /// <summary>
    /// none is explicitly 0, so recording is 1 and editing is 2.
    /// </summary>
    public enum DirtyMode
    {
        none = 0,
        recording,
        editing
    }
    public enum FlagState { Open, Close, Opening, Closing, Error }
    public enum CaptureScreenMode { ApplicationForm, Fullscreen, ImagerOnly }
    public enum CaptureScreenFilenameMode { Static, Dialog, Template }
    public enum TimerEventRUnit { Seconds, Minutes, Hours, Days, Weeks }
    public enum TimerEventType { Recording, Snapshot }

    /// <summary>
    /// Count follows the last real entry and equals 4, the number of entries before it, so it can
    /// size arrays indexed by this enum.
    /// </summary>
    public enum DoWarnFunctionNotOnAutonomDevIndices
    {
        RadDistCorr = 0,
        IRZoom,
        IRRotate,
        IRMirror,
        Count
    }

    /// <summary>
    /// Numbered in listed order from mItUndefined 0 to mItXI1M 19; mItXI410 is 16, after mItXI440
    /// at 15, so the numeric order does not follow the model numbers.
    /// </summary>
    public enum mTImagerType
    {
        mItUndefined = 0,
        mItPI1,
        mItPI160,
        mItPI200230,
        mItPI160orPI200230,
        mItPI400450,
        mItPI400i450i,
        mItPI640,
        mItPI640i,
        mItPI1M,
        mItXI80,
        mItXI160,
        mItXI320,
        mItXI320MT,
        mItXI400,
        mItXI440,

        mItXI410,
        mItXI410MT,
        mItXI640,
        mItXI1M,
    };

    public struct VisOpticsDef
    {
        public float FOVX, FOVY, DX, DY;
        public Int32 ResX, ResY;
    }

    public struct RecentFilterGraphAction
    {
        /// <summary>
        /// FGMode is taken from DordeLio.FilterGraph; its values are not defined in this file.
        /// </summary>
        public DordeLio.FilterGraph.FGMode Mode;
        public string Filename;
        public Int32 Position;
        public Int32 SelectionStart, SelectionEnd;
        public Int32 IsRebuildFGPendingTimer;
        public bool Paused;
    }

    public enum EventSource
    {
        None,
        Appl,
        Dev,
        Remote,
        Ethernet,
        Merged,
        Pif,
        File
    }

    public enum NotifierMessagePriority
    {
        /// <summary>
        /// Values rise from None 0 to Severe 4 in listed order, so comparing them numerically
        /// follows that order.
        /// </summary>
        None = 0, Info = 1, Warning = 2, Error = 3, Severe = 4
    }
    /// <summary>
    /// MarshalAs U1 makes the bool cross a native boundary as a single byte; params lets callers
    /// pass any number of format arguments after the flag.
    /// </summary>
    public delegate void EventLogDelegate(EventSource Source, String ResID,
        NotifierMessagePriority priority,
        [MarshalAs(UnmanagedType.U1)] bool TimeLimitForEqualEvents,
        params object[] args);

    /// <summary>
    /// Values 1 to 12 match the TIFF field type codes; 0 is used as the error value and is not a
    /// TIFF type.
    /// </summary>
    public enum IFDEntryDataType
    {
        IFD_ENTRY_ERROR = 0,
        IFD_ENTRY_BYTE = 1,
        IFD_ENTRY_ASCII = 2,
        IFD_ENTRY_SHORT = 3,
        IFD_ENTRY_LONG = 4,
        IFD_ENTRY_RATIONAL = 5,
        IFD_ENTRY_SBYTE = 6,
        IFD_ENTRY_UNDEFINED = 7,
        IFD_ENTRY_SSHORT = 8,
        IFD_ENTRY_SLONG = 9,
        IFD_ENTRY_SRATIONAL = 10,
        IFD_ENTRY_FLOAT = 11,
        IFD_ENTRY_DOUBLE = 12,
    } ;
}

namespace Miralor.Utils
{
    /// <summary>
    /// Flags enum on short with one bit per type; All is 63, the OR of bits 0 to 5, and does not
    /// include dat at 64.
    /// </summary>
    [Flags]
    internal enum ImagerFileTypes : short
    {
        ravi = 1 << 0,
        avi = 1 << 1,
        jpg = 1 << 2,
        tiff = 1 << 3,
        png = 1 << 4,
        raw = 1 << 5,
        All = ravi | avi | jpg | tiff | png | raw,
        dat = 1 << 6,
    }
}

namespace Corporate
{
    /// <summary>
    /// Implicit values: local is 0 and URL is 1.
    /// </summary>
    [Serializable]
    public enum LinkType { local, URL }
}
