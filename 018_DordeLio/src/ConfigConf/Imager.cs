/*
 * Holds the imager's settings as plain data classes that XmlSerializer can read and write:
 * process-interface inputs and outputs, fail-safe outputs, extended colour ranges, zoom and
 * rotation, alarm reactions, temperature reference, optics, clipping formats and the focus motor.
 * Most classes follow one pattern. A parameterless constructor sets every value, and a copy
 * constructor copies scalar fields and builds nested sections and arrays through their own copy
 * constructors instead of sharing the source's objects. Outer sections own inner ones: PIFSection
 * holds a PIFoutSection, which holds an array of PIFoutChannel, and AlarmConfig holds the audible,
 * snapshot and recording settings. ClippingCtrl is the one class not marked serializable; it holds
 * old and new video values side by side. A few members, such as the PIFSection IsExternal
 * properties, GetEffectiveChannelUnit and the Rearrange conversions, compute results from the
 * stored settings.
 */
using System;
using System.Xml.Serialization;

namespace DordeLio.ConfigConf
{
    /// <summary>
    /// Settings for one process-interface output channel. The parameterless constructor assigns the
    /// same values its DefaultValue attributes declare, so a freshly built channel and one read
    /// from a file that omits a member agree. ManualSignal is runtime-only: it is excluded from XML
    /// and not taken over by the copy constructor.
    /// </summary>
    [System.SerializableAttribute()]
    public class PIFoutChannel
    {
        #region Public properties

        /// <summary>
        /// XmlSerializer skips writing a member whose value equals its DefaultValue, and when
        /// reading it leaves the constructor's value in place for a missing element. Each attribute
        /// here and the matching assignment in the parameterless constructor must therefore change
        /// together, or a reloaded file yields different values than were saved.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(PifOutMode.Off)]
        public PifOutMode Mode;

        [System.ComponentModel.DefaultValueAttribute(1000)]
        public ushort AlarmVoltage;

        [System.ComponentModel.DefaultValueAttribute(0)]
        public ushort NoAlarmVoltage;

        [System.ComponentModel.DefaultValueAttribute(0)]
        public short MObjIndex;

        /// <summary>
        /// No DefaultValue, so the slope is always written. Both constructors give each channel its
        /// own PIFSlope object.
        /// </summary>
        public PIFSlope
            TObjSlope;

        [System.ComponentModel.DefaultValueAttribute(PifPortUnit.V0_10)]
        public PifPortUnit Unit;

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool IsAutonomous;

        ///<summary>
        /// Signal name for Modbus protocol
        ///</summary>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string ManualSigName;
        ///<summary>
        /// Time span in miliseconds to reset the manual signal
        ///</summary>
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int ManualSigResetTime;
        ///<summary>
        /// Transient manual signal for Modbus protocol
        ///</summary>
        [XmlIgnoreAttribute()]
        public bool ManualSignal;

        #endregion


        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="poc"></param>
        public PIFoutChannel(PIFoutChannel poc)
        {
            // Copies every serialized field one by one, which dereferences poc, so a null source
            // throws NullReferenceException. ManualSignal is not assigned here, so the copy starts
            // with it false.
            Mode = poc.Mode;
            NoAlarmVoltage = poc.NoAlarmVoltage;
            AlarmVoltage = poc.AlarmVoltage;
            MObjIndex = poc.MObjIndex;
            // The copy gets a new PIFSlope built from the source's rather than the same reference,
            // so replacing or editing the copy's slope leaves the source's slope object untouched.
            TObjSlope = new PIFSlope(poc.TObjSlope);
            Unit = poc.Unit;
            IsAutonomous = poc.IsAutonomous;
            ManualSigName = poc.ManualSigName;
            ManualSigResetTime = poc.ManualSigResetTime;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PIFoutChannel()
        {
            Mode = PifOutMode.Off;
            NoAlarmVoltage = 0;
            AlarmVoltage = 1000;  //output 100% by default
            MObjIndex = 0;
            TObjSlope = new PIFSlope();
            Unit = PifPortUnit.V0_10;
            IsAutonomous = false;
            ManualSigName = "";
            ManualSigResetTime = 0;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the actual channel unit considering output configuration following a real-world
        /// semantic.
        /// Note that the true value of unit stays unchanged in every cases. This method is used to get
        /// the real unit according to device configuration that explicitly overwrites the configured unit.
        /// 
        /// DigitalMobile devices (including NetD, Vis and 300):
        ///    Digital port                     -> According to Unit setting
        ///    Other ports                      -> According to Unit setting
        /// 
        /// All other devices:
        ///    Hardwired analog ports           -> Mandatory always PifPortUnit.V0_10 (independent of Unit)
        ///    Other ports                      -> According to Unit setting
        /// 
        /// </summary>
        /// <param name="ImagerType"></param>
        /// <param name="PifType"></param>
        /// <returns></returns>
        public PifPortUnit GetEffectiveChannelUnit(TImagerType ImagerType, TPifType PifType)
        {
            // The stored Unit is never changed; only the returned value depends on the device and
            // port type. For the DigitalMobile family both branches give back Unit, because the
            // conditional yields V0_10 exactly when Unit is V0_10 and Unit otherwise. For example,
            // a DigitalMobile300 with an AnalogMA port and a non-V0_10 Unit returns that Unit.
            switch (ImagerType)
            {
                case TImagerType.DigitalMobile:
                case TImagerType.DigitalMobileVis:
                case TImagerType.DigitalMobileNetd:
                case TImagerType.DigitalMobileNetdVis:
                case TImagerType.DigitalMobile300:
                    // DigitalMobile 320/32, 320/Vis
                    // DigitalMobile NetD 320/32, 320/Vis and AR1
                    // DigitalMobile 300
                    if (PifType == TPifType.SerialDigital)
                        return Unit;
                    else
                        return (Unit == PifPortUnit.V0_10 ? PifPortUnit.V0_10 : (PifPortUnit)Unit);
                
                // For every other imager type, the hardwired analog port types AnalogIP and
                // AnalogMA always report V0_10, whatever Unit holds. Any other port type, such as
                // SerialDigital, falls through to the final return and reports Unit. For example,
                // Unit set to something other than V0_10 on an AnalogIP port returns V0_10, while
                // on a SerialDigital port it returns Unit.
                default:
                    // everything else
                    switch (PifType)
                    {
                        // all hardwired ports are fixed to PifPortUnit.V0_10
                        case TPifType.AnalogIP:
                        // Both analog cases share this return. Port types without a case leave the
                        // inner switch and reach the return below.
                        case TPifType.AnalogMA:
                            return PifPortUnit.V0_10;
                    }
                    // all other cases
                    return (Unit == PifPortUnit.V0_10 ? PifPortUnit.V0_10 : (PifPortUnit)Unit);
            }
        }
        #endregion
    }

    /// <summary>
    /// Section-wide output levels and slopes plus the per-channel output settings in Channel. Mode,
    /// AlarmVoltage and NoAlarmVoltage are the legacy single-section fields described below.
    /// Neither constructor assigns them, so they keep their type defaults unless the deserializer
    /// fills them.
    /// </summary>
    [System.SerializableAttribute()]
    public class PIFoutSection
    {
        #region Public properties

        [System.ComponentModel.DefaultValueAttribute(0)]
        public ushort FlagOpen;

        [System.ComponentModel.DefaultValueAttribute(1000)]
        public ushort FlagClosed;

        [System.ComponentModel.DefaultValueAttribute(1000)]
        public ushort FlagMoving;

        [System.ComponentModel.DefaultValueAttribute(1000)]
        public ushort FailSafeVoltage;

        [System.ComponentModel.DefaultValueAttribute(1000)]
        public ushort FrameSyncVoltage;

        public PIFSlope
            TTargetSlope;

        public PIFSlope
            TIntSlope;

        public PIFSlope
            TCenterPixelSlope;

        /// <summary>
        /// The parameterless constructor creates exactly one channel; the copy constructor keeps
        /// the source's length.
        /// </summary>
        public PIFoutChannel[]
            Channel;

        // old single section support. Now, these
        // settings are part of the first channel.
        public PifOutMode
            Mode;

        public ushort
            AlarmVoltage;

        public ushort
            NoAlarmVoltage;

        /// <summary>
        /// Has no DefaultValue, so it is always serialized. The parameterless constructor leaves it
        /// false, and the copy constructor takes it from the source.
        /// </summary>
        public bool
            FailSafeDependsOnAlarm;

        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="pif"></param>
        public PIFoutSection(PIFoutSection pif)
        {
            // Scalar levels are copied, and the three slopes and every channel are rebuilt through
            // their copy constructors. The legacy Mode, AlarmVoltage and NoAlarmVoltage fields are
            // not assigned here, so the copy holds their type defaults.
            FlagOpen = pif.FlagOpen;
            FlagClosed = pif.FlagClosed;
            FlagMoving = pif.FlagMoving;
            FailSafeVoltage = pif.FailSafeVoltage;
            FrameSyncVoltage = pif.FrameSyncVoltage;
            TTargetSlope = new PIFSlope(pif.TTargetSlope);
            TIntSlope = new PIFSlope(pif.TIntSlope);
            TCenterPixelSlope = new PIFSlope(pif.TCenterPixelSlope);
            FailSafeDependsOnAlarm = pif.FailSafeDependsOnAlarm;
            // The new array has the source's length, so an empty Channel array gives an empty
            // copy. A null Channel array throws here, and a null element throws inside the
            // PIFoutChannel copy constructor, which dereferences its argument.
            Channel = new PIFoutChannel[pif.Channel.Length];
            for (int i = 0; i < pif.Channel.Length; i++)
            {
                Channel[i] = new PIFoutChannel(pif.Channel[i]);
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PIFoutSection()
        {
            FlagOpen = 0;
            FlagClosed = 1000; //output 100% by default
            FlagMoving = 1000;
            FailSafeVoltage = 1000;
            FrameSyncVoltage = 1000;
            TTargetSlope = new PIFSlope();
            TIntSlope = new PIFSlope();
            TCenterPixelSlope = new PIFSlope();
            // Starts with a single default channel, so Channel[0] exists on any section made by
            // this constructor.
            Channel = new PIFoutChannel[1];
            Channel[0] = new PIFoutChannel();
        }

        #endregion
    }

    /// <summary>
    /// Fail-safe output channel: a mode and an autonomy flag. IsAutonomous has no DefaultValue, so
    /// it is written to XML even when false.
    /// </summary>
    [System.SerializableAttribute()]
    public class PIFoutFSChannel
    {
        #region Public properties

        [System.ComponentModel.DefaultValueAttribute(PifOutFSMode.Off)]
        public PifOutFSMode Mode;

        public bool IsAutonomous;

        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="pfsc"></param>
        public PIFoutFSChannel(PIFoutFSChannel pfsc)
        {
            Mode = pfsc.Mode;
            IsAutonomous = pfsc.IsAutonomous;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PIFoutFSChannel()
        {
            Mode = PifOutFSMode.Off;
            IsAutonomous = false;
        }

        #endregion
    }

    /// <summary>
    /// List of fail-safe output channels, following the same one-channel default and per-element
    /// copy as PIFoutSection.
    /// </summary>
    [System.SerializableAttribute()]
    public class PIFoutFSSection
    {
        #region Public properties

        public PIFoutFSChannel[]
            Channel;

        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="pif"></param>
        public PIFoutFSSection(PIFoutFSSection pif)
        {
            // Each element goes through the PIFoutFSChannel copy constructor. A null source array
            // or a null element throws NullReferenceException.
            Channel = new PIFoutFSChannel[pif.Channel.Length];
            for (int i = 0; i < pif.Channel.Length; i++)
            {
                Channel[i] = new PIFoutFSChannel(pif.Channel[i]);
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PIFoutFSSection()
        {
            // One default channel, so index 0 is always present after default construction.
            Channel = new PIFoutFSChannel[1];
            Channel[0] = new PIFoutFSChannel();
        }

        #endregion
    }


    /// <summary>
    /// Groups all process-interface configuration: interface type and device count, analog and
    /// digital inputs, analog, digital and fail-safe outputs, fail-safe behaviour and serial
    /// parameters. The IsExternal properties scan the analog inputs In and, for some, the digital
    /// inputs InDig to find which channel, if any, is set to a given role.
    /// </summary>
    [System.SerializableAttribute()]
    public class PIFSection
    {
        #region Public properties

        [System.ComponentModel.DefaultValueAttribute(PifType.Automatic)]
        public PifType PifType;

        [System.ComponentModel.DefaultValueAttribute(1)]
        public byte PifDeviceCount;

        #region PIF inputs

        public PIFinDigitalSection
            InDig;

        public PIFinSection
            In;

        #endregion

        #region PIF outputs

        public PIFoutSection
            Out;

        public PIFoutDigitalSection
            OutDig;

        public PIFoutFSSection
            OutFS;

        public DordeLio.FilterGraph.FailSafe
            FS;

        #endregion

        #region PIF serial digital
        public PifSerialParameters
            Digital;
        #endregion


        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool ProprietaryPIF;

        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="pif"></param>
        public PIFSection(PIFSection pif)
        {
            // Every nested section is rebuilt from the source's through its own constructor, so
            // the copy holds no section object of the source. pif.FS is dereferenced directly, so
            // a source with a null FS throws.
            PifType = pif.PifType;
            PifDeviceCount = pif.PifDeviceCount;

            InDig = new PIFinDigitalSection(pif.InDig);
            In = new PIFinSection(pif.In);

            OutDig = new PIFoutDigitalSection(pif.OutDig);
            Out = new PIFoutSection(pif.Out);
            OutFS = new PIFoutFSSection(pif.OutFS);

            // FailSafe has no copy constructor, so its three settings are copied into a new one.
            FS = new DordeLio.FilterGraph.FailSafe { OnAlarm = pif.FS.OnAlarm, OnFlagTO = pif.FS.OnFlagTO, FlagCycle = pif.FS.FlagCycle };

            Digital = new PifSerialParameters(pif.Digital);

            ProprietaryPIF = pif.ProprietaryPIF;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PIFSection()
        {
            // Builds every nested section with its own parameterless constructor, so none of them
            // is null after this constructor runs.
            PifType = PifType.Automatic;
            PifDeviceCount = 1;

            InDig = new PIFinDigitalSection();
            In = new PIFinSection();

            OutDig = new PIFoutDigitalSection();
            Out = new PIFoutSection();
            OutFS = new PIFoutFSSection();

            FS = new DordeLio.FilterGraph.FailSafe();

            Digital = new PifSerialParameters();

            ProprietaryPIF = false;
        }

        #endregion

        #region Public methods without setters

        /// <summary>
        /// Returns true at the first analog or digital input channel whose mode is not Off. It
        /// returns false only when every channel in both arrays is Off, or when both arrays are
        /// empty. In and InDig must be non-null.
        /// </summary>
        public bool IsExternalPIF
        {
            get
            {
                for (int i = 0; i < In.Channel.Length; i++)
                    if (In.Channel[i].Mode != PifInMode.Off)
                        return true;
                for (int i = 0; i < InDig.Channel.Length; i++)
                    if (InDig.Channel[i].Mode != PifInDigitalMode.Off)
                        return true;

                return false;
            }
        }

        /// <summary>
        /// Encodes both the source and the channel in one number. A negative value means the analog
        /// input In.Channel[-value - 1], a positive value means the digital input
        /// InDig.Channel[value - 1], and 0 means none. Analog inputs are scanned first, so if
        /// In.Channel[2] and InDig.Channel[0] are both FlagControl, the result is -3, not 1.
        /// </summary>
        public short IsExternalFlag
        {
            get
            {
                for (int i = 0; i < In.Channel.Length; i++)
                    if (In.Channel[i].Mode == PifInMode.FlagControl)
                        return (short)-(i + 1);

                for (int i = 0; i < InDig.Channel.Length; i++)
                    if (InDig.Channel[i].Mode == PifInDigitalMode.FlagControl)
                        return (short)(i + 1);
                return 0;
            }
        }


        /// <summary>
        /// Only analog inputs are scanned. The first channel set to Emissivity gives a negative
        /// 1-based index: index 0 gives -1 and index 3 gives -4. No match gives 0.
        /// </summary>
        public short IsExternalEmissivity
        {
            get
            {
                for (int i = 0; i < In.Channel.Length; i++)
                    if (In.Channel[i].Mode == PifInMode.Emissivity)
                        return (short)-(i + 1);
                return 0;
            }
        }

        /// <summary>
        /// Same encoding as IsExternalEmissivity, for the first analog input set to TAmb; digital
        /// inputs are not considered.
        /// </summary>
        public short IsExternalTAmbient
        {
            get
            {
                for (int i = 0; i < In.Channel.Length; i++)
                    if (In.Channel[i].Mode == PifInMode.TAmb)
                        return (short)-(i + 1);
                return 0;
            }
        }

        /// <summary>
        /// Same encoding, for the first analog input set to TRef; returns 0 when none is.
        /// </summary>
        public short IsExternalTReference
        {
            get
            {
                for (int i = 0; i < In.Channel.Length; i++)
                    if (In.Channel[i].Mode == PifInMode.TRef)
                        return (short)-(i + 1);
                return 0;
            }
        }

        /// <summary>
        /// Uses the two-source encoding of IsExternalFlag: analog inputs first with negative
        /// results, then digital inputs with positive results. For example, only InDig.Channel[1]
        /// set to SwitchTempRange gives 2.
        /// </summary>
        public short IsExternalTempRange
        {
            get
            {
                for (int i = 0; i < In.Channel.Length; i++)
                    if (In.Channel[i].Mode == PifInMode.SwitchTempRange)
                        return (short)-(i + 1);

                for (int i = 0; i < InDig.Channel.Length; i++)
                    if (InDig.Channel[i].Mode == PifInDigitalMode.SwitchTempRange)
                        return (short)(i + 1);

                return 0;
            }
        }
        #endregion



    }

    /// <summary>
    /// One band of the extended colour display: a palette file name, a mode, a colour stored as an
    /// ARGB integer, the ExtMin and ExtMax limits and an Alpha factor. Color has no DefaultValue,
    /// so it is always written.
    /// </summary>
    [System.SerializableAttribute()]
    public class ExtColorsRange
    {
        #region Public properties

        [System.ComponentModel.DefaultValueAttribute("")]
        public string PaletteFilename;

        [System.ComponentModel.DefaultValueAttribute(ExtColorsMode.Off)]
        public ExtColorsMode Mode;

        public int Color;
        
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int ExtMin;

        [System.ComponentModel.DefaultValueAttribute(100)]
        public int ExtMax;
 
        [System.ComponentModel.DefaultValueAttribute((double)1)]
        public double Alpha;
        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="ecr"></param>
        public ExtColorsRange(ExtColorsRange ecr)
        {
            PaletteFilename = ecr.PaletteFilename;
            Mode = ecr.Mode;
            Color = ecr.Color;
            ExtMin = ecr.ExtMin;
            ExtMax = ecr.ExtMax;
            Alpha = ecr.Alpha;
        }

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        /// <param name="paletteFilename"></param>
        /// <param name="mode"></param>
        /// <param name="color"></param>
        /// <param name="extMin"></param>
        /// <param name="extMax"></param>
        /// <param name="alpha"></param>
        public ExtColorsRange(string paletteFilename, ExtColorsMode mode, int color, int extMin, int extMax, double alpha)
        {
            // Stores the arguments as given, with no check that extMin is below extMax or that
            // alpha lies in any range.
            PaletteFilename = paletteFilename;
            Mode = mode;
            Color = color;
            ExtMin = extMin;
            ExtMax = extMax;
            Alpha = alpha;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ExtColorsRange()
        {
            PaletteFilename = "";
            Mode = ExtColorsMode.Off;
            // Color.ToArgb packs alpha, red, green and blue into one int, so opaque black gives
            // the value with only the alpha byte set.
            Color = System.Drawing.Color.Black.ToArgb();
            ExtMin = 0;
            ExtMax = 100;
            Alpha = 1;
        }

        #endregion
    }
    /// <summary>
    /// Three colour bands, high, mid and low, plus the two thresholds, alarm bindings and focus
    /// that go with them. The parameterless constructor gives each band its own palette file and
    /// colour.
    /// </summary>
    [System.SerializableAttribute()]
    public class ExtColorsSection
    {
        #region Public properties

        public ExtColorsRange
            RangeHigh;

        public ExtColorsRange
            RangeMid;

        public ExtColorsRange
            RangeLow;

        [System.ComponentModel.DefaultValueAttribute((double)30)]
        public float Threshold1;               // percentage (0 .. 100)

        [System.ComponentModel.DefaultValueAttribute((double)20)]
        public float Threshold2;

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool BindToHiAlarm;

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool BindToLoAlarm;

        [System.ComponentModel.DefaultValueAttribute(0)]
        public byte Focus;                      // 0..255 ("cold0","hot1")

        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="ecs"></param>
        public ExtColorsSection(ExtColorsSection ecs)
        {
            // Each band is rebuilt through the ExtColorsRange copy constructor, so the copy and
            // source share no range objects.
            RangeHigh = new ExtColorsRange(ecs.RangeHigh);

            RangeMid = new ExtColorsRange(ecs.RangeMid);

            RangeLow = new ExtColorsRange(ecs.RangeLow);

            Threshold1 = ecs.Threshold1;

            Threshold2 = ecs.Threshold2;

            BindToHiAlarm = ecs.BindToHiAlarm;

            BindToLoAlarm = ecs.BindToLoAlarm;

            Focus = ecs.Focus;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ExtColorsSection()
        {
            // The three bands differ only in palette file and colour (red, green and blue). All
            // start Off, with limits 0 to 100 and Alpha 1, which match the ExtColorsRange
            // attribute defaults.
            RangeHigh = new ExtColorsRange("Red240RGB.dat", ExtColorsMode.Off, System.Drawing.Color.Red.ToArgb(),0, 100, 1);
            
            RangeMid = new ExtColorsRange("Green240RGB.dat", ExtColorsMode.Off, System.Drawing.Color.Green.ToArgb(), 0, 100, 1);
            
            RangeLow = new ExtColorsRange("Blue240RGB.dat", ExtColorsMode.Off, System.Drawing.Color.Blue.ToArgb(), 0, 100, 1);
            
            Threshold1 = 30;
            
            Threshold2 = 20;
            
            BindToHiAlarm = false;
            
            BindToLoAlarm = false;
            
            Focus = 0;
        }

        #endregion
    }

    /// <summary>
    /// Zoom, rotation and user-defined rearrangement settings. The zoom area is held twice, in
    /// pixels in ZoomRect and as fractions in ZoomRectF, and the two conversion methods bring one
    /// into line with the other for a given image size. LastRotation is runtime state only.
    /// </summary>
    [System.SerializableAttribute()]
    public class Rearrange
    {
        #region Public properties

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool UseZoom;

        [System.ComponentModel.DefaultValueAttribute(ZoomMode.Off)]
        public ZoomMode Zoom;

        [System.ComponentModel.DefaultValueAttribute(RotationMode.Off)]
        public RotationMode Rotation;

        ///<summary>
        /// User defined rotation angle for "DistortionFilter"
        ///</summary>
        [System.ComponentModel.DefaultValueAttribute((double)0)]
        public double UserDefRotationAngle;

        ///<summary>
        /// Zoom area in absolute pixels
        ///</summary>
        public ConfigFile.Rect
            ZoomRect;

        ///<summary>
        /// Zoom area in relative 0.0 .. 1.0 units.
        ///</summary>
        public ConfigFile.RectF
            ZoomRectF;

        ///<summary>
        /// User defined rearrange filter stuff
        ///</summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool UseUserDef;

        [System.ComponentModel.DefaultValueAttribute("")]
        public string FilenameUserDef;

        /// <summary>
        /// Backing field for LastRotation. Neither constructor sets it, so it starts at the enum's
        /// zero value, and XmlIgnore keeps it out of the file.
        /// </summary>
        private RotationMode lastRotation;

        ///<summary>
        /// Last rotation for "DistortionFilter"
        ///</summary>
        [XmlIgnoreAttribute()]
        public RotationMode LastRotation
        {
            get { return lastRotation; }
            set { lastRotation = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="rea"></param>
        public Rearrange(Rearrange rea)
        {
            // Copies the persisted settings and rebuilds both zoom rectangles through their copy
            // constructors. LastRotation is not copied.
            UseZoom = rea.UseZoom;
            Zoom = rea.Zoom;
            Rotation = rea.Rotation;
            UserDefRotationAngle = rea.UserDefRotationAngle;
            ZoomRect = new ConfigFile.Rect(rea.ZoomRect);
            ZoomRectF = new ConfigFile.RectF(rea.ZoomRectF);
            UseUserDef = rea.UseUserDef;
            FilenameUserDef = rea.FilenameUserDef;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public Rearrange()
        {
            UseZoom = false;
            Zoom = ZoomMode.Off;
            Rotation = RotationMode.Off;
            UserDefRotationAngle = 0.0;
            // The two default rectangles are set independently. After an image size is known, one
            // of the conversion methods must be called to make them describe the same area.
            ZoomRect = new ConfigFile.Rect(40, 30, 80, 60);
            ZoomRectF = new ConfigFile.RectF(0.4f, 0.3f, 0.8f, 0.6f);
            UseUserDef = false;
            FilenameUserDef = "";
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Converts the pixel rectangle to fractions of the given size through Program.ToRelative
        /// and writes the four components into ZoomRectF. If either dimension is zero, nothing
        /// happens and ZoomRectF keeps its previous values.
        /// </summary>
        public void PixelToRelative1(System.Drawing.Size size)
        {
            if (size.Width != 0 && size.Height != 0)
            {
                ConfigFile.RectF rectf = Program.ToRelative(ZoomRect, size);

                ZoomRectF.X = rectf.X;
                ZoomRectF.Y = rectf.Y;
                ZoomRectF.Width = rectf.Width;
                ZoomRectF.Height = rectf.Height;
            }
        }

        /// <summary>
        /// Inverse of PixelToRelative1: scales ZoomRectF to the given size through
        /// Program.ToAbsolute and writes the result into ZoomRect. As there, a zero width or height
        /// leaves ZoomRect unchanged.
        /// </summary>
        public void RelativeToPixel1(System.Drawing.Size size)
        {
            if (size.Width != 0 && size.Height != 0)
            {
                ConfigFile.Rect rect = Program.ToAbsolute(ZoomRectF, size);

                ZoomRect.X = rect.X;
                ZoomRect.Y = rect.Y;
                ZoomRect.Width = rect.Width;
                ZoomRect.Height = rect.Height;
            }
        }

        #endregion
    }

    /// <summary>
    /// Settings for sound on alarm: an enable flag, Interval (default 5) and the sound file path.
    /// Filename has no DefaultValue, so the path is always written.
    /// </summary>
    [System.SerializableAttribute()]
    public class AudibleAlarm
    {
        #region Public properties

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Enable;

        [System.ComponentModel.DefaultValueAttribute(5)]
        public ushort Interval;

        public string
            Filename;

        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="aa"></param>
        public AudibleAlarm(AudibleAlarm aa)
        {
            Enable = aa.Enable;
            Interval = aa.Interval;
            Filename = aa.Filename;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public AudibleAlarm()
        {
            Enable = false;
            Interval = 5;
            // The system folder path stored first is then replaced. The final default is ding.wav
            // in the Media subfolder of the Windows folder, for example C:\Windows\Media\ding.wav.
            // Path.Combine only joins the parts and does not check that the file exists.
            string system = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
            Filename = system;
            Filename = System.IO.Path.Combine(
                System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows), "Media"), "ding.wav");
        }

        #endregion

    }

    /// <summary>
    /// Snapshot-on-alarm switch with a Delay that defaults to 0.
    /// </summary>
    [System.SerializableAttribute()]
    public class SnapshotOnAlarm
    {
        #region Public properties

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Enable;

        [System.ComponentModel.DefaultValueAttribute(0)]
        public int Delay;

        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="soa"></param>
        public SnapshotOnAlarm(SnapshotOnAlarm soa)
        {
            Enable = soa.Enable;
            Delay = soa.Delay;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public SnapshotOnAlarm()
        {
            Enable = false;
            Delay = 0;
        }

        #endregion

    }

    /// <summary>
    /// Recording-on-alarm settings. Duration1 defaults to 10, and AbortOnAlarmDropOut defaults to
    /// false.
    /// </summary>
    [System.SerializableAttribute()]
    public class RecordingOnAlarm
    {
        #region Public properties

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Enable;

        [System.ComponentModel.DefaultValueAttribute(0)]
        public int Delay1;

        [System.ComponentModel.DefaultValueAttribute(10)]
        public int Duration1;

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool AbortOnAlarmDropOut;

        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="roa"></param>
        public RecordingOnAlarm(RecordingOnAlarm roa)
        {
            Enable = roa.Enable;
            Delay1 = roa.Delay1;
            Duration1 = roa.Duration1;
            AbortOnAlarmDropOut = roa.AbortOnAlarmDropOut;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public RecordingOnAlarm()
        {
            AbortOnAlarmDropOut = false;
            Enable = false;
            Delay1 = 0;
            Duration1 = 10;
        }

        #endregion

    }

    /// <summary>
    /// Combines the audible, snapshot and recording reactions with the AlarmWhilePlaying flag. Both
    /// constructors create all three sub-objects, so none is null after construction.
    /// </summary>
    [System.SerializableAttribute()]
    public class AlarmConfig
    {
        #region Public properties

        public AudibleAlarm
            Audible;

        public SnapshotOnAlarm 
            Snapshot;

        public RecordingOnAlarm 
            Recording;

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool AlarmWhilePlaying;

        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="ac"></param>
        public AlarmConfig(AlarmConfig ac)
        {
            // Each part is rebuilt through its own copy constructor, so editing the copy's parts
            // leaves the source unchanged; a null part in the source throws.
            Audible = new AudibleAlarm(ac.Audible);

            Snapshot = new SnapshotOnAlarm(ac.Snapshot);
            
            Recording = new RecordingOnAlarm(ac.Recording);

            AlarmWhilePlaying = ac.AlarmWhilePlaying;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public AlarmConfig()
        {
            Audible = new AudibleAlarm();

            Snapshot = new SnapshotOnAlarm();

            Recording = new RecordingOnAlarm();

            AlarmWhilePlaying = false;
        }

        #endregion

    }

    /// <summary>
    /// Reference-temperature settings: the source, fit mode, the measuring object used as
    /// reference, a fixed value, several keep-if-below thresholds, ignored pixels and emissivity
    /// limits. IgnorePixels has no DefaultValue and is rebuilt by the copy constructor.
    /// </summary>
    [System.SerializableAttribute()]
    public class TReference
    {
        #region Public properties

        [System.ComponentModel.DefaultValueAttribute(TReferenceSource.Off)]
        public TReferenceSource Source;

        [System.ComponentModel.DefaultValueAttribute(TReferenceFitMode.Auto)]
        public TReferenceFitMode FitMode;

        [System.ComponentModel.DefaultValueAttribute(0)]
        public int MeasuringObject;

        [System.ComponentModel.DefaultValueAttribute((double)23)]
        public double FixedValue;

        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool ConsiderFlag;

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool KeepIfBelow;

        [System.ComponentModel.DefaultValueAttribute((double)0)]
        public double KeepIfBelowValue;

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool KeepIfTRefBelow;

        [System.ComponentModel.DefaultValueAttribute((double)0)]
        public double KeepIfTRefBelowValue;

        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool KeepIfTCompBelow;

        [System.ComponentModel.DefaultValueAttribute((double)0)]
        public double KeepIfTCompBelowValue;

        public IgnoreRefPixels IgnorePixels;

        [System.ComponentModel.DefaultValueAttribute(0.01)]
        public double MinEmiss;

        [System.ComponentModel.DefaultValueAttribute(1.1)]
        public double MaxEmiss;

        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="tref"></param>
        public TReference(TReference tref)
        {
            Source = tref.Source;
            FitMode = tref.FitMode;
            MeasuringObject = tref.MeasuringObject;
            FixedValue = tref.FixedValue;
            ConsiderFlag = tref.ConsiderFlag;
            KeepIfBelow = tref.KeepIfBelow;
            KeepIfBelowValue = tref.KeepIfBelowValue;
            KeepIfTRefBelow = tref.KeepIfTRefBelow;
            KeepIfTRefBelowValue = tref.KeepIfTRefBelowValue;
            KeepIfTCompBelow = tref.KeepIfTCompBelow;
            KeepIfTCompBelowValue = tref.KeepIfTCompBelowValue;
            IgnorePixels = new IgnoreRefPixels(tref.IgnorePixels);
            MinEmiss = tref.MinEmiss;
            MaxEmiss = tref.MaxEmiss;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public TReference()
        {
            Source = TReferenceSource.Off;
            FitMode = TReferenceFitMode.Auto;
            MeasuringObject = 0;
            FixedValue = 23;
            ConsiderFlag = true;
            KeepIfBelow = false;
            KeepIfBelowValue = 0;
            KeepIfTRefBelow = false;
            KeepIfTRefBelowValue = 0;
            KeepIfTCompBelow = false;
            KeepIfTCompBelowValue = 0;
            IgnorePixels = new IgnoreRefPixels();

            // MinEmiss 0.01 and MaxEmiss 1.1 match their DefaultValue attributes.
            MinEmiss = 0.01;
            MaxEmiss = 1.1;

        }

        #endregion

        #region Public methods without setters

        /// <summary>
        /// True only when a reference source is active and area is the configured measuring object.
        /// With Source Off, the result is false even when area equals MeasuringObject; with a
        /// source set and MeasuringObject 2, only area 2 gives true.
        /// </summary>
        public bool IsRefArea(int area)
        {
            return (Source != TReferenceSource.Off && MeasuringObject == area);
        }


        #endregion
    }

    /// <summary>
    /// Optics description: field of view, identifier, a correction flag and a distortion-correction
    /// mode.
    /// </summary>
    [System.SerializableAttribute()]
    public class OpticsDef
    {
        #region Public properties

        public int FOV;
        
        public OpticsId ID;
        
        public bool Corr;
        
        public RadDistCorrMode Mode;
        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="def"></param>
        public OpticsDef(OpticsDef def)
        {
            FOV = def.FOV;
            Corr = def.Corr;
            Mode = def.Mode;
            ID = def.ID;
        }

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        /// <param name="fov"></param>
        /// <param name="id"></param>
        /// <param name="mode"></param>
        public OpticsDef(int fov, OpticsId id, RadDistCorrMode mode)
        {
            // Takes the mode as given and clears Corr.
            FOV = fov;
            Corr = false;
            Mode = mode;
            ID = id;
        }

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        /// <param name="fov"></param>
        /// <param name="id"></param>
        public OpticsDef(int fov, OpticsId id)
        {
            // Corr is not assigned here, so it keeps the bool default false.
            FOV = fov;
            ID = id;
            // Mode is derived from the arguments. Norm is chosen only when the identifier is FOV
            // and fov is above 30 but not 60 or 62; everything else gives Off. For example, (45,
            // FOV) gives Norm, while (60, FOV), (30, FOV) and a fov of 45 with another identifier
            // all give Off.
            Mode = (fov > 30 && id == OpticsId.FOV && fov != 60 && fov != 62) ?
                RadDistCorrMode.Norm : RadDistCorrMode.Off;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public OpticsDef()
        {
            FOV = 0;
            ID = OpticsId.FOV;
            Corr = false;
            Mode = RadDistCorrMode.Off;
        }

        #endregion
    }

    /// <summary>
    /// A clipping area placed on a larger canvas: the canvas format, the clip format and the clip's
    /// top-left position on the canvas.
    /// </summary>
    [System.SerializableAttribute()]
    public class ClippingFormatLocation
    {
        #region Public properties

        ///<summary>
        /// Full canvas area
        ///</summary>
        public VideoFormat Format;

        ///<summary>
        /// Clipping area
        ///</summary>
        public VideoFormat ClipFormat;

        ///<summary>
        /// Clipping area relative to canvas area
        ///</summary>
        public System.Drawing.Point Pos;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="cfl"></param>
        public ClippingFormatLocation(ClippingFormatLocation cfl)
        {
            // VideoFormat is a reference type (ClippingCtrl assigns null to it), so the copy
            // shares the source's two format objects. Pos is a Point struct and is copied by
            // value.
            Format = cfl.Format;
            ClipFormat = cfl.ClipFormat;
            Pos = cfl.Pos;
        }

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        /// <param name="format"></param>
        /// <param name="clipformat"></param>
        /// <param name="pos"></param>
        public ClippingFormatLocation(VideoFormat format, VideoFormat clipformat, 
            System.Drawing.Point pos)
        {
            Format = format;
            ClipFormat = clipformat;
            Pos = pos;
        }

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        /// <param name="format"></param>
        /// <param name="clipformat"></param>
        public ClippingFormatLocation(VideoFormat format, VideoFormat clipformat)
        {
            Format = format;
            ClipFormat = clipformat;
            // Centres the clip on the canvas by halving the size difference with a right shift.
            // For 640x480 with 640x120 this gives (0, 180). If the clip is larger than the canvas,
            // the difference is negative and the shift rounds toward negative infinity, so a
            // difference of -3 gives -2.
            Pos = new System.Drawing.Point((format.W - clipformat.W) >> 1, (format.H - clipformat.H) >> 1);
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ClippingFormatLocation()
        {
            // These defaults agree with the centring rule: (640-640)>>1 = 0 and (480-120)>>1 =
            // 180.
            Format = new VideoFormat(640, 480, 32);
            ClipFormat = new VideoFormat(640, 120, 125);
            Pos = new System.Drawing.Point(0, 180);
        }

        #endregion
    }

    /// <summary>
    /// Runtime holder that pairs the video format, temperature range and clip position given at
    /// construction, kept in the Old fields, with new IR and output formats supplied later through
    /// SetValues. It carries no Serializable attribute.
    /// </summary>
    public class ClippingCtrl
    {
        public VideoFormat
            VideoformatIR_Clipped;

        public VideoFormat
            VideoformatIR_Full;

        public VideoFormat
            Videoformat;

        public VideoFormat
            OldVideoformat;

        public Range
            TempRange;

        public Range
            OldTempRange;

        public System.Drawing.Point
            OldClippingFormatPosition;

        public RotationMode
            Rotation;

        public ZoomMode
            Zoom;

        public bool
            Valid;

        public bool
            LSenabled;

        public ClippingCtrl(VideoFormat videoformat, Range tempRange, System.Drawing.Point clippingFormatPosition,
            RotationMode rotation, ZoomMode zoom)
        {
            // Only the old values, rotation and zoom come from the caller. The new-side fields
            // stay null and Valid stays false until SetValues is called.
            OldVideoformat = videoformat;
            OldTempRange = tempRange;
            OldClippingFormatPosition = clippingFormatPosition;
            Rotation = rotation;
            Zoom = zoom;

            VideoformatIR_Clipped = null;
            VideoformatIR_Full = null;
            Videoformat = null;
            TempRange = null;
            Valid = false;
            LSenabled = false; // default not enabled
        }

        /// <summary>
        /// Replaces all new-side values at once and recomputes Valid from them, so calling it again
        /// with a null format makes the object invalid again.
        /// </summary>
        public void SetValues(VideoFormat videoformatIR_Full, VideoFormat videoformatIR_Clipped, 
            VideoFormat videoformat, Range temprange, bool LSenabled)
        {
            VideoformatIR_Clipped = videoformatIR_Clipped;
            VideoformatIR_Full = videoformatIR_Full;
            Videoformat = videoformat;
            TempRange = temprange;
            // Valid depends only on the three formats being non-null. A null temprange or a false
            // LSenabled still allows Valid to be true.
            Valid = (VideoformatIR_Clipped != null && VideoformatIR_Full != null && Videoformat != null);
            // The parameter has the same name as the field, so this. is needed to assign the
            // field; without it the parameter would be assigned to itself and the field would keep
            // its old value.
            this.LSenabled = LSenabled;
        }
    }

    /// <summary>
    /// Focus motor settings: which Priority applies and a position in percent, 50 by default.
    /// </summary>
    [Serializable]
    public class FocusmotorCfg
    {
        /// <summary>
        /// Device is the first member and therefore the enum's zero value. It is also the value set
        /// by the parameterless constructor and declared as Prio's default.
        /// </summary>
        public enum Priority
        {
            Device,
            Layout,
        }

        [System.ComponentModel.DefaultValueAttribute(Priority.Device)]
        public Priority Prio;

        ///<summary>
        /// [%]
        ///</summary>
        [System.ComponentModel.DefaultValueAttribute(50.0)]
        public double Pos;

        /// <summary>
        /// Copies both values; a null cfg throws NullReferenceException.
        /// </summary>
        public FocusmotorCfg(FocusmotorCfg cfg)
        {
            Prio = cfg.Prio;
            Pos = cfg.Pos;
        }
        public FocusmotorCfg()
        {
            Prio = Priority.Device;
            Pos = 50.0;
        }
    }
}
