
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DordeLio.ConfigConf
{
  /// <summary>
  /// One measuring area of the layout. MRect holds the area by its centre (X, Y) and its size;
  /// MPoly holds the points of polygon and spline areas in pixels of the source image.
  /// </summary>
  [Serializable]
  public class MeasuringObject
  {
    [DefaultValue(MeasureMode.Off)]
    public MeasureMode Mode;
    [DefaultValue(MeasureMode2.Max)]
    public MeasureMode2 Mode2;
    [DefaultValue("")]
    public string Name;
    public ConfigFile.Rect MRect;
    public ConfigFile.RectF MRectF;
    public ConfigFile.Polygon MPoly;
    public ConfigFile.PolygonF MPolyF;
    public SuperArea Super;
    public MeasuringAlarms Alarms;
    public GraphProperties GraphProps;
    [DefaultValue(true)]
    public bool ShowInDigiDispGroup;
    [DefaultValue(false)]
    public bool SecondaryObject;
    [DefaultValue(false)]
    public bool PifDigital;
    [DefaultValue(false)]
    public bool UseAltEmissivity;
    [DefaultValue(1.0f)]
    public float AltEmissivity;
    [DefaultValue(false)]
    public bool BindToProfile;
    [DefaultValue(0)]
    public int ProfileIndex;
    [DefaultValue(50.0f)]
    public float AtProfileLoc;
    [DefaultValue(10.0f)]
    public float AtProfileSize;
    [DefaultValue((short)1)]
    public short AtProfileSizeMin;
    [DefaultValue(ShowNameMode.TopCenter)]
    public ShowNameMode MeasureAreaNameLoc;
    [DefaultValue(false)]
    public bool ShowMeasureAreaName;
    [DefaultValue(true)]
    public bool AdjustNameAtBorder;
    [DefaultValue(false)]
    public bool ShowMode;
    [DefaultValue(false)]
    public bool ShowValue;
    [DefaultValue(false)]
    public bool Show2Lines;
    [DefaultValue(0.0f)]
    public float DistrMin;
    [DefaultValue(100.0f)]
    public float DistrMax;
    [DefaultValue(false)]
    public bool IsDistrArea;
    [DefaultValue("m²")]
    public string AreaUnit;
    [DefaultValue(1.0f)]
    public float AreaSize;
    [DefaultValue(NormalIncludeExcludeObjectMode.Normal)]
    public NormalIncludeExcludeObjectMode currentNormalIncludeExcludeObjectMode;
    [DefaultValue(false)]
    public bool currentMeasureAreaHiddenMode;
    [DefaultValue(false)]
    public bool currentExportasCSV;
    public bool Autonomous;
    public bool AutonomousDependant;
    public short AutonomousAreaIndex;

    // not serialized
    [XmlIgnore]
    public bool[,] Matrix;
    [XmlIgnore]
    public bool DirtyMatrix;
    [XmlIgnore]
    public ConfigFile.Polygon XPoly;
    [XmlIgnore]
    public Point[][] MPolyPoints;
    [XmlIgnore]
    public int PixelCount;
    [XmlIgnore]
    public float Temp;
    [XmlIgnore]
    public int AltEmissivityMatrixIndex;

    /// <summary>
    /// True when the object is either autonomous itself or depends on an autonomous one.
    /// </summary>
    public bool IsAutonomous
    {
      get { return (Autonomous || AutonomousDependant); }
    }

    /// <summary>
    /// The fixed-size spots.
    /// </summary>
    public bool IsMeasurePoint
    {
      get
      {
        switch (Mode)
        {
          case MeasureMode.Point1x1:
          case MeasureMode.Point2x2:
          case MeasureMode.Point3x3:
          case MeasureMode.Point5x5:
            return true;
          default:
            return false;
        }
      }
    }

    /// <summary>
    /// Areas whose shape is held as a pixel matrix rather than by their rectangle.
    /// </summary>
    public bool IsFreeFormShape
    {
      get
      {
        switch (Mode)
        {
          case MeasureMode.Ellipse:
          case MeasureMode.Polygon:
          case MeasureMode.Spline:
          case MeasureMode.Matrix:
            return true;
          default:
            return false;
        }
      }
    }


    /// <summary>
    /// Deep copy: rectangles, polygons, super area, alarms, graph properties and the matrix are
    /// duplicated, so the copy can be edited without touching m.
    /// </summary>
    public MeasuringObject(MeasuringObject m)
    {
      Mode = m.Mode;
      Mode2 = m.Mode2;
      Name = m.Name;
      MRect = (object)m.MRect != null ? new ConfigFile.Rect(m.MRect) : null;
      MRectF = (object)m.MRectF != null ? new ConfigFile.RectF(m.MRectF) : null;
      MPoly = (object)m.MPoly != null ? new ConfigFile.Polygon(m.MPoly) : null;
      MPolyF = (object)m.MPolyF != null ? new ConfigFile.PolygonF(m.MPolyF) : null;
      XPoly = (object)m.XPoly != null ? new ConfigFile.Polygon(m.XPoly) : null;
      Super = m.Super != null ? new SuperArea(m.Super) : new SuperArea();
      Alarms = new MeasuringAlarms(m.Alarms);
      GraphProps = new GraphProperties(m.GraphProps);
      ShowInDigiDispGroup = m.ShowInDigiDispGroup;
      SecondaryObject = m.SecondaryObject;
      PifDigital = m.PifDigital;
      UseAltEmissivity = m.UseAltEmissivity;
      AltEmissivity = m.AltEmissivity;
      BindToProfile = m.BindToProfile;
      ProfileIndex = m.ProfileIndex;
      AtProfileLoc = m.AtProfileLoc;
      AtProfileSize = m.AtProfileSize;
      AtProfileSizeMin = m.AtProfileSizeMin;
      MeasureAreaNameLoc = m.MeasureAreaNameLoc;
      ShowMeasureAreaName = m.ShowMeasureAreaName;
      AdjustNameAtBorder = m.AdjustNameAtBorder;
      ShowMode = m.ShowMode;
      ShowValue = m.ShowValue;
      Show2Lines = m.Show2Lines;
      DistrMin = m.DistrMin;
      DistrMax = m.DistrMax;
      IsDistrArea = m.IsDistrArea;
      AreaUnit = m.AreaUnit;
      AreaSize = m.AreaSize;
      currentNormalIncludeExcludeObjectMode = m.currentNormalIncludeExcludeObjectMode;
      currentMeasureAreaHiddenMode = m.currentMeasureAreaHiddenMode;
      currentExportasCSV = m.currentExportasCSV;
      Autonomous = m.Autonomous;
      AutonomousDependant = m.AutonomousDependant;
      AutonomousAreaIndex = m.AutonomousAreaIndex;

      // not serialized
      Matrix = m.Matrix != null ? (bool[,])m.Matrix.Clone() : null;
      DirtyMatrix = m.DirtyMatrix;
      if (m.MPolyPoints != null)
      {
        MPolyPoints = new Point[m.MPolyPoints.Length][];
        for (int i = 0; i < MPolyPoints.Length; i++)
          MPolyPoints[i] = m.MPolyPoints[i] != null ? (Point[])m.MPolyPoints[i].Clone() : null;
      }
      PixelCount = m.PixelCount;
      Temp = m.Temp;
      AltEmissivityMatrixIndex = m.AltEmissivityMatrixIndex;
    }


    public MeasuringObject()
    {
      Mode = MeasureMode.Off;
      Mode2 = MeasureMode2.Max;
      Name = "";
      MRect = new ConfigFile.Rect();
      MRectF = new ConfigFile.RectF();
      MPoly = null;
      MPolyF = null;
      Super = new SuperArea();
      Alarms = new MeasuringAlarms();
      GraphProps = new GraphProperties();
      ShowInDigiDispGroup = true;
      AltEmissivity = 1.0f;
      AtProfileLoc = 50.0f;
      AtProfileSize = 10.0f;
      AtProfileSizeMin = 1;
      MeasureAreaNameLoc = ShowNameMode.TopCenter;
      AdjustNameAtBorder = true;
      DistrMin = 0.0f;
      DistrMax = 100.0f;
      AreaUnit = "m²";
      AreaSize = 1.0f;
      currentNormalIncludeExcludeObjectMode = NormalIncludeExcludeObjectMode.Normal;
      // -1 means no autonomous area is assigned.
      AutonomousAreaIndex = -1;
    }


    /// <summary>
    /// Builds Matrix for an ellipse area: the ellipse fills rectOrg (held by its centre), the
    /// matrix covers rect (top left, clipped), or rectOrg itself when rect is null. Polygon and
    /// spline areas are filled from their points instead.
    /// </summary>
    public void EllipseToMatrix(ConfigFile.Rect rectOrg, ConfigFile.Rect rect)
    {
      Bitmap bmp = null;
      if (Mode == MeasureMode.Polygon || Mode == MeasureMode.Spline)
        PolygonToMatrix(rectOrg, rect, ref bmp);
      else
        ToMatrix(MatrixRect(rectOrg, rect), ref bmp, new MeasuringObject[] { this }, 0);
      if (bmp != null)
        bmp.Dispose();
    }

    /// <summary>
    /// Builds Matrix from the points of MPoly (a closed curve for splines) over rect, or over
    /// rectOrg when rect is null. bmp is the scratch bitmap; it is reused when it has the size
    /// of rect.
    /// </summary>
    public void PolygonToMatrix(ConfigFile.Rect rectOrg, ConfigFile.Rect rect, ref Bitmap bmp)
    {
      ToMatrix(MatrixRect(rectOrg, rect), ref bmp, new MeasuringObject[] { this }, 0);
    }

    /// <summary>
    /// Builds Matrix of a super area as the union of its member areas (Super.Areas, indices into
    /// objects) over rect, or over rectOrg when rect is null.
    /// </summary>
    public void SuperAreaToMatrix(MeasuringObject[] objects, ConfigFile.Rect rectOrg, ConfigFile.Rect rect)
    {
      Bitmap bmp = null;
      ToMatrix(MatrixRect(rectOrg, rect), ref bmp, objects, 1);
      if (bmp != null)
        bmp.Dispose();
    }

    /// <summary>
    /// Sets MRect (by its centre) and MRectF to the bounds of the member areas, clipped to the
    /// source resolution.
    /// </summary>
    public void UpdateSuperAreaBoundsRect(MeasuringObject[] objects, Size resolution)
    {
      Rectangle bounds = Rectangle.Empty;
      if (Super != null && Super.Areas != null)
        foreach (int j in Super.Areas)
        {
          if (objects == null || j < 0 || j >= objects.Length || objects[j] == null || objects[j] == this)
            continue;
          Rectangle r = objects[j].Bounds();
          bounds = bounds.IsEmpty ? r : Rectangle.Union(bounds, r);
        }
      bounds.Intersect(new Rectangle(Point.Empty, resolution));
      MRect = new ConfigFile.Rect(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, bounds.Width, bounds.Height);
      MRectF = Program.ToRelative(MRect, resolution);
    }


    // the rectangle the matrix covers, top left
    private static ConfigFile.Rect MatrixRect(ConfigFile.Rect rectOrg, ConfigFile.Rect rect)
    {
      if ((object)rect != null)
        return rect;
      ConfigFile.Rect r = new ConfigFile.Rect(rectOrg);
      r.X -= r.Width / 2;
      r.Y -= r.Height / 2;
      return r;
    }

    // the area in pixels of the source image
    private Rectangle Bounds()
    {
      switch (Mode)
      {
        case MeasureMode.Polygon:
        case MeasureMode.Matrix:
          if ((object)MPoly != null && MPoly.Points != null && MPoly.Points.Length > 0)
            return MPoly.BoundsRect;
          break;
        case MeasureMode.Spline:
          if ((object)MPoly != null && MPoly.Points != null && MPoly.Points.Length > 0)
            return MPoly.SplineBoundsRect;
          break;
        case MeasureMode.Point1x1:
          return new Rectangle(MRect.X, MRect.Y, 1, 1);
        case MeasureMode.Point2x2:
          return new Rectangle(MRect.X, MRect.Y, 2, 2);
        case MeasureMode.Point3x3:
          return new Rectangle(MRect.X - 1, MRect.Y - 1, 3, 3);
        case MeasureMode.Point5x5:
          return new Rectangle(MRect.X - 2, MRect.Y - 2, 5, 5);
      }
      return new Rectangle(MRect.X - MRect.Width / 2, MRect.Y - MRect.Height / 2, MRect.Width, MRect.Height);
    }

    // draws the area in white, shifted so that (dx, dy) of the source image is at 0, 0
    private void Draw(Graphics g, int dx, int dy)
    {
      Rectangle b = Bounds();
      b.Offset(-dx, -dy);
      Point[] points = ((object)MPoly != null && MPoly.Points != null) ? (Point[])MPoly.Points.Clone() : null;
      if (points != null)
        for (int i = 0; i < points.Length; i++)
          points[i].Offset(-dx, -dy);
      switch (Mode)
      {
        case MeasureMode.Ellipse:
          g.FillEllipse(Brushes.White, b);
          break;
        case MeasureMode.Polygon:
        case MeasureMode.Matrix:
          if (points != null && points.Length > 2)
            g.FillPolygon(Brushes.White, points);
          break;
        case MeasureMode.Spline:
          if (points != null && points.Length > 2)
            g.FillClosedCurve(Brushes.White, points);
          break;
        case MeasureMode.Off:
        case MeasureMode.Super:
          break;
        default:
          g.FillRectangle(Brushes.White, b);
          break;
      }
    }

    // rasterises this area (super == 0) or the members of this super area (super == 1) into Matrix
    private void ToMatrix(ConfigFile.Rect rect, ref Bitmap bmp, MeasuringObject[] objects, int super)
    {
      int width = Math.Max(rect.Width, 1), height = Math.Max(rect.Height, 1);
      if (bmp == null || bmp.Width != width || bmp.Height != height)
      {
        if (bmp != null)
          bmp.Dispose();
        bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
      }
      using (Graphics g = Graphics.FromImage(bmp))
      {
        g.Clear(Color.Black);
        g.SmoothingMode = SmoothingMode.None;
        if (super == 0)
          Draw(g, rect.X, rect.Y);
        else if (Super != null && Super.Areas != null)
          foreach (int j in Super.Areas)
            if (objects != null && j >= 0 && j < objects.Length && objects[j] != null && objects[j] != this)
              objects[j].Draw(g, rect.X, rect.Y);
      }
      bool[,] matrix = new bool[height, width];
      BitmapData bd = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
      int[] row = new int[width];
      for (int y = 0; y < height; y++)
      {
        System.Runtime.InteropServices.Marshal.Copy(bd.Scan0 + y * bd.Stride, row, 0, width);
        for (int x = 0; x < width; x++)
          matrix[y, x] = (row[x] & 0xFF) > 127;
      }
      bmp.UnlockBits(bd);
      Matrix = matrix;
      DirtyMatrix = true;
    }
  }
}
