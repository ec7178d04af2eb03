/*
 * Defines serializable configuration sections for screen capture, playback and measurement, each
 * with a default constructor that sets starting values and a copy constructor that duplicates
 * another instance. The DefaultValue attributes mirror the constructor values for most fields, so
 * XmlSerializer can leave those fields out while they are unchanged. MeasuringSection keeps each
 * measuring area and spot-exclusion area in both pixel and relative form. PixelToRelative and
 * RelativeToPixel rewrite one form from the other for a given image size. GetMeasureType maps one
 * combined index onto measuring objects and calculated objects.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using DordeLio;
using ConfigFile;

namespace DordeLio.ConfigConf
{
  // Holds the configuration of the screen capture

  [Serializable()]
  public partial class CaptureScreenConfig
  {
    /// <summary>
    /// XmlSerializer writes a field only when it differs from its DefaultValue. TempFilename and
    /// StaticFilename receive non-empty paths from the constructor, so they are written even when
    /// untouched.
    /// </summary>
    [DefaultValue(CaptureScreenMode.ImagerOnly)]
    public CaptureScreenMode CaptureMode;
    [DefaultValue(CaptureScreenFilenameMode.Dialog)]
    public CaptureScreenFilenameMode fileMode;
    [DefaultValue(10)]
    public int Framerate;
    [DefaultValue(false)]
    public bool CaptureCursor;
    [DefaultValue("")]
    public string TempFilename;
    [DefaultValue("Capture")]
    public string TemplatePrefix;
    [DefaultValue("")]
    public string TemplatePath;
    [DefaultValue("")]
    public string TemplateName;
    [DefaultValue("")]
    public string StaticFilename;
    [DefaultValue("")]
    public string LastCapturePath;
    [DefaultValue(6)]
    public int MinimumDuration;

    /// <summary>
    /// Copies every field of the given instance, which must not be null. All fields are enums,
    /// numbers, bools or strings, so the copy shares no mutable state with the source.
    /// </summary>
    public CaptureScreenConfig(CaptureScreenConfig recording)
    {
      this.CaptureMode = recording.CaptureMode;
      this.fileMode = recording.fileMode;
      this.Framerate = recording.Framerate;
      this.CaptureCursor = recording.CaptureCursor;
      this.TempFilename = recording.TempFilename;
      this.TemplatePrefix = recording.TemplatePrefix;
      this.TemplatePath = recording.TemplatePath;
      this.TemplateName = recording.TemplateName;
      this.StaticFilename = recording.StaticFilename;
      this.LastCapturePath = recording.LastCapturePath;
      this.MinimumDuration = recording.MinimumDuration;
    }

    public CaptureScreenConfig()
    {
      // Default for the recording mode: only this application, no desktop items or taskbar
      this.CaptureMode = CaptureScreenMode.ImagerOnly;

      // Choose automatic filename generation or dialog
      this.fileMode = CaptureScreenFilenameMode.Dialog;

      // Default framerate
      this.Framerate = 10;

      // Flag excluding the cursor
      this.CaptureCursor = false;

      // set temporary filename
      this.TempFilename = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Imager") + @"\temp.~wmv";

      this.TemplatePrefix = "Capture";
      // TemplatePath and StaticFilename both point into the "Imager Data" folder under the user's
      // Documents folder. StaticFilename appends its file name with a literal backslash rather
      // than through Path.Combine.
      this.TemplatePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Imager Data");
      this.StaticFilename = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Imager Data") + @"\video.wmv";
      this.LastCapturePath = "";

      this.MinimumDuration = 6;
    }

    /// <summary>
    /// Builds a sample from the current TemplatePath and TemplatePrefix by passing them to the
    /// two-argument overload.
    /// </summary>
    public string TemplateSample()
    {
      return TemplateSample(TemplatePath, TemplatePrefix);
    }
  }

  /// <summary>
  /// Playback settings whose copy and default constructors set the same eleven fields. Each Use
  /// flag sits next to a value field of the same name (PlayRate, Emissivity, TAmb, Transmissivity).
  /// </summary>
  [Serializable()]
  public class PlayingSection
  {
    [DefaultValue(false)]
    public bool UsePlayRate;
    [DefaultValue(1.0)]
    public double PlayRate;
    [DefaultValue(true)]
    public bool Infinite;
    [DefaultValue(false)]
    public bool SelectionOnly;
    [DefaultValue(false)]
    public bool UseEmissivity;
    [DefaultValue(false)]
    public bool UseTAmb;
    [DefaultValue(false)]
    public bool UseTransmissivity;
    [DefaultValue(false)]
    public bool DisableTRef;

    [DefaultValue(1.0)]
    public double Emissivity;
    [DefaultValue(23.0)]
    public double TAmb;
    [DefaultValue(1.0)]
    public double Transmissivity;

    public PlayingSection(PlayingSection playing)
    {
      UsePlayRate = playing.UsePlayRate;
      PlayRate = playing.PlayRate;
      Infinite = playing.Infinite;
      SelectionOnly = playing.SelectionOnly;
      UseEmissivity = playing.UseEmissivity;
      UseTAmb = playing.UseTAmb;
      UseTransmissivity = playing.UseTransmissivity;
      DisableTRef = playing.DisableTRef;
      Emissivity = playing.Emissivity;
      Transmissivity = playing.Transmissivity;
      TAmb = playing.TAmb;
    }

    public PlayingSection()
    {
      UsePlayRate = false;
      PlayRate = 1.0;
      Infinite = true;
      SelectionOnly = false;
      UseEmissivity = false;
      UseTAmb = false;
      UseTransmissivity = false;
      DisableTRef = false;
      Emissivity = 1.0;
      Transmissivity = 1.0;
      TAmb = 23.0;
    }
  }

  /// <summary>
  /// Measurement setup holding measuring objects with pixel and relative geometry, calculated
  /// objects, spot-exclusion rectangles in both pixel (Rect) and relative (RectF) form, and the
  /// standard, hot-spot and cold-spot selectors.
  /// </summary>
  [Serializable()]
  public class MeasuringSection
  {
    public TDisplayOverVideo DisplayOverVideo;
    public MeasuringObject[] Objects;
    public CalculatedObject[] CalcObjects;
    public Rect[] SpotExcludeAreas;
    public RectF[] SpotExcludeAreasF;
    [DefaultValue(0)]
    public short StandardMeasuringObject;

    [DefaultValue(-1)]
    public short HotSpotObject;
    [DefaultValue(-1)]
    public short ColdSpotObject;
    [DefaultValue(false)]
    public bool UseMObjectFixedLabelFontSize;
    [DefaultValue(28)]
    public ushort MObjectFixedLabelFontSize;
    [DefaultValue(true)]
    public bool CalcOnTBBLevel;

    /// <summary>
    /// Not written to XML, so after a load it holds the default constructor's false; the copy
    /// constructor still carries it over.
    /// </summary>
    [XmlIgnore()]
    public bool ResetMatrix;

    /// <summary>
    /// The new arrays hold new element instances built through each element's copy constructor, not
    /// the source's instances. All four source arrays must be non-null, because their Length is
    /// read unconditionally.
    /// </summary>
    public MeasuringSection(MeasuringSection measuring)
    {
      DisplayOverVideo = new TDisplayOverVideo(measuring.DisplayOverVideo);

      MeasuringObject[] mObjects = measuring.Objects;
      int num1 = mObjects.Length;
      Objects = new MeasuringObject[num1];
      int index1 = 0;
      // A do-while runs its body before testing, so the 0 < num1 guard keeps an empty source array
      // from touching index 0.
      if (0 < num1)
        do
        {
          Objects[index1] = new MeasuringObject(mObjects[index1]);
          ++index1;
          mObjects = measuring.Objects;
        }
        while (index1 < mObjects.Length);

      StandardMeasuringObject = measuring.StandardMeasuringObject;

      HotSpotObject = measuring.HotSpotObject;
      ColdSpotObject = measuring.ColdSpotObject;
      UseMObjectFixedLabelFontSize = measuring.UseMObjectFixedLabelFontSize;
      MObjectFixedLabelFontSize = measuring.MObjectFixedLabelFontSize;
      CalcOnTBBLevel = measuring.CalcOnTBBLevel;

      Rect[] roiRects = measuring.SpotExcludeAreas;
      int num2 = roiRects.Length;
      SpotExcludeAreas = new Rect[num2];
      int index2 = 0;
      if (0 < num2)
        do
        {
          SpotExcludeAreas[index2] = new Rect(roiRects[index2]);
          ++index2;
          roiRects = measuring.SpotExcludeAreas;
        }
        while (index2 < roiRects.Length);
      RectF[] mRects = measuring.SpotExcludeAreasF;
      int num3 = mRects.Length;
      SpotExcludeAreasF = new RectF[num3];
      int index3 = 0;
      if (0 < num3)
        do
        {
          SpotExcludeAreasF[index3] = new RectF(mRects[index3]);
          ++index3;
          mRects = measuring.SpotExcludeAreasF;
        }
        while (index3 < mRects.Length);
      CalculatedObject[] mObjects1 = measuring.CalcObjects;
      int num4 = mObjects1.Length;
      CalcObjects = new CalculatedObject[num4];
      int index4 = 0;
      if (0 < num4)
        do
        {
          CalcObjects[index4] = new CalculatedObject(mObjects1[index4]);
          ++index4;
          mObjects1 = measuring.CalcObjects;
        }
        while (index4 < mObjects1.Length);
      ResetMatrix = measuring.ResetMatrix;
    }

    /// <summary>
    /// Starts with exactly one measuring object in Max mode with graph, name and range shown, and
    /// StandardMeasuringObject is 0, the index of that single slot. The other arrays are empty
    /// rather than null, because the copy constructor and both conversions read their Length.
    /// </summary>
    public MeasuringSection()
    {
      DisplayOverVideo = new TDisplayOverVideo();
      Objects = new MeasuringObject[1];
      MeasuringObject[] objects = Objects;
      objects[0] = new MeasuringObject();
      objects[0].Name = null;
      objects[0].Mode2 = MeasureMode2.Max;
      objects[0].GraphProps.ShowGraph = true;
      objects[0].GraphProps.ShowName = true;
      objects[0].GraphProps.Range = true;
      StandardMeasuringObject = 0;
      ColdSpotObject = -1;
      HotSpotObject = -1;
      UseMObjectFixedLabelFontSize = false;
      MObjectFixedLabelFontSize = 28;
      CalcOnTBBLevel = true;
      SpotExcludeAreas = new Rect[0];
      SpotExcludeAreasF = new RectF[0];
      CalcObjects = new CalculatedObject[0];
      ResetMatrix = false;
    }

    /// <summary>
    /// Rewrites MRectF, MPolyF and SpotExcludeAreasF from the pixel geometry through
    /// Program.ToRelative. Nothing changes when either dimension of size is zero. An object's
    /// MPolyF is touched only when its MPoly has points; otherwise any existing relative polygon
    /// stays as it was.
    /// </summary>
    public void PixelToRelative(Size size)
    {
      if (size.Width != 0 && size.Height != 0)
      {
        int index1 = 0;
        if (0 < Objects.Length)
          do
          {
            MeasuringObject objectStruct = Objects[index1];

            RectF relativeRect = Program.ToRelative(objectStruct.MRect, size);
            objectStruct.MRectF.X = relativeRect.X;
            objectStruct.MRectF.Y = relativeRect.Y;
            objectStruct.MRectF.Width = relativeRect.Width;
            objectStruct.MRectF.Height = relativeRect.Height;
            if (objectStruct.MPoly != null && objectStruct.MPoly.Points != null && objectStruct.MPoly.Count != 0)
            {
              // The relative polygon is created or resized to the pixel polygon's point count. For
              // example, 5 pixel points and a 3-point MPolyF become a 5-point array before the
              // loop fills it.
              if (objectStruct.MPolyF == null)
                objectStruct.MPolyF = new PolygonF();
              PointF[] points = objectStruct.MPolyF.Points;
              if (points == null)
                objectStruct.MPolyF.Points = new PointF[objectStruct.MPoly.Count];
              else if (objectStruct.MPoly.Count != points.Length)
                Array.Resize<PointF>(ref objectStruct.MPolyF.Points, objectStruct.MPoly.Count);
              int index2 = 0;
              if (0 < objectStruct.MPoly.Count)
                do
                {
                  objectStruct.MPolyF.Points[index2] = Program.ToRelative(objectStruct.MPoly.Points[index2], size);
                  ++index2;
                }
                while (index2 < objectStruct.MPoly.Count);
            }
            ++index1;
          }
          while (index1 < Objects.Length);
        // The relative exclusion array is reallocated only when it is shorter than the pixel one.
        // For example, 3 pixel areas and 1 relative area give a fresh array of 3 new RectF. With 2
        // pixel areas and 4 relative areas, all 4 are kept and the last 2 are left unchanged.
        int length = SpotExcludeAreas.Length;
        if (SpotExcludeAreasF.Length < length)
        {
          RectF[] rectFArray = new RectF[length];
          SpotExcludeAreasF = rectFArray;
          int index2 = 0;
          if (0 < rectFArray.Length)
            do
            {
              SpotExcludeAreasF[index2] = new RectF();
              ++index2;
            }
            while (index2 < SpotExcludeAreasF.Length);
        }
        int index3 = 0;
        if (0 < SpotExcludeAreas.Length)
          do
          {
            RectF rectF1 = SpotExcludeAreasF[index3];
            RectF rectF2 = Program.ToRelative(SpotExcludeAreas[index3], size);
            rectF1.X = rectF2.X;
            rectF1.Y = rectF2.Y;
            rectF1.Width = rectF2.Width;
            rectF1.Height = rectF2.Height;
            ++index3;
          }
          while (index3 < SpotExcludeAreas.Length);
      }
    }

    /// <summary>
    /// Inverse of PixelToRelative: rebuilds MRect, MPoly and SpotExcludeAreas from the relative
    /// forms through Program.ToAbsolute. The pixel exclusion array is reallocated whenever its
    /// length differs, so afterwards it matches SpotExcludeAreasF in length.
    /// </summary>
    public void RelativeToPixel(Size size)
    {
      int index1 = 0;
      if (0 < Objects.Length)
        do
        {
          MeasuringObject objectStruct = Objects[index1];
          Rect pixelRect = Program.ToAbsolute(objectStruct.MRectF, size);
          objectStruct.MRect.X = pixelRect.X;
          objectStruct.MRect.Y = pixelRect.Y;
          objectStruct.MRect.Width = pixelRect.Width;
          objectStruct.MRect.Height = pixelRect.Height;
          PolygonF polygon1 = objectStruct.MPolyF;
          if ((object)polygon1 != null)
          {
            PointF[] points = polygon1.Points;
            // A pixel polygon is built only when the relative polygon has at least one point. It
            // is then created or resized to the same point count.
            if (points != null && points.Length != 0)
            {
              if (objectStruct.MPoly == null)
                objectStruct.MPoly = new Polygon();
              Polygon polygon = objectStruct.MPoly;
              if (polygon.Points == null)
              {
                int length = objectStruct.MPolyF.Points.Length;
                polygon.Points = new Point[length];
              }
              else if (objectStruct.MPolyF.Points.Length != polygon.Count)
                Array.Resize<Point>(ref objectStruct.MPoly.Points, objectStruct.MPolyF.Points.Length);
              int index2 = 0;
              if (0 < objectStruct.MPolyF.Points.Length)
                do
                {
                  objectStruct.MPoly.Points[index2] = Program.ToAbsolute(objectStruct.MPolyF.Points[index2], size);
                  ++index2;
                }
                while (index2 < objectStruct.MPolyF.Points.Length);
            }
          }
          ++index1;
        }
        while (index1 < Objects.Length);
      int length1 = SpotExcludeAreasF.Length;
      // The pixel exclude array is given the length of the relative array, with new Rect
      // instances in every slot.
      if (SpotExcludeAreas.Length != length1)
      {
        Rect[] rectArray = new Rect[length1];
        SpotExcludeAreas = rectArray;
        int index2 = 0;
        if (0 < rectArray.Length)
          do
          {
            SpotExcludeAreas[index2] = new Rect();
            ++index2;
          }
          while (index2 < SpotExcludeAreas.Length);
      }
      int index3 = 0;
      if (0 < SpotExcludeAreas.Length)
        do
        {
          Rect rect1 = SpotExcludeAreas[index3];
          Rect rect2 = Program.ToAbsolute(SpotExcludeAreasF[index3], size);
          rect1.X = rect2.X;
          rect1.Y = rect2.Y;
          rect1.Width = rect2.Width;
          rect1.Height = rect2.Height;
          ++index3;
        }
        while (index3 < SpotExcludeAreas.Length);
    }

    /// <summary>
    /// Indexes measuring objects first, skips one slot, then indexes calculated objects. With 3
    /// objects and 2 calculated objects, 0–2 give MeasuringObject. Index 3 shifts to -1 and is
    /// Invalid. Indexes 4 and 5 shift to 0 and 1 and give CalculatedObject. Index 6 and any
    /// negative index are Invalid.
    /// </summary>
    public MeasureType GetMeasureType(int index)
    {
      if (index >= 0 && index < Objects.Length)
        return MeasureType.MeasuringObject;
      index = -1 - Objects.Length + index;
      if (index >= 0 && index < CalcObjects.Length)
        return MeasureType.CalculatedObject;
      return MeasureType.Invalid;
    }

    /// <summary>
    /// True as soon as any measuring object reports IsAutonomous; false when none does or the array
    /// is empty.
    /// </summary>
    public bool HasAutonomousArea
    {
      get
      {
        MeasuringObject[] mObjects;
        int index = 0;
        mObjects = Objects;
        if (0 < mObjects.Length)
          do
          {
            if (mObjects[index].IsAutonomous)
              return true;
            ++index;
            mObjects = Objects;
          }
          while (index < mObjects.Length);
        return false;
      }
    }
  }
}
