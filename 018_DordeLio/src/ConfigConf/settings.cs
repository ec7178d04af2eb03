/*
 * Defines the XML-serializable configuration sections: general settings, histogram, diagram, chart
 * and recording. Each class has a parameterless constructor that sets defaults and a copy
 * constructor that copies field by field. In the copy constructors, nested section objects are
 * rebuilt through their own copy constructors and arrays are rebuilt element by element.
 * SettingsSection also keeps two small lookup arrays: optics entries keyed by FOV, and clip
 * positions keyed by a pair of video formats. Their getters append a default entry when no key
 * matches, so reading a value can grow the array.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;


namespace DordeLio.ConfigConf
{
  #region Schema of settings

  /// <summary>
  /// Represents the "settings"-element within an Imager config file.
  /// </summary>
  [Serializable]
  public class SettingsSection
  {
    // view
    [DefaultValueAttribute((byte)4)]
    public byte AutoRangeMode;
    /// <summary>
    /// Most DefaultValueAttribute values in SettingsSection repeat what the parameterless
    /// constructor assigns. XmlSerializer does not write a public field whose value equals its
    /// DefaultValue. So if the attribute and the constructor disagree, a value equal to the
    /// attribute is dropped on save and reads back as the constructor's value. Change both places
    /// together.
    /// </summary>
    [DefaultValueAttribute(true)]
    public bool useNonLinearColorTable;
    [DefaultValueAttribute(true)]
    public bool KeepAspectRatio;
    [DefaultValueAttribute(true)]
    public bool WidenNarrowFormats;
    [DefaultValueAttribute(true)]
    public bool ShowTitleBar;
    [DefaultValueAttribute(true)]
    public bool ShowToolBar;
    [DefaultValueAttribute(true)]
    public bool ShowStatusBar;
    [DefaultValueAttribute(true)]
    public bool ShowMenuBar;
    [DefaultValueAttribute(true)]
    public bool ShowTempRangeBar;
    [DefaultValueAttribute(true)]
    public bool ShowZoomBars;
    [DefaultValueAttribute(true)]
    public bool ShowRulers;
    [DefaultValueAttribute(false)]
    public bool AlwaysOnTop;
    [DefaultValueAttribute("")]
    public string ApplicationTitle;
    [DefaultValueAttribute(false)]
    public bool TitleMode;
    [DefaultValueAttribute(true)]
    public bool TitleRevision;
    [DefaultValueAttribute(true)]
    public bool TitleInstName;
    [DefaultValueAttribute(true)]
    public bool PreventScreensaver;
    [DefaultValueAttribute(false)]
    public bool ConnectSerNo;
    [DefaultValueAttribute((ulong)0)]
    public UInt64 ConnectToSerNo;

    // Colortables
    [DefaultValueAttribute("Iron240RGB.dat")]
    public string PaletteFilename;
    /// <summary>
    /// Transparency of palette: alpha blending
    /// </summary>
    [DefaultValueAttribute(1d)]
    public double PaletteAlpha;

    // Mirroring
    [DefaultValueAttribute(false)]
    public bool MirrorHorizontal;
    [DefaultValueAttribute(false)]
    public bool MirrorVertical;

    // Configuration of temperature calculation
    public FlagAutomatic AutoFlag;
    public TChipOperation TChipOp;
    [DefaultValueAttribute(1d)]
    public double Emissivity;
    [DefaultValueAttribute(1d)]
    public double Transmissivity;
    [DefaultValueAttribute(23d)]
    public double FixedTAmb;
    [DefaultValueAttribute(false)]
    public bool UseFixedTAmb;
    /// <summary>
    /// Nested sections without a DefaultValueAttribute, such as PIF, are written as child elements
    /// whenever they are non-null. Both constructors give each one a fresh instance.
    /// </summary>
    public PIFSection PIF;
    [DefaultValueAttribute(-1)]
    public sbyte nOptics;
    public OPTICS CurrentOptics;
    [DefaultValueAttribute(-1)]
    public sbyte nTempRange;
    [DefaultValueAttribute(500)]
    public UInt16 TempRangeMin;
    [DefaultValueAttribute(10000)]
    public UInt16 TempRangeMax;
    /// <summary>
    /// The defaults are -20 to 100 for TempRange and -50 to 100 for TempRangeScale. The copy
    /// constructor builds a new Range for each from the source's Range.
    /// </summary>
    public Range TempRange;
    public Range TempRangeScale;
    public TReference TRef;
    public TDigitalDisplay DigitalDisplay;
    public ExtColorsSection ExtColors;     // external Colors

    // measuring alarms
    public MeasuringAlarms AlarmsTempAtCursor;
    public MeasuringAlarms AlarmsTempChip;
    public MeasuringAlarms AlarmsTempInternal;
    public MeasuringAlarms AlarmsTempRef;
    public MeasuringAlarms AlarmsMergerOffset;
    /// <summary>
    /// The parameterless constructor sizes this array, GraphPropsUncValue and UncValueSlope to two
    /// entries each. The copy constructor keeps whatever lengths the source arrays have.
    /// </summary>
    public MeasuringAlarms[] AlarmsUncValue;

    // line graph properties
    public GraphProperties GraphPropsTempChip;
    public GraphProperties GraphPropsTempInternal;
    public GraphProperties GraphPropsTempRef;
    public GraphProperties GraphPropsFR;
    public GraphProperties[] GraphPropsUncValue;

    // slopes
    public PIFSlope[] UncValueSlope;

    // rearrange
    public Rearrange Rea;

    // alarm configuration
    public AlarmConfig Alarm;

    // EventGrabber-Timing
    public EventGrabber EventGrabber;

    // Image-Subtraction-Settings
    public TImageSubtraction ImageSubtraction;

    // Reducing of displayed frames only
    public FilterGraph.Reducing DisplayReducing;

    // Measuring alarms with the Vision II controller box
    public RelativeTemps RelTemps;

    // angle depending emissivity
    public AngleDepEmiss AngleDependingEmiss;

    // radiometric corrections (distortion correction) per optics
    public OpticsDef[] Optics;


    /// <summary>
    /// Looks up the distortion mode for a FOV by a linear search of Optics. If nothing matches, a
    /// new OpticsDef(fov, id) is appended and its initial mode is returned, so this getter can
    /// change the settings. Optics must not be null, because its Length is read; both constructors
    /// set it.
    /// </summary>
    public RadDistCorrMode Get_RadialDistortionMode (int fov, OpticsId id)
    {
      int i=0;
      OpticsDef [] defs = Optics;
      int j = defs.Length;
      int len = j;
      for (; i < j; i++)
      {
        // Only the FOV is compared; id is used only to build a new entry. The first match wins, so
        // any later entry with the same FOV is never reached.
        if (fov == defs[i].FOV)
          return defs [i].Mode;
      }

      // append new default value
      i = len;
      // Array.Resize allocates a larger array and stores it in Optics, while defs still points to
      // the old array. That is why the new entry is written through Optics. Example: Optics holds
      // only the default FOV 30 entry and fov is 45. No match is found, the array grows to length
      // 2, Optics[1] becomes new OpticsDef(45, id), and that entry's mode is returned.
      Array.Resize <OpticsDef> (ref Optics, i+1);
      Optics [i] = new OpticsDef(fov, id);
      return Optics [i].Mode;
    }
    /// <summary>
    /// Stores val for the first entry whose FOV equals fov. If none exists, a new OpticsDef(fov,
    /// id, val) is appended, so one call either updates one entry or adds exactly one.
    /// </summary>
    public void Set_RadialDistortionMode (int fov, OpticsId id, RadDistCorrMode val)
    {
      int i=0;
      OpticsDef [] defs = Optics;
      int j = defs.Length;
      int len = j;
      for (; i < j; i++)
      {
        if (fov == defs[i].FOV)
        {
          // The match is updated in place and the method returns, so the array keeps its length
          // when the FOV already exists.
          defs [i].Mode = val;
          return;
        }
      }

      // append new default value
      i = len;
      // As in the getter, the appended entry goes into the resized array held by Optics, not into
      // the old defs reference.
      Array.Resize <OpticsDef> (ref Optics, i+1);
      Optics [i] = new OpticsDef(fov, id, val);
    }

    // Videorecorder
    public VideoFormat Videoformat;

    // File Stream Handler / Screenshot-Recorder
    public Point ClipFormatPos;
    /// <summary>
    /// Holds one saved clip position for each pair of video format and clip format. Get_ and
    /// Set_ClippingFormatPosition search it and append to it.
    /// </summary>
    public ClippingFormatLocation [] ClipFormatPositions;
    /// <summary>
    /// ClippingControl is excluded from XML. After deserialization it is null, as the parameterless
    /// constructor leaves it.
    /// </summary>
    [XmlIgnoreAttribute]
    public ClippingCtrl ClippingControl;

    /// <summary>
    /// Returns the position stored for the pair (format, clipformat). If no entry matches, a
    /// ClippingFormatLocation(format, clipformat) is appended and its initial Pos is returned.
    /// ClipFormatPositions must not be null, because its Length is read.
    /// </summary>
    public Point Get_ClippingFormatPosition (VideoFormat format, VideoFormat clipformat)
    {
      int i;
      for (i = 0; i < ClipFormatPositions.Length; i++)
      {
        // Both formats must match under ==; an entry that matches only one of them is skipped.
        if (format == ClipFormatPositions[i].Format && clipformat == ClipFormatPositions[i].ClipFormat)
          return ClipFormatPositions [i].Pos;
      }

      // append new default value
      i = ClipFormatPositions.Length;
      // Example: with the single default entry in place, asking for a pair that does not match it
      // grows the array to length 2 and returns Pos of the new element at index 1.
      Array.Resize <ClippingFormatLocation> (ref ClipFormatPositions, i+1);
      ClipFormatPositions [i] = new ClippingFormatLocation(format, clipformat);
      return ClipFormatPositions [i].Pos;
    }
    /// <summary>
    /// Updates Pos of the first entry matching both formats. If none matches, a
    /// ClippingFormatLocation carrying pos is appended.
    /// </summary>
    public void Set_ClippingFormatPosition (VideoFormat format, VideoFormat clipformat, Point pos)
    {
      int i;
      for (i = 0; i < ClipFormatPositions.Length; i++)
      {
        if (format == ClipFormatPositions[i].Format && clipformat == ClipFormatPositions[i].ClipFormat)
        {
          ClipFormatPositions [i].Pos = pos;
          return;
        }
      }

      // append new value
      i = ClipFormatPositions.Length;
      // An append adds exactly one element, so repeated Set calls with the same new pair add it
      // only once: the second call finds it.
      Array.Resize <ClippingFormatLocation> (ref ClipFormatPositions, i+1);
      ClipFormatPositions [i] = new ClippingFormatLocation(format, clipformat, pos);
    }

    // Video source selection
    [DefaultValueAttribute(true)]
    public bool UseVisible;
    [DefaultValueAttribute(true)]
    public bool AntiFlicker;

    // Fusion settings
    public FusionSettings Fusion;

    // Focusmotor
    public FocusmotorCfg Focusmotor;

    // View window
    public RectangleF VideoZoom;

    // Uncommitted value
    public MeasuringAlarms AlarmsUncommitted;
    public GraphProperties GraphPropsUncommitted;
    public PIFSlope UncommittedSlope;

    // Denoising and Sharpening
    [DefaultValueAttribute(DenoiseMode.Off)]
    public DenoiseMode Denoising;
    [DefaultValueAttribute(SharpMode.Off)]
    public SharpMode Sharpening;

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="settings">Object to clone</param>
    public SettingsSection (SettingsSection settings)
    {
      // view
      AutoRangeMode = settings.AutoRangeMode;
      // The copy constructor assigns value-type and string fields directly and rebuilds nested
      // sections through each type's copy constructor. settings must not be null. Its
      // AlarmsUncValue, GraphPropsUncValue, UncValueSlope, Optics and ClipFormatPositions arrays
      // must also be non-null, because their Length is read.
      useNonLinearColorTable = settings.useNonLinearColorTable;
      KeepAspectRatio = settings.KeepAspectRatio;
      WidenNarrowFormats = settings.WidenNarrowFormats;
      ShowTitleBar = settings.ShowTitleBar;
      ShowToolBar = settings.ShowToolBar;
      ShowStatusBar = settings.ShowStatusBar;
      ShowMenuBar = settings.ShowMenuBar;
      ShowTempRangeBar = settings.ShowTempRangeBar;
      ShowZoomBars = settings.ShowZoomBars;
      ShowRulers = settings.ShowRulers;
      AlwaysOnTop = settings.AlwaysOnTop;
      ApplicationTitle = settings.ApplicationTitle;
      TitleMode = settings.TitleMode;
      TitleRevision = settings.TitleRevision;
      TitleInstName = settings.TitleInstName;
      PreventScreensaver = settings.PreventScreensaver;
      ConnectSerNo = settings.ConnectSerNo;
      ConnectToSerNo = settings.ConnectToSerNo;

      // Colortables
      PaletteFilename = settings.PaletteFilename;
      PaletteAlpha = settings.PaletteAlpha;

      // Mirroring
      MirrorHorizontal = settings.MirrorHorizontal;
      MirrorVertical = settings.MirrorVertical;

      // Configuration of temperature calculation
      AutoFlag = new FlagAutomatic(settings.AutoFlag);
      TChipOp = new TChipOperation(settings.TChipOp);
      Emissivity = settings.Emissivity;
      Transmissivity = settings.Transmissivity;
      FixedTAmb = settings.FixedTAmb;
      UseFixedTAmb = settings.UseFixedTAmb;
      PIF = new PIFSection(settings.PIF);
      nOptics = settings.nOptics;
      // CurrentOptics is assigned directly here, unlike the surrounding sections, which are
      // rebuilt through a copy constructor.
      CurrentOptics = settings.CurrentOptics;
      nTempRange = settings.nTempRange;
      TempRangeMin = settings.TempRangeMin;
      TempRangeMax = settings.TempRangeMax;
      TempRange = new Range(settings.TempRange);
      TempRangeScale = new Range(settings.TempRangeScale);
      DigitalDisplay = new TDigitalDisplay(settings.DigitalDisplay);
      ExtColors = new ExtColorsSection(settings.ExtColors);

      // measuring alarms
      AlarmsTempAtCursor = new MeasuringAlarms(settings.AlarmsTempAtCursor);
      AlarmsTempChip = new MeasuringAlarms(settings.AlarmsTempChip);
      AlarmsTempInternal = new MeasuringAlarms(settings.AlarmsTempInternal);
      AlarmsMergerOffset = new MeasuringAlarms(settings.AlarmsMergerOffset);
      AlarmsTempRef = new MeasuringAlarms(settings.AlarmsTempRef);
      {
        // A new array of the same length is created and each element is rebuilt through the
        // MeasuringAlarms copy constructor, so the copy never shares the array itself.
        MeasuringAlarms [] alarms = settings.AlarmsUncValue;
        int i, len = alarms.Length;
        AlarmsUncValue = new MeasuringAlarms[len];
        for (i=0; i<len; i++)
        {
          AlarmsUncValue[i] = new MeasuringAlarms(alarms [i]);
        }
      }

      // line graph properties
      GraphPropsTempChip = new GraphProperties(settings.GraphPropsTempChip);
      GraphPropsTempInternal = new GraphProperties(settings.GraphPropsTempInternal);
      GraphPropsTempRef = new GraphProperties(settings.GraphPropsTempRef);
      GraphPropsFR = new GraphProperties(settings.GraphPropsFR);
      {
        GraphProperties [] props = settings.GraphPropsUncValue;
        int i, len = props.Length;
        GraphPropsUncValue = new GraphProperties[len];
        for (i=0; i<len; i++)
        {
          GraphPropsUncValue[i] = new GraphProperties(props [i]);
        }
      }

      // slopes
      {
        // Null slots stay null in the copy instead of being passed to the PIFSlope constructor.
        // Example: the default two-slot array of nulls copies to a new two-slot array of nulls.
        PIFSlope[] Slopes = settings.UncValueSlope;
        int i, len = Slopes.Length;
        UncValueSlope = new PIFSlope[len];
        for (i=0; i<len; i++)
        {
          PIFSlope slope = Slopes [i];
          if (slope != null)
            UncValueSlope [i] = new PIFSlope(slope);
        }
      }

      TRef = new TReference(settings.TRef);

      // rearrange
      Rea = new Rearrange (settings.Rea);

      // alarm configuration
      Alarm = new AlarmConfig(settings.Alarm);

      // EventGrabber-Timing
      EventGrabber = new EventGrabber(settings.EventGrabber);

      // Image-Subtraction-Settings
      ImageSubtraction = new TImageSubtraction(settings.ImageSubtraction);

      // Reducing of displayed frames only
      DisplayReducing = new FilterGraph.Reducing(settings.DisplayReducing);

      // Measuring alarms with the Vision II controller box
      RelTemps = new RelativeTemps(settings.RelTemps);

      // angle depending emissivity
      AngleDependingEmiss = new AngleDepEmiss (settings.AngleDependingEmiss);

      // radiometric corrections (distortion correction) per optics
      {
        // Optics gets its own new array here. When Get_ or Set_RadialDistortionMode later appends
        // to one object, the other object's array keeps its length.
        OpticsDef [] defs = settings.Optics;
        int i, len = defs.Length;
        Optics = new OpticsDef [len];
        for (i=0; i<len; i++)
          Optics[i] = new OpticsDef(defs [i]);
      }

      // Videorecorder
      Videoformat = new VideoFormat(settings.Videoformat);

      // File Stream Handler
      ClipFormatPos = settings.ClipFormatPos;
      {
        // ClipFormatPositions likewise gets a separate array, so appends by Get_ or
        // Set_ClippingFormatPosition affect only the object they are called on.
        ClippingFormatLocation [] loc = settings.ClipFormatPositions;
        int i, len = loc.Length;
        ClipFormatPositions = new ClippingFormatLocation [len];
        for (i=0; i<len; i++)
          ClipFormatPositions[i] = new ClippingFormatLocation (loc[i]);
      }
      // ClippingControl is assigned directly and is never written to XML, because of its
      // XmlIgnoreAttribute.
      ClippingControl = settings.ClippingControl;

      // Video source selection
      UseVisible = settings.UseVisible;
      AntiFlicker = settings.AntiFlicker;

      // Fusion settings
      Fusion = new FusionSettings(settings.Fusion);

      // View window
      VideoZoom = settings.VideoZoom;

      // Focusmotor
      Focusmotor = new FocusmotorCfg (settings.Focusmotor);

      // Denoising and Sharpening
      Denoising = settings.Denoising;
      Sharpening = settings.Sharpening;
    }

    /// <summary>
    /// Sets every field to its default and gives every nested section and array a fresh instance.
    /// As a result, the Get_ and Set_ methods and the copy constructor find non-null arrays on a
    /// new object. ClippingControl is the only field left null.
    /// </summary>
    public SettingsSection ()
    {
      // view
      AutoRangeMode = 4;
      useNonLinearColorTable = true;
      KeepAspectRatio = true;
      WidenNarrowFormats = true;
      ShowTitleBar = true;
      ShowToolBar = true;
      ShowStatusBar = true;
      ShowMenuBar = true;
      ShowTempRangeBar = true;
      ShowZoomBars = true;
      ShowRulers = true;
      AlwaysOnTop = false;
      ApplicationTitle = "";
      TitleMode = false;
      TitleRevision = true;
      TitleInstName = true;
      PreventScreensaver = true;
      ConnectSerNo = false;
      ConnectToSerNo = 0;

      // Colortables
      PaletteFilename = "Iron240RGB.dat";
      PaletteAlpha = 1.0d;

      // Mirroring
      MirrorVertical = false;
      MirrorHorizontal = false;

      // Configuration of temperature calculation
      AutoFlag = new FlagAutomatic();
      TChipOp = new TChipOperation();
      Emissivity = 1.0d;
      Transmissivity = 1.0d;
      FixedTAmb = 23.0d;
      UseFixedTAmb = false;
      PIF = new PIFSection();
      nOptics = -1;            // default config: automatic optics selection
      // The default CurrentOptics uses 30 with OpticsId.FOV, the same pair as the single default
      // Optics entry created below.
      CurrentOptics = new OPTICS(30, OpticsId.FOV, null);
      nTempRange = -1;         // default config: automatic temperature range
      TempRangeMin = 500;
      TempRangeMax = 10000;
      TempRange = new Range (-20f, 100f);
      TempRangeScale = new Range (-50f, 100f);
      DigitalDisplay = new TDigitalDisplay();
      ExtColors = new ExtColorsSection();

      // measuring alarms
      AlarmsTempAtCursor = new MeasuringAlarms();
      // AlarmsTempChip, AlarmsTempInternal and AlarmsMergerOffset get explicit constructor
      // arguments. The other alarm sections use the parameterless MeasuringAlarms constructor.
      AlarmsTempChip = new MeasuringAlarms(0.0f, 100.0f, 5.0f, 70.0f, 10.0f, 65.0f, true, false, false, false);
      AlarmsTempInternal = new MeasuringAlarms(0.0f, 60.0f, 5.0f, 45.0f, 10.0f, 40.0f, true, false, false, true);
      AlarmsMergerOffset = new MeasuringAlarms(0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, false, false, true, true);
      AlarmsTempRef = new MeasuringAlarms();
      AlarmsUncValue = new[] {
        new MeasuringAlarms(),
        new MeasuringAlarms()
      };

      // line graph properties
      GraphPropsTempChip = new GraphProperties(false, false, false, 1, Color.DarkRed);
      GraphPropsTempInternal = new GraphProperties(false, false, false, 1, Color.DarkBlue);
      GraphPropsTempRef = new GraphProperties(false, false, false, 1, Color.DarkGreen);
      GraphPropsFR = new GraphProperties(false, false, false, 1, Color.LightGreen);
      GraphPropsUncValue = new[] {
         new GraphProperties(false, false, false, 1, Color.Chocolate),
         new GraphProperties(false, false, false, 1, Color.Chocolate),
      };

      // slopes
      UncValueSlope = new PIFSlope[2];
      // Both slope slots start null. The copy constructor keeps null slots null.
      UncValueSlope[0] = UncValueSlope[1] = null;

      TRef = new TReference();

      // rearrange
      Rea = new Rearrange ();

      // alarm configuration
      Alarm = new AlarmConfig();

      // EventGrabber-Timing
      EventGrabber = new EventGrabber();

      // Image-Subtraction-Settings
      ImageSubtraction = new TImageSubtraction();

      // Reducing of displayed frames only
      DisplayReducing = new FilterGraph.Reducing(FilterGraph.ReduceMode.AvgExt, 20d, 0, 50d);

      // Measuring alarms with the Vision II controller box
      RelTemps = new RelativeTemps ();

      // angle depending emissivity
      AngleDependingEmiss = new AngleDepEmiss ();

      // radiometric corrections (distortion correction) per optics
      Optics = new OpticsDef[] {
        new OpticsDef(30, OpticsId.FOV)
      };

      // Videorecorder
      Videoformat = new VideoFormat();

      // File Stream Handler
      ClipFormatPos = new Point(-1, -1);
      // One default ClippingFormatLocation is created, next to the single default Optics entry
      // above. Lookups whose keys match these entries return them instead of appending.
      ClipFormatPositions = new ClippingFormatLocation[] {
        new ClippingFormatLocation()
      };
      // ClippingControl has no XML form, so null is also its value after loading from a file.
      ClippingControl = null;

      // Video source selection
      UseVisible = true;
      AntiFlicker = true;

      // Fusion settings
      Fusion = new FusionSettings();

      // View window
      VideoZoom = new RectangleF(0, 0, 1, 1);

      // Focusmotor
      Focusmotor = new FocusmotorCfg ();

      // Denoising and Sharpening
      Denoising = DenoiseMode.Off;
      Sharpening = SharpMode.Off;
    }
  }
  #endregion

  #region Histogram Configuration
  /// <summary>
  /// Holds histogram scaling, data and display options. The parameterless constructor assigns the
  /// same values its DefaultValue attributes name, and the copy constructor copies each field.
  /// </summary>
  [Serializable]
  public class HistogramSection
  {
    // Scaling
    [DefaultValueAttribute(false)]
    public bool RangeModeX;
    /// <summary>
    /// RangeModeX and RangeModeY are independent flags, one for each axis. Their ranges are
    /// MinRangeX/MaxRangeX and MinRangeY/MaxRangeY, each defaulting to 0 to 100.
    /// </summary>
    [DefaultValueAttribute(false)]
    public bool RangeModeY;             // automatic and fixed mode
    [DefaultValueAttribute(0.0f)]
    public float MinRangeY;
    [DefaultValueAttribute(100.0f)]
    public float MaxRangeY;             // X- and Y-Range
    [DefaultValueAttribute(0.0f)]
    public float MinRangeX;
    [DefaultValueAttribute(100.0f)]
    public float MaxRangeX;

    // Data
    [DefaultValueAttribute(0.5f)]
    public float StepSize;
    [DefaultValueAttribute(false)]
    public bool UseMObj;
    [DefaultValueAttribute((short)0)]
    public short MObj;

    // Display
    [DefaultValueAttribute(true)]
    public bool DisplayCurrentTemp;
    [DefaultValueAttribute(true)]
    public bool DisplayMeanSigma;
    [DefaultValueAttribute(true)]
    public bool DisplaySource;
    [DefaultValueAttribute(true)]
    public bool DisplayValues;
    [DefaultValueAttribute(true)]
    public bool UsePaletteColors;

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="histogram">Object to clone</param>
    public HistogramSection(HistogramSection histogram)
    {
      // All fields are bool, float or short, so this copy shares no object with histogram.
      RangeModeX = histogram.RangeModeX;
      RangeModeY = histogram.RangeModeY;
      MinRangeX = histogram.MinRangeX;
      MaxRangeX = histogram.MaxRangeX;
      MinRangeY = histogram.MinRangeY;
      MaxRangeY = histogram.MaxRangeY;
      DisplayCurrentTemp = histogram.DisplayCurrentTemp;
      DisplayMeanSigma = histogram.DisplayMeanSigma;
      DisplaySource = histogram.DisplaySource;
      DisplayValues = histogram.DisplayValues;
      UsePaletteColors = histogram.UsePaletteColors;
      StepSize = histogram.StepSize;
      UseMObj = histogram.UseMObj;
      MObj = histogram.MObj;
    }

    public HistogramSection ()
    {
      RangeModeX = false;
      RangeModeY = false;
      MinRangeX = 0.0f;
      MaxRangeX = 100.0f;
      MinRangeY = 0.0f;
      MaxRangeY = 100.0f;
      DisplayCurrentTemp = true;
      DisplayMeanSigma = true;
      DisplaySource = true;
      DisplayValues = true;
      UsePaletteColors = true;
      StepSize = 0.5f;
      UseMObj = false;
      MObj = 0;
    }
  }
  #endregion

  #region Diagram Configuration
  /// <summary>
  /// Holds diagram scaling, memory, resolution and playback options. The defaults in the
  /// parameterless constructor match the DefaultValue attributes field by field.
  /// </summary>
  [Serializable]
  public class DiagramSection
  {
    [DefaultValueAttribute(Diagram.ScaleMode.SetZero)]
    public Diagram.ScaleMode YScaleMode;

    [DefaultValueAttribute(Diagram.MemoryMode.Dynamic)]
    public Diagram.MemoryMode MemMode;
    [DefaultValueAttribute(Diagram.ResolutionMode.Automatic)]
    public Diagram.ResolutionMode ResMode;

    [DefaultValueAttribute(Diagram.PlayingMode.realTime)]
    public Diagram.PlayingMode PlayMode;

    /// <summary>
    /// MaxDataCount and InitDataCount both default to 1,000,000. The attribute type int matches the
    /// field type, so the default comparison used by XmlSerializer applies directly.
    /// </summary>
    [DefaultValueAttribute(1000000)]
    public int MaxDataCount;
    [DefaultValueAttribute(1000000)]
    public int InitDataCount;

    [DefaultValueAttribute(0.0d)]
    public double YMin;
    [DefaultValueAttribute(100.0d)]
    public double YMax;

    [DefaultValueAttribute(5.0d)]
    public double InitTime;
    [DefaultValueAttribute(true)]
    public bool InitTimeEqualVideoLen;

    [DefaultValueAttribute(0.1d)]
    public double UserDefResolution;

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="diagram">Object to clone</param>
    public DiagramSection(DiagramSection diagram)
    {
      // Every field is an enum, int, double or bool, so the copy holds no reference into diagram.
      YScaleMode = diagram.YScaleMode;
      MemMode = diagram.MemMode;
      ResMode = diagram.ResMode;
      PlayMode = diagram.PlayMode;
      MaxDataCount = diagram.MaxDataCount;
      InitDataCount = diagram.InitDataCount;
      YMin = diagram.YMin;
      YMax = diagram.YMax;
      InitTime = diagram.InitTime;
      InitTimeEqualVideoLen = diagram.InitTimeEqualVideoLen;
      UserDefResolution = diagram.UserDefResolution;
    }

    public DiagramSection()
    {
      YScaleMode = Diagram.ScaleMode.SetZero;
      MemMode = Diagram.MemoryMode.Dynamic;
      ResMode = Diagram.ResolutionMode.Automatic;
      PlayMode = Diagram.PlayingMode.realTime;
      MaxDataCount = 1000000;
      InitDataCount = 1000000;
      YMin = 0.0d;
      YMax = 100.0d;
      InitTime = 5.0d;
      InitTimeEqualVideoLen = true;
      UserDefResolution = 0.1d;
    }
  }
  #endregion

  #region Chart Configuration
  /// <summary>
  /// Holds three doubles, with defaults of 1, -0.35 and 3.25. The copy constructor copies all
  /// three.
  /// </summary>
  [Serializable]
  public class ChartSection
  {
    [DefaultValueAttribute(1d)]
    public double AlphaX;
    [DefaultValueAttribute(-0.35)]
    public double AlphaY;
    [DefaultValueAttribute(3.25)]
    public double DistZ;

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="chart">Object to clone</param>
    public ChartSection(ChartSection chart)
    {
      // Plain value copies; the copy shares nothing with chart.
      AlphaX = chart.AlphaX;
      AlphaY = chart.AlphaY;
      DistZ = chart.DistZ;
    }

    public ChartSection()
    {
      AlphaX = 1;
      AlphaY = -0.35;
      DistZ = 3.25;
    }
  }
  #endregion

  #region Recording Configuration
  /// <summary>
  /// Holds recording, snapshot, history, timer-event and raw-file replay options. The copy
  /// constructor rebuilds RecordingReducing and each TimerEvent and copies the other fields
  /// directly.
  /// </summary>
  [Serializable]
  public class RecordingSection
  {
    [DefaultValueAttribute(false)]
    public bool UseTimeLimit;
    public FilterGraph.Reducing RecordingReducing;
    [DefaultValueAttribute((UInt32) 10)]
    public UInt32 TimeLimit;
    [DefaultValueAttribute(true)]
    public bool Radiometric;
    [DefaultValueAttribute(true)]
    public bool SaveAfterStop;
    [DefaultValueAttribute(true)]
    public bool PlayAfterStop;

    [DefaultValueAttribute(SnapshotResolutionMode.Genuine)]
    public SnapshotResolutionMode StillImgResMode;
    [DefaultValueAttribute(true)]
    public bool StillImgGenuineRes;
    [DefaultValueAttribute(true)]
    public bool StillImgDrawOvl;
    [DefaultValueAttribute(false)]
    public bool StillImgSecondView;

    [DefaultValueAttribute(false)]
    public bool UseTemplateForManTrigRecs;
    [DefaultValueAttribute(false)]
    public bool UseTemplateForManTrigSnaps;

    [DefaultValueAttribute("Record")]
    public string TemplatePrefix;
    [DefaultValueAttribute("")]
    public string TemplatePath;

    [DefaultValueAttribute("")]
    public string TempFilename;

    // History of Snapshots for trigger-dependend recordings
    [DefaultValueAttribute(5)]
    public int HistoryCount;
    [DefaultValueAttribute(false)]
    public bool HistoryIgnoreLastSnapshot;
    [DefaultValueAttribute(true)]
    public bool HistoryShowVisible;
    [DefaultValueAttribute(false)]
    public bool HistoryReverseOrder;
    [DefaultValueAttribute(ViewerInstanceLayoutMode.LastUsed)]
    public ViewerInstanceLayoutMode HistoryViewerInstanceLayoutMode;

    // Snapshots
    [DefaultValueAttribute(TSnapshotFiletype.Tiff)]
    public TSnapshotFiletype SnapshotFileType;
    [DefaultValueAttribute(TSnapshotSubfolderSelectionMode.none)]
    public TSnapshotSubfolderSelectionMode currentTSnapshotSubfolderSelectionMode;

    [DefaultValueAttribute(true)]
    public bool TrigSnapshotsToMRUList;

    // Recordings
    [DefaultValueAttribute(true)]
    public bool TrigRecSaveFile;

    [DefaultValueAttribute(RecordingMode.Video)]
    public RecordingMode RecMode;
    [DefaultValueAttribute(10)]
    public int SnapshotRecInterval;
    [DefaultValueAttribute(100)]
    public int SnapshotRecCount;

    // Disable Triggers for file imformation message and remaining time
    [DefaultValueAttribute(false)]
    public bool DisableNotifier;

    // Timer Events
    public TimerEvent [] TimerEvents;

    // Rawfile-FlagNum Saving in recording and replay strech
    [DefaultValueAttribute(true)]
    public bool RawfileFlagRecord;
    [DefaultValueAttribute(true)]
    public bool RawfileFlagReplay;

    [DefaultValueAttribute(-1)]
    public int RawFileReplayStart;
    [DefaultValueAttribute(-1)]
    public int RawFileReplayEnd;

    [DefaultValueAttribute(false)]
    public int PretriggerTime;	
    [DefaultValueAttribute(false)]
    public int AvailablePretriggerTime;

    [DefaultValueAttribute(true)]
    public bool UseFastCaptureII;

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="recording">Object to clone</param>
    public RecordingSection(RecordingSection recording)
    {
      UseTimeLimit = recording.UseTimeLimit;
      // RecordingReducing gets a new FilterGraph.Reducing built from the source, so the two
      // objects do not share that instance.
      RecordingReducing = new FilterGraph.Reducing(recording.RecordingReducing);
      TimeLimit = recording.TimeLimit;
      Radiometric = recording.Radiometric;
      SaveAfterStop = recording.SaveAfterStop;
      PlayAfterStop = recording.PlayAfterStop;

      StillImgResMode = recording.StillImgResMode;
      StillImgGenuineRes = recording.StillImgGenuineRes;
      StillImgDrawOvl = recording.StillImgDrawOvl;
      StillImgSecondView = recording.StillImgSecondView;

      UseTemplateForManTrigRecs = recording.UseTemplateForManTrigRecs;
      UseTemplateForManTrigSnaps = recording.UseTemplateForManTrigSnaps;

      TempFilename = recording.TempFilename;
      TemplatePrefix = recording.TemplatePrefix;
      TemplatePath = recording.TemplatePath;

      HistoryCount = recording.HistoryCount;
      HistoryIgnoreLastSnapshot = recording.HistoryIgnoreLastSnapshot;
      HistoryShowVisible = recording.HistoryShowVisible;
      HistoryReverseOrder = recording.HistoryReverseOrder;
      HistoryViewerInstanceLayoutMode = recording.HistoryViewerInstanceLayoutMode;

      SnapshotFileType = recording.SnapshotFileType;
      currentTSnapshotSubfolderSelectionMode = recording.currentTSnapshotSubfolderSelectionMode;
      TrigSnapshotsToMRUList = recording.TrigSnapshotsToMRUList;
      TrigRecSaveFile = recording.TrigRecSaveFile;

      RecMode = recording.RecMode;
      SnapshotRecInterval = recording.SnapshotRecInterval;
      SnapshotRecCount = recording.SnapshotRecCount;
      DisableNotifier = recording.DisableNotifier;

      {
        TimerEvent [] events = recording.TimerEvents;
        // A null or empty TimerEvents in the source leaves TimerEvents null in the copy. Example:
        // a source holding an empty array yields a copy whose TimerEvents is null, not an empty
        // array.
        int len = events == null ? 0 : events.Length;
        if (len > 0)
        {
          int i;
          TimerEvents = new TimerEvent[len];
          for (i=0; i<len; i++)
          {
            // Each event is rebuilt through the TimerEvent copy constructor into a new array of
            // the same length.
            TimerEvents [i] = new TimerEvent (events [i]);
          }
        }
      }

      RawfileFlagRecord = recording.RawfileFlagRecord;
      RawfileFlagReplay = recording.RawfileFlagReplay;
      RawFileReplayStart = recording.RawFileReplayStart;
      RawFileReplayEnd = recording.RawFileReplayEnd;

      PretriggerTime = recording.PretriggerTime;	
      AvailablePretriggerTime = recording.AvailablePretriggerTime;
      UseFastCaptureII = recording.UseFastCaptureII;
    }

    public RecordingSection()
    {
      UseTimeLimit = false;
      RecordingReducing = new FilterGraph.Reducing (FilterGraph.ReduceMode.Off, 10d, 100, 100);
      TimeLimit = 10;
      Radiometric = true;
      SaveAfterStop = true;
      PlayAfterStop = true;

      StillImgResMode = SnapshotResolutionMode.Genuine;
      StillImgGenuineRes = true;
      StillImgDrawOvl = true;
      StillImgSecondView = false;

      UseTemplateForManTrigRecs = false;
      UseTemplateForManTrigSnaps = false;

      // The default template folder is built from the current user's personal documents folder, so
      // it differs between users and machines.
      string dir_personal = Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
      TempFilename = "";
      TemplatePrefix = "Record";

      // The DefaultValueAttribute for TemplatePath is an empty string, while this constructor sets
      // a real path. XmlSerializer therefore writes the path to the file whenever it is not empty.
      TemplatePath = System.IO.Path.Combine (dir_personal, "Imager Data");

      HistoryCount = 5;
      HistoryIgnoreLastSnapshot = false;
      HistoryShowVisible = true;
      HistoryReverseOrder = false;
      HistoryViewerInstanceLayoutMode = ViewerInstanceLayoutMode.LastUsed;

      // currentTSnapshotSubfolderSelectionMode is not assigned in this constructor, so it keeps
      // the zero value of its enum type.
      SnapshotFileType = TSnapshotFiletype.Tiff;
      TrigSnapshotsToMRUList = true;
      TrigRecSaveFile = true;

      RecMode = RecordingMode.Video;
      SnapshotRecInterval = 10;
      SnapshotRecCount = 100;
      DisableNotifier = false;

      // TimerEvents starts null, and the copy constructor keeps null when the source has no
      // events.
      TimerEvents = null;

      RawfileFlagRecord = true;
      RawfileFlagReplay = true;
      RawFileReplayStart = -1;
      RawFileReplayEnd = -1;

      // PretriggerTime and AvailablePretriggerTime both start at 0 and are copied as plain ints.
      PretriggerTime = 0;	
      AvailablePretriggerTime = 0;
      UseFastCaptureII = true;
    }
  }
  #endregion



}
