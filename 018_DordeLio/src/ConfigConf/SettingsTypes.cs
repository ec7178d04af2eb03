
/*
 * Defines serializable settings types for calculated objects, the display drawn over video, the
 * main layout section and PIF input and output channels. Most classes pair a default constructor
 * that sets starting values with a copy constructor that copies a source instance, building new
 * arrays and running nested setting objects through their own copy constructors. [DefaultValue]
 * attributes mark values the XML serializer may omit, and the fields marked [XmlIgnore] hold
 * runtime state that a copy starts as false. Temperature profile points are kept both in pixels
 * and in relative form, and TDisplayOverVideo recomputes one form from the other for a given size.
 * MeasuringObjects maps one combined index onto its measuring and calculated arrays.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using System.Collections.Generic;
using System.Windows.Forms;

namespace DordeLio.ConfigConf
{
  /// <summary>
  /// Holds the settings of one calculated object: its Operation, the Operands, Params and Options
  /// arrays, alarm and graph settings, and display flags. [DefaultValue] only lets the XML
  /// serializer omit a field equal to that value and does not set it. The constructors set the
  /// values, so an attribute and its constructor assignment must be changed together.
  /// </summary>
  [Serializable]
  public class CalculatedObject
  {
    [DefaultValue(CalcOperation.PPAvg)]
    public CalcOperation Operation;
    public short[] Operands;
    public float[] Params;
    public bool[] Options;
    [DefaultValue("")]
    public string Name;
    public MeasuringAlarms Alarms;
    public GraphProperties GraphProps;
    [DefaultValue(CalcMode2.Invalid)]
    public CalcMode2 Mode2;
    [DefaultValue(true)]
    public bool ShowInDigiDispGroup;
    [DefaultValue(false)]
    public bool SecondaryObject;
    [DefaultValue(false)]
    public bool PifDigital;

    /// <summary>
    /// The default constructor also sets "m²", matching this DefaultValue, so a default unit is
    /// omitted when serialized.
    /// </summary>
    [DefaultValue("m²")]
    public string AreaUnit;

    // not serialized
    [System.Xml.Serialization.XmlIgnore]
    public bool MarkToDelete;
    /// <summary>
    /// These three autonomy fields carry no [XmlIgnore], so unlike MarkToDelete they are written by
    /// the serializer. The default constructor sets AutonomousAreaIndex to -1.
    /// </summary>
    public bool Autonomous;
    public bool AutonomousDependant;
    public short AutonomousAreaIndex;

    public bool IsAutonomous 
    { 
      get { return ( Autonomous || AutonomousDependant); }
    }


    /// <summary>
    /// Builds a copy with new arrays: each non-null Operands, Params and Options array is copied
    /// element by element, so editing the copy's arrays leaves the source's untouched, and a null
    /// array stays null. Alarms and GraphProps are built through their own copy constructors.
    /// MarkToDelete is not taken from the source but reset to false.
    /// </summary>
    public CalculatedObject(CalculatedObject c)
    {
      int i;

      bool[] optionList;
      short[] operandList;
      float[] parameterList;


      Operation = c.Operation;
      Name = c.Name;
      operandList = c.Operands;
      if (operandList != null) // deep clone of list
      {
        short[] oplist = new short[operandList.Length];
        Operands = oplist;
        for (i = 0; i < operandList.Length; i++) 
        {
          oplist[i] = operandList[i];
        }
      }
      else
      {
        Operands = null;
      }
      parameterList = c.Params;
      if (parameterList != null)  // deep clone of list
      {
        float[] parlist = new float[parameterList.Length];
        Params = parlist;
        for (i = 0; i < parameterList.Length; i++)
        {
          parlist[i] = parameterList[i];
        }
      }
      else
      {
        Params = null;
      }
      optionList = c.Options;
      if (optionList != null)  // deep clone of list
      {
        bool[] oplist = new bool[optionList.Length];
        Options = oplist;
        for (i = 0; i < optionList.Length; i++)
        {
          oplist[i] = optionList[i];
        }
      }
      else
      {
        Options = null;
      }
      Alarms = new MeasuringAlarms(c.Alarms);
      GraphProps = new GraphProperties(c.GraphProps);
      Mode2 = c.Mode2;
      ShowInDigiDispGroup = c.ShowInDigiDispGroup;

      // not serialized
      MarkToDelete = false;
      Autonomous = c.Autonomous;
      AutonomousDependant = c.AutonomousDependant;
      AutonomousAreaIndex = c.AutonomousAreaIndex;

      SecondaryObject = c.SecondaryObject;
      PifDigital = c.PifDigital;
      AreaUnit = c.AreaUnit;
    }


    /// <summary>
    /// Starts with PPAvg on a single operand whose value is 0. Params, Options and Name are left
    /// null, and AutonomousAreaIndex is -1.
    /// </summary>
    public CalculatedObject()
    {
      Operation = CalcOperation.PPAvg;

      short[] newOp = new short[1];
      Operands = newOp;
      newOp[0] = 0;

      Alarms = new MeasuringAlarms();
      GraphProps = new GraphProperties();
      Mode2 = CalcMode2.Invalid;
      ShowInDigiDispGroup = true;

      // not serialized
      MarkToDelete = false;

      Autonomous = false;
      AutonomousDependant = false;
      AutonomousAreaIndex = -1;

      SecondaryObject = false;
      PifDigital = false;
      AreaUnit = "m²";
    }

    /// <summary>
    /// True only for Diff and AbsDiff; every other operation, including the default PPAvg, gives
    /// false.
    /// </summary>
    public bool IsDelta 
    { 
      get
      {
        switch (Operation)
        {
          case CalcOperation.Diff:
          case CalcOperation.AbsDiff:
            return true;
          default:
            return false;
        }
      }
    }

  }


  /// <summary>
  /// Addresses measuring and calculated objects through one combined index. Indices 0 to
  /// Meas.Length-1 select Meas entries, index Meas.Length maps to no object, and calculated objects
  /// start at Meas.Length+1.
  /// </summary>
  public class MeasuringObjects
  {
    public MeasuringObject[] Meas;
    public CalculatedObject[] Calc;

    /// <summary>
    /// Takes an int, so it is an overload beside object.GetType() rather than a replacement.
    /// Example with 3 Meas and 2 Calc entries: 0 to 2 give MeasuringObject. 3 maps to calc index -1
    /// and gives Invalid. 4 and 5 map to 0 and 1 and give CalculatedObject. 6 and any negative
    /// index give Invalid.
    /// </summary>
    public MeasureType GetType(int index)
    {
      if (index >= 0 && index < Meas.Length)
      {
        return MeasureType.MeasuringObject;
      }
      else
      {
        // Same shift as IndexToCalcIndex, written as -1 - Meas.Length + index; for index 4 with 3
        // Meas entries this gives 0.
        index = -1 - Meas.Length + index;
        if (index >= 0 && index < Calc.Length)
        {
          return MeasureType.CalculatedObject;
        }
      }
      return MeasureType.Invalid;
    }

    /// <summary>
    /// IndexToCalcIndex and CalcIndexToIndex are inverses: with 3 Meas entries, combined index 4 is
    /// calc index 0 and back. Neither checks the range, so GetType is the way to tell whether an
    /// index is valid.
    /// </summary>
    public int IndexToCalcIndex(int index) { return index - Meas.Length - 1; }
    public int CalcIndexToIndex(int index) { return index + Meas.Length + 1; }
  }

  /// <summary>
  /// A profile defined by two end points, kept both in pixels (P1, P2) and in relative form (P1F,
  /// P2F), plus flags for the image and the horizontal and vertical diagrams.
  /// </summary>
  [Serializable]
  public class TTempProfile
  {
    [DefaultValue(false)]
    public bool ShowInImage;
    [DefaultValue(false)]
    public bool ShowInDiagramH;
    [DefaultValue(false)]
    public bool ShowInDiagramV;
    public Point P1;
    public Point P2;
    public PointF P1F;
    public PointF P2F;

    /// <summary>
    /// Field-by-field copy. All fields are bools or Point/PointF structs, whose assignment copies
    /// the value, so the result shares nothing with the source.
    /// </summary>
    public TTempProfile(TTempProfile profile)
    {
      ShowInImage = profile.ShowInImage;
      ShowInDiagramH = profile.ShowInDiagramH;
      ShowInDiagramV = profile.ShowInDiagramV;
      P1 = profile.P1;
      P2 = profile.P2;
      P1F = profile.P1F;
      P2F = profile.P2F;
    }
    

    /// <summary>
    /// Derives the relative points by dividing the X pixel coordinates by 160 and the Y coordinates
    /// by 120, in double and then cast to float. For example, P1 (5, 60) gives P1F (0.03125, 0.5)
    /// and P2 (155, 60) gives P2F (0.96875, 0.5).
    /// </summary>
    public TTempProfile(bool showInImage, bool showInDiagramH, bool showInDiagramV, 
                          Point p1, Point p2)
    {
      ShowInImage = showInImage;
      ShowInDiagramH = showInDiagramH;
      ShowInDiagramV = showInDiagramV;
      P1 = p1;
      P2 = p2;
      P1F.X = (float)(P1.X / 160.0);
      P1F.Y = (float)(P1.Y / 120.0);
      P2F.X = (float)(P2.X / 160.0);
      P2F.Y = (float)(P2.Y / 120.0);
    }

    /// <summary>
    /// Sets pixel points (20,20)-(100,100) and relative points (0.2,0.2)-(0.8,0.8) as separate
    /// literals, not derived from each other. PixelToRelative or RelativeToPixel on the owning
    /// TDisplayOverVideo recomputes one pair from the other.
    /// </summary>
    public TTempProfile()
    {
      ShowInImage = false;
      ShowInDiagramH = false;
      ShowInDiagramV = false;
      Point localPoint1 = new Point(20, 20);
      P1 = localPoint1;
      Point localPoint2 = new Point(100, 100);
      P2 = localPoint2;
      PointF localPointF = new PointF((float)0.2, (float)0.2);
      P1F = localPointF;
      PointF localPointF2 = new PointF((float)0.8, (float)0.8);
      P2F = localPointF2;
    }

  }

  /// <summary>
  /// Flags and values for what is drawn over the video image, the list of temperature profiles and
  /// a color table of ARGB ints, with eight entries by default. The copy constructor duplicates the
  /// TempProfile and Colors arrays. PixelToRelative and RelativeToPixel keep the two coordinate
  /// forms of each profile in step for a given display size.
  /// </summary>
  [Serializable]
  public class TDisplayOverVideo
  {
    [DefaultValue(true)]
    public bool ShowTempAtCursor;
    [DefaultValue(true)]
    public bool ShowTempProfileGrippers;
    [DefaultValue(true)]
    public bool ShowTempProfileGripperLabels;
    [DefaultValue(true)]
    public bool ShowMeasureArea;
    [DefaultValue(true)]
    public bool ShowTempAtMeasureArea;
    [DefaultValue(true)]
    public bool ShowModeOfMeasureArea;
    [DefaultValue(true)]
    public bool ShowMeasureAreaGrippers;
    [DefaultValue(true)]
    public bool ShowMeasureAreaGripperLabels;
    [DefaultValue(true)]
    public bool StaggerMeasureAreas;
    [DefaultValue(true)]
    public bool ShowIRrect;
    [DefaultValue(ShowNameMode.TopCenter)]
    public ShowNameMode ShowMeasureAreaName;
    [DefaultValue(true)]
    public bool AdjustNameAtBorder;

    [DefaultValue(false)]
    public bool ShowDateTime;
    [DefaultValue(false)]
    public bool ShowGPSData;
    [DefaultValue(false)]
    public bool ShowCorporateLogo;

    [DefaultValue(true)]
    public bool ShowSpotExcludeAreas;
    [DefaultValue(true)]
    public bool ShowLinescannerSelfTriggerRect;
    [DefaultValue(true)]
    public bool ShowLinescannerSourceLinesRect;
    [DefaultValue(true)]
    public bool ShowLinescannerSlit;
    [DefaultValue(true)]
    public bool HighlightSuperArea;
    [DefaultValue(true)]
    public bool UseContrastColor;
    [DefaultValue(true)]
    public bool UseAltColorsForSpots;

    // TempProfile
    [DefaultValue(false)]
    public bool TempProfileRangeMode1;
    [DefaultValue(Diagram.ScaleMode.Auto)]
    public Diagram.ScaleMode TempProfileScaleMode;
    [DefaultValue(0d)]
    public float TempProfileMinRange;
    [DefaultValue(100d)]
    public float TempProfileMaxRange;
    [DefaultValue(true)]
    public bool TempProfileAssign;
    // TempProfile
    public TTempProfile[] TempProfile;
    [DefaultValue(false)]
    public bool TempProfileShowAlarms;
    [DefaultValue(false)]
    public bool TempProfileShowWarning;
    [DefaultValue(false)]
    public bool TempProfileUseAlarmColors;

    [DefaultValue(0)]
    public int IncludeExcludeAreaVisualizerMode;

    /// <summary>
    /// ARGB values as produced by Color.ToArgb(); Color.FromArgb turns an entry back into a Color.
    /// </summary>
    public int[] Colors;
    [DefaultValue(TRefBarAlign.Off)]
    public TRefBarAlign RefBarAlign;

    /// <summary>
    /// Copies every field of dov. dov.TempProfile and dov.Colors must be non-null, since their
    /// Length is read directly to size the new arrays.
    /// </summary>
    public TDisplayOverVideo(TDisplayOverVideo dov)
    {
      IncludeExcludeAreaVisualizerMode = dov.IncludeExcludeAreaVisualizerMode;
      ShowTempAtCursor = dov.ShowTempAtCursor;
      ShowMeasureArea = dov.ShowMeasureArea;
      ShowTempAtMeasureArea = dov.ShowTempAtMeasureArea;
      ShowModeOfMeasureArea = dov.ShowModeOfMeasureArea;
      ShowIRrect = dov.ShowIRrect;
      ShowTempProfileGrippers = dov.ShowTempProfileGrippers;

      bool sg = dov.ShowMeasureAreaGrippers;
      ShowMeasureAreaGrippers = sg;
      ShowTempProfileGripperLabels = dov.ShowTempProfileGripperLabels;
      // Gripper labels take the source's ShowMeasureAreaGripperLabels.
      ShowMeasureAreaGripperLabels = dov.ShowMeasureAreaGripperLabels;
      StaggerMeasureAreas = dov.StaggerMeasureAreas;
      ShowMeasureAreaName = dov.ShowMeasureAreaName;
      AdjustNameAtBorder = dov.AdjustNameAtBorder;

      // Overlay
      ShowDateTime = dov.ShowDateTime;
      ShowGPSData = dov.ShowGPSData;
      ShowCorporateLogo = dov.ShowCorporateLogo;

      ShowSpotExcludeAreas = dov.ShowSpotExcludeAreas;
      ShowLinescannerSelfTriggerRect = dov.ShowLinescannerSelfTriggerRect;
      ShowLinescannerSourceLinesRect = dov.ShowLinescannerSourceLinesRect;
      ShowLinescannerSlit = dov.ShowLinescannerSlit;
      HighlightSuperArea = dov.HighlightSuperArea;
      UseContrastColor = dov.UseContrastColor;
      UseAltColorsForSpots = dov.UseAltColorsForSpots;
      // TempProfile
      TempProfileRangeMode1 = dov.TempProfileRangeMode1;
      TempProfileScaleMode = dov.TempProfileScaleMode;
      TempProfileMinRange = dov.TempProfileMinRange;
      TempProfileMaxRange = dov.TempProfileMaxRange;
      TempProfileAssign = dov.TempProfileAssign;
      // Copy the entire list.
      {
        // Each profile goes through the TTempProfile copy constructor, so moving a profile in the
        // copy does not move it in the source.
        TTempProfile[] profileList = dov.TempProfile;

        TempProfile = new TTempProfile[profileList.Length];
        for (int pc = 0; pc < profileList.Length; pc++)
          TempProfile[pc] = new TTempProfile(profileList[pc]);
      }

      TempProfileShowAlarms = dov.TempProfileShowAlarms;
      TempProfileShowWarning = dov.TempProfileShowWarning;
      TempProfileUseAlarmColors = dov.TempProfileUseAlarmColors;

      RefBarAlign = dov.RefBarAlign;

      {
        // Element-by-element copy into a new array of the same length, so color edits in the copy
        // stay local.
        int[] colorList = dov.Colors;
        Colors = new int[colorList.Length];
        for (int ci = 0; ci < colorList.Length; ci++)
          Colors[ci] = colorList[ci];
      }
    }

    /// <summary>
    /// Each value set here matches its [DefaultValue] attribute: drawing helpers are on, the
    /// date/time, GPS and logo overlays are off, and the profile range is 0 to 100.
    /// </summary>
    public TDisplayOverVideo()
    {
      IncludeExcludeAreaVisualizerMode = 0;
      ShowTempAtCursor = true;
      ShowMeasureArea = true;
      ShowTempAtMeasureArea = true;
      ShowModeOfMeasureArea = true;
      ShowIRrect = true;
      ShowTempProfileGrippers = true;

      ShowMeasureAreaGrippers = true;
      ShowTempProfileGripperLabels = true;
      ShowMeasureAreaGripperLabels = true;
      StaggerMeasureAreas = true;
      ShowMeasureAreaName = ShowNameMode.TopCenter;
      AdjustNameAtBorder = true;

      // Overlay
      ShowDateTime = false;
      ShowGPSData = false;
      ShowCorporateLogo = false;

      ShowSpotExcludeAreas = true;
      ShowLinescannerSelfTriggerRect = true;
      ShowLinescannerSourceLinesRect = true;
      ShowLinescannerSlit = true;
      HighlightSuperArea = true;
      UseContrastColor = true;
      UseAltColorsForSpots = true;
      // TempProfile
      TempProfileRangeMode1 = false;
      TempProfileScaleMode = Diagram.ScaleMode.Auto;
      TempProfileMinRange = 0f;
      TempProfileMaxRange = 100f;
      TempProfileAssign = true;
      // TempProfile
      TempProfile = new TTempProfile[2];
      TempProfile[0] = new TTempProfile(false, true, false, new Point(5, 60),
        new Point(155, 60));
      TempProfile[1] = new TTempProfile(false, false, true, new Point(80, 5),
        new Point(80, 115));
      TempProfileShowAlarms = false;
      TempProfileShowWarning = false;
      TempProfileUseAlarmColors = false;

      RefBarAlign = TRefBarAlign.Off;

      Colors = new int[] { Color.White.ToArgb(), Color.White.ToArgb(),
                          Color.Red.ToArgb(), Color.Blue.ToArgb(),
                          Color.Black.ToArgb(), Color.Black.ToArgb(),
                          Color.White.ToArgb(), Color.White.ToArgb()
                        };
    }

    /// <summary>
    /// Recomputes P1F and P2F of every profile from its pixel points through Program.ToRelative for
    /// the given size. Profiles are objects, so the new values land in the TempProfile array
    /// itself. When the width or height is 0 nothing happens, and the relative points stay as they
    /// were.
    /// </summary>
    public void PixelToRelative(Size size)
    {
      if (size.Width != 0 && size.Height != 0)
      {
        // TTempProfile 
        {
          TTempProfile[] profileList = TempProfile;
          for (int pc = 0; pc < profileList.Length; pc++)
          {
            TTempProfile profile = profileList[pc];
            profile.P1F = global::Program.ToRelative(profile.P1, size);
            profile.P2F = global::Program.ToRelative(profile.P2, size);
          }
        }
      }
    }

    /// <summary>
    /// The reverse direction: overwrites each profile's pixel points P1 and P2 from P1F and P2F
    /// through Program.ToAbsolute. A zero width or height again skips the whole update.
    /// </summary>
    public void RelativeToPixel(Size size)
    {
      if (size.Width != 0 && size.Height != 0)
      {
        // TTempProfile 
        {
          TTempProfile[] profileList = TempProfile;
          for (int pc = 0; pc < profileList.Length; pc++)
          {
            TTempProfile profile = profileList[pc];
            profile.P1 = global::Program.ToAbsolute(profile.P1F, size);
            profile.P2 = global::Program.ToAbsolute(profile.P2F, size);
          }
        }
      }
    }
  }

  /// <summary>
  /// Quality and temperature options, window layouts for landscape and portrait, toolbar docking
  /// sides, resolutions and the list of valid imager types. Both constructors set Layout to null,
  /// leaving only the two orientation layouts to be filled.
  /// </summary>
  [Serializable]
  public class MainSection
  {
    [DefaultValue(Optimization.Qual)]
    public Optimization Optimize;
    [DefaultValue(Optimization.Qual)]
    public Optimization OptimizeOvl;
    [DefaultValue(4)]
    public byte PreMagnification;
    [DefaultValue(false)]
    public bool HighspeedTemps;
    [DefaultValue(true)]
    public bool HighresolutionTemps;
    [DefaultValue(ExtendedTempRangeMode.Off)]
    public ExtendedTempRangeMode ExtTempRangeMode;

    public OptWinFormsUI.Layout.LayoutObject Layout;

    public OptWinFormsUI.Layout.LayoutObject LayoutLandscape;
    public OptWinFormsUI.Layout.LayoutObject LayoutPortrait;

    [DefaultValue(AnchorStyles.Top)]
    public AnchorStyles ToolbarLandscape;
    [DefaultValue(AnchorStyles.Top)]
    public AnchorStyles ToolbarPortrait;
    public Size SourceResolution;
    public Size Resolution;
    [DefaultValue(false)]
    public bool IsLandscape;

    public List<mTImagerType> validImagerType;

    /// <summary>
    /// A landscape or portrait layout is copied through the LayoutObject copy constructor only when
    /// it exists and has at least one Contents entry. Otherwise that field stays null, rather than
    /// getting a new LayoutObject as the default constructor gives.
    /// </summary>
    public MainSection(MainSection main)
    {
      Optimize = main.Optimize;
      OptimizeOvl = main.OptimizeOvl;
      PreMagnification = main.PreMagnification;
      HighspeedTemps = main.HighspeedTemps;
      HighresolutionTemps = main.HighresolutionTemps;
      ExtTempRangeMode = main.ExtTempRangeMode;
      Layout = null;

      OptWinFormsUI.Layout.LayoutObject Ml = main.LayoutLandscape;
      if (Ml != null)
      {
        OptWinFormsUI.Layout.Contents[] content = Ml.Contents;
        if (content != null && content.Length != 0)
          LayoutLandscape = new OptWinFormsUI.Layout.LayoutObject(Ml);
      }
      OptWinFormsUI.Layout.LayoutObject Mp = main.LayoutPortrait;
      if (Mp != null)
      {
        OptWinFormsUI.Layout.Contents[] content = Mp.Contents;
        if (content != null && content.Length != 0)
          LayoutPortrait = new OptWinFormsUI.Layout.LayoutObject(Mp);
      }
      ToolbarLandscape = main.ToolbarLandscape;
      ToolbarPortrait = main.ToolbarPortrait;

      SourceResolution = main.SourceResolution;

      Resolution = main.Resolution;

      // A new List holding the same elements, so adding or removing types in one section does not
      // change the other. main.validImagerType must not be null, since the List constructor throws
      // ArgumentNullException on null.
      validImagerType = new List<mTImagerType>(main.validImagerType);
    }

    /// <summary>
    /// Each value set here matches its [DefaultValue] attribute. Both orientation layouts get fresh
    /// LayoutObject instances, and both resolutions start at 0 by 0.
    /// </summary>
    public MainSection()
    {
      Optimize = Optimization.Qual;
      OptimizeOvl = Optimization.Qual;
      PreMagnification = 4;
      HighspeedTemps = false;
      HighresolutionTemps = true;
      ExtTempRangeMode = ExtendedTempRangeMode.Off;

      Layout = null;
      LayoutLandscape = new OptWinFormsUI.Layout.LayoutObject();
      LayoutPortrait = new OptWinFormsUI.Layout.LayoutObject();
      //
      ToolbarPortrait = AnchorStyles.Top;
      ToolbarLandscape = AnchorStyles.Top;

      SourceResolution = new Size(0,0);
      Resolution = new Size(0, 0);

      validImagerType = new List<mTImagerType>();
    }
  }

  /// <summary>
  /// Name, Unit and Deci settings plus a PIFSlope. Copying goes through PIFSlope's own copy
  /// constructor, so each copy gets a separate slope object.
  /// </summary>
  [Serializable]
  public class Uncommitted
  {
    public PIFSlope Slope;
    [DefaultValue("Value")]
    public string Name;
    [DefaultValue("")]
    public string Unit;
    [DefaultValue(0)]
    public int Deci;
    public Uncommitted(Uncommitted unc)
    {
      Slope = new PIFSlope(unc.Slope);
      Name = unc.Name;
      Unit = unc.Unit;
      Deci = unc.Deci;
    }

    public Uncommitted()
    {
      Slope = new PIFSlope();
      Name = "Value";
      Unit = null;
      Deci = 0;
    }
  }

  /// <summary>
  /// One PIF input channel: its mode plus an Uncommitted block, which the copy constructor rebuilds
  /// rather than shares.
  /// </summary>
  [Serializable]
  public class PIFinChannel
  {
    [DefaultValue(PifInMode.Off)]
    public PifInMode Mode;
    public Uncommitted Unc;
    
    public PIFinChannel(PIFinChannel pic)
    {      
      Mode = pic.Mode;
      Unc = new Uncommitted(pic.Unc);      
    }

    public PIFinChannel()
    {
      Mode = PifInMode.Off;
      Unc = new Uncommitted();
    }
  }

  /// <summary>
  /// TR1, TR2, a Threshold and an emissivity setting for each side. All fields are value types, so
  /// the field copy in the copy constructor yields a fully separate object.
  /// </summary>
  [Serializable]
  public class PIFSwitchTempRange
  {
    [DefaultValue(1)]
    public ushort TR1;
    [DefaultValue(2)]
    public ushort TR2;
    [DefaultValue(200)]
    public ushort Threshold;
    [DefaultValue(false)]
    public bool UseEmiss1;
    [DefaultValue(false)]
    public bool UseEmiss2;
    [DefaultValue(1d)]
    public float Emissivity1;
    [DefaultValue(1d)]
    public float Emissivity2;

    public PIFSwitchTempRange(PIFSwitchTempRange pif)
    {
      TR1 = pif.TR1;
      TR2 = pif.TR2;
      Threshold = pif.Threshold;
      UseEmiss1 = pif.UseEmiss1;
      UseEmiss2 = pif.UseEmiss2;
      Emissivity1 = pif.Emissivity1;
      Emissivity2 = pif.Emissivity2;
    }

    public PIFSwitchTempRange()
    {
      TR1 = 1;
      TR2 = 2;
      Threshold = 200;
      UseEmiss1 = false;
      UseEmiss2 = false;
      Emissivity1 = 1;
      Emissivity2 = 1;
    }
  }

  /// <summary>
  /// Thresholds with IfLower flags for the flag, recording, snapshot, line scanner and
  /// peak/valley-hold reset settings, plus slopes, a switch-temp-range block and the input
  /// channels. The copy constructor rebuilds each nested block and channel through its copy
  /// constructor, and pif.Channel must be non-null because its Length is read directly.
  /// </summary>
  [Serializable]
  public class PIFinSection
  {
    [DefaultValue(200)]
    public ushort FlagThreshold;
    [DefaultValue(true)]
    public bool FlagOpenIfLower;
    [DefaultValue(200)]
    public ushort RecordingThreshold;
    [DefaultValue(false)]
    public bool RecordingIfLower;
    [DefaultValue(200)]
    public ushort SnapshotThreshold;
    [DefaultValue(false)]
    public bool SnapshotIfLower;
    [DefaultValue(200)]
    public ushort LinescannerThreshold;
    [DefaultValue(false)]
    public bool LinescannerIfLower;
    [DefaultValue(200)]
    public ushort ResetPeakValleyHoldThreshold;
    [DefaultValue(false)]
    public bool ResetPeakValleyHoldIfLower;
    [DefaultValue(200)]
    public ushort TriggerEventGrabberThreshold;

    public PIFSwitchTempRange SwitchTempRange;
    public PIFSlope EmissSlope;
    public PIFSlope TAmbSlope;
    public PIFSlope TRefSlope;

    public PIFinChannel[] Channel;

    public PifInMode Mode;

    public PIFSlope UncommittedSlope;
    public string UncommittedName;
    public string UncommittedUnit;
    public int UncommittedDecimal;

    public PIFinSection(PIFinSection pif)
    {
      FlagThreshold = pif.FlagThreshold;
      FlagOpenIfLower = pif.FlagOpenIfLower;
      RecordingThreshold = pif.RecordingThreshold;
      RecordingIfLower = pif.RecordingIfLower;
      SnapshotThreshold = pif.SnapshotThreshold;
      SnapshotIfLower = pif.SnapshotIfLower;
      LinescannerThreshold = pif.LinescannerThreshold;
      LinescannerIfLower = pif.LinescannerIfLower;
      ResetPeakValleyHoldThreshold = pif.ResetPeakValleyHoldThreshold;
      ResetPeakValleyHoldIfLower = pif.ResetPeakValleyHoldIfLower;
      TriggerEventGrabberThreshold = pif.TriggerEventGrabberThreshold;

      SwitchTempRange = new PIFSwitchTempRange(pif.SwitchTempRange);
      EmissSlope = new PIFSlope(pif.EmissSlope);
      TAmbSlope = new PIFSlope(pif.TAmbSlope);
      TRefSlope = new PIFSlope(pif.TRefSlope);

      // deep clone of the channel list
      {
        PIFinChannel[] channelList = pif.Channel;
        int n = channelList.Length;
        Channel = new PIFinChannel[n];
        for (int i = 0; i < n; i++)
          Channel[i] = new PIFinChannel(channelList[i]);
      }
    }

    /// <summary>
    /// EmissSlope and locTmp refer to the same object, so setting locTmp.Low and then
    /// EmissSlope.High gives one slope with Low 0.8 and High 1. The section starts with a single
    /// default channel.
    /// </summary>
    public PIFinSection()
    {
      FlagThreshold = 200;
      FlagOpenIfLower = true;
      RecordingThreshold = 200;
      RecordingIfLower = false;
      SnapshotThreshold = 200;
      SnapshotIfLower = false; 
      LinescannerThreshold = 200;
      LinescannerIfLower = false;
      ResetPeakValleyHoldThreshold = 200;
      ResetPeakValleyHoldIfLower = false;
      TriggerEventGrabberThreshold = 200;
      SwitchTempRange = new PIFSwitchTempRange();
      PIFSlope locTmp;
      EmissSlope = locTmp = new PIFSlope();
      locTmp.Low = (float)0.8;
      EmissSlope.High = 1;
      TAmbSlope = new PIFSlope();
      TRefSlope = new PIFSlope();
      Channel = new PIFinChannel[1];
      Channel[0] = new PIFinChannel();
    }
  }

  [Serializable]
  public class PIFinDigitalChannel
  {
    [DefaultValue(PifInDigitalMode.Off)]
    public PifInDigitalMode Mode;
    [DefaultValue(true)]
    public bool LowActive;

    public PIFinDigitalChannel(PIFinDigitalChannel pif)
    {
      Mode = pif.Mode;
      LowActive = pif.LowActive;
    }

    public PIFinDigitalChannel()
    {
      Mode = PifInDigitalMode.Off;
      LowActive = true;
    }
  }

  /// <summary>
  /// Defaults to one channel, while PIFoutDigitalSection defaults to none. The copy constructor
  /// needs a non-null Channel array and copies each channel separately.
  /// </summary>
  [Serializable]
  public class PIFinDigitalSection
  {
    public PIFinDigitalChannel[] Channel;

    public PIFinDigitalSection(PIFinDigitalSection pif)
    {
      // deep clone of the channel list
      {
        PIFinDigitalChannel[] channelList = pif.Channel;
        int n = channelList.Length;
        Channel = new PIFinDigitalChannel[n];
        for (int i = 0; i < n; i++)
          Channel[i] = new PIFinDigitalChannel(channelList[i]);
      }
    }

    public PIFinDigitalSection()
    {
      Channel = new PIFinDigitalChannel[1];
      Channel[0] = new PIFinDigitalChannel();
    }

  }

  /// <summary>
  /// Mode, LowActive and IsAutonomous carry no [DefaultValue], so the XML serializer always writes
  /// them. ManualSignal is [XmlIgnore] and is not taken over by the copy constructor, so a copied
  /// channel starts with it false.
  /// </summary>
  [Serializable]
  public class PIFoutDigitalChannel
  {
    public PifOutDigitalMode Mode;
    public bool LowActive;
    public bool IsAutonomous;
    [DefaultValue("")]
    public string ManualSigName;
    [DefaultValue(0)]
    public int ManualSigResetTime;

    // not serialized
    [System.Xml.Serialization.XmlIgnore]
    public bool ManualSignal;

    public PIFoutDigitalChannel(PIFoutDigitalChannel pif)
    {
      Mode = pif.Mode;
      LowActive = pif.LowActive;
      IsAutonomous = pif.IsAutonomous;
      ManualSigName = pif.ManualSigName;
      ManualSigResetTime = pif.ManualSigResetTime;
    }

    public PIFoutDigitalChannel()
    {
      Mode = PifOutDigitalMode.Off;
      LowActive = true;
      IsAutonomous = false;
      ManualSigName = "";
      ManualSigResetTime = 0;
    }
  }

  [Serializable]
  public class PIFoutDigitalSection
  {
    public PIFoutDigitalChannel[] Channel;

    public PIFoutDigitalSection(PIFoutDigitalSection pif)
    {
      // deep clone of the channel list
      {
        PIFoutDigitalChannel[] channelList = pif.Channel;
        int n = channelList.Length;
        Channel = new PIFoutDigitalChannel[n];
        for (int i = 0; i < n; i++)
          Channel[i] = new PIFoutDigitalChannel(channelList[i]);
      }
    }

    /// <summary>
    /// Starts with zero channels; copying such a section produces another zero-length array.
    /// </summary>
    public PIFoutDigitalSection()
    {
      Channel = new PIFoutDigitalChannel[0];
    }
  }

}
