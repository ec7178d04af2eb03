/*
 * Provides XML-serializable geometry holders and a base for configuration objects that are stored
 * as XML files or in-memory streams. Rect and RectF keep four public fields that XmlSerializer
 * writes. Every derived view of them (edges, System.Drawing rectangle, location, size) is marked
 * XmlIgnore and computed from those fields. Polygon and PolygonF wrap a copied point array with
 * element-wise equality and bounds helpers. ConfigBase holds a filename and error state: LoadData
 * reads that file, falling back to a .bak sibling when the file is empty, and ToStream and
 * FromStream turn an object into compacted, optionally Huffman-encoded XML and back, so FromStream
 * must be told whether ToStream compressed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using Miralor.Utils;

namespace ConfigFile
{
    // implements the missing rectangle type
    [Serializable]
    public class Rect
    {
        /// <summary>
        /// Only these four fields are serialized; every property below is XmlIgnore and derived
        /// from them.
        /// </summary>
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rect(Rect r)
        {
            X = r.X;
            Y = r.Y;
            Width = r.Width;
            Height = r.Height;
        }

        /// <summary>
        /// Left and Top equal X and Y for a System.Drawing.Rectangle, so this is a field-for-field
        /// copy.
        /// </summary>
        public Rect(Rectangle r)
        {
            X = r.Left;
            Y = r.Top;
            Width = r.Width;
            Height = r.Height;
        }

        /// <summary>
        /// Width and Height are signed differences, so a second point left of or above the first
        /// gives negative sizes, e.g. (10,10) to (4,20) yields W=-6 H=10.
        /// </summary>
        public Rect(Point location1, Point location2)
        {
            X = location1.X;
            Y = location1.Y;
            Width = location2.X - location1.X;
            Height = location2.Y - location1.Y;
        }
        public Rect(Point location, Size size)
        {
            X = location.X;
            Y = location.Y;
            Width = size.Width;
            Height = size.Height;
        }

        /// <summary>
        /// decimal.ToInt16 truncates toward zero (2.9 becomes 2) and throws OverflowException
        /// outside -32768..32767, so values beyond that range fail here even though the fields are
        /// int.
        /// </summary>
        public Rect(decimal x, decimal y, decimal width, decimal height)
        {
            X = decimal.ToInt16(x);
            Y = decimal.ToInt16(y);
            Width = decimal.ToInt16(width);
            Height = decimal.ToInt16(height);
        }

        public Rect(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public Rect()
        {
        }

        /// <summary>
        /// Compares all four fields. Both operands must be non-null because their fields are read
        /// directly. Equals and GetHashCode are not overridden, so they keep reference semantics.
        /// </summary>
        public static bool operator ==(Rect r, Rect r2)
        {
            return (r.X == r2.X) && (r.Y == r2.Y) && (r.Width == r2.Width) && (r.Height == r2.Height);
        }
        public static bool operator !=(Rect r, Rect r2)
        {
            return (r.X != r2.X) || (r.Y != r2.Y) || (r.Width != r2.Width) || (r.Height != r2.Height);
        }
        [XmlIgnore]
        public int Left
        {
            get { return X; }
            set { X = value; }
        }
        [XmlIgnore]
        public int Top
        {
            get { return Y; }
            set { Y = value; }
        }
        [XmlIgnore]
        public int Right
        {
            // Moves the right edge while X stays fixed: with X=10, setting Right=50 gives
            // Width=40.
            set { Width = value - X; }
            get { return Width + X; }
        }
        [XmlIgnore]
        public int Bottom
        {
            // Adjusts Height against Y, so Top stays in place.
            set { Height = value - Y; }
            get { return Height + Y; }
        }
        [XmlIgnore]
        public Rectangle rect
        {
            // Builds a new Rectangle on each call, so changing the returned value does not touch
            // this Rect; assign the property to write back.
            get
            {
                Rectangle r = new Rectangle();
                r.X = X;
                r.Y = Y;
                r.Width = Width;
                r.Height = Height;
                return r;
            }
            set
            {
                X = value.X;
                Y = value.Y;
                Width = value.Width;
                Height = value.Height;
            }
        }
        [XmlIgnore]
        public Point location
        {
            get
            {
                Point P = new Point();
                P.X = X;
                P.Y = Y;
                return P;
            }
            // Moves the origin only; Width and Height are kept, so Right and Bottom shift by the
            // same amount.
            set
            {
                X = value.X;
                Y = value.Y;
            }
        }
        [XmlIgnore]
        public Size size
        {
            // Read-only; change Width or Height directly to resize.
            get
            {
                Size Z = new Size();
                Z.Height = Height;
                Z.Width = Width;
                return Z;
            }
        }

        /// <summary>
        /// Clamps against location as the minimum corner and size as absolute maximum coordinates,
        /// not as extents measured from location. The original right and bottom edges are captured
        /// first because X and Y change before Width and Height are recomputed.
        /// </summary>
        public void Clip(Point location, Size size)
        {
            int right = Width + X;
            int bottom = Height + Y;

            // X ends in [location.X, size.Width]; if location.X exceeds size.Width, location.X
            // wins.
            X = (X < size.Width) ? X : size.Width;
            X = (X > location.X) ? (X < size.Width) ? X : size.Width : location.X;

            Y = (Y < size.Height) ? Y : size.Height;
            Y = (Y > location.Y) ? (Y < size.Height) ? Y : size.Height : location.Y;

            // New width is min(right, size.Width) minus the clamped X; when that limit is not past
            // location.X the result is location.X - X, which is zero or negative. Example: X=-5
            // W=30, location (0,0), size (20,100): right=25, X becomes 0, Width = min(25,20) - 0 =
            // 20.
            Width = ((right < size.Width) ? right : size.Width) > location.X ? (((right < size.Width) ? right : size.Width) - X) : (location.X - X);
            // Same rule vertically: Y=10 H=20 with location.Y=0 and size.Height=100 keeps bottom
            // 30, so Height stays 20.
            Height = ((bottom < size.Height) ? bottom : size.Height) > location.Y ? (((bottom < size.Height) ? bottom : size.Height) - Y) : (location.Y - Y);
        }

        public override String ToString()
        {
            // Doubled braces are literal braces, so output looks like {X=1 Y=2 W=3 H=4}.
            return string.Format("{{X={0} Y={1} W={2} H={3}}}", X, Y, Width, Height);
        }
    }

    /// <summary>
    /// Single-precision counterpart of Rect with the same field layout, edge properties and Clip
    /// rule; it has no location property and no ToString override.
    /// </summary>
    [Serializable]
    public class RectF
    {
        public float X;
        public float Y;
        public float Width;
        public float Height;

        public RectF(RectF r)
        {
            X = r.X;
            Y = r.Y;
            Width = r.Width;
            Height = r.Height;
        }

        public RectF(RectangleF r)
        {
            X = r.Left;
            Y = r.Top;
            Width = r.Width;
            Height = r.Height;
        }

        public RectF(PointF location1, PointF location2)
        {
            X = location1.X;
            Y = location1.Y;
            Width = location2.X - location1.X;
            Height = location2.Y - location1.Y;
        }
        public RectF(PointF location, SizeF size)
        {
            X = location.X;
            Y = location.Y;
            Width = size.Width;
            Height = size.Height;
        }

        public RectF(decimal x, decimal y, decimal width, decimal height)
        {
            // decimal.ToSingle rounds to the nearest float, so values with many significant digits
            // lose precision.
            X = decimal.ToSingle(x);
            Y = decimal.ToSingle(y);
            Width = decimal.ToSingle(width);
            Height = decimal.ToSingle(height);
        }

        public RectF(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public RectF()
        {
        }

        public static bool operator ==(RectF r, RectF r2)
        {
            // Uses exact float equality per field, so values that differ only by rounding compare
            // unequal; both operands must be non-null.
            return (r.X == r2.X) && (r.Y == r2.Y) && (r.Width == r2.Width) && (r.Height == r2.Height);
        }
        public static bool operator !=(RectF r, RectF r2)
        {
            return (r.X != r2.X) || (r.Y != r2.Y) || (r.Width != r2.Width) || (r.Height != r2.Height);
        }
        [XmlIgnore]
        public float Left
        {
            get { return X; }
            set { X = value; }
        }
        [XmlIgnore]
        public float Top
        {
            get { return Y; }
            set { Y = value; }
        }
        [XmlIgnore]
        public float Right
        {
            set { Width = value - X; }
            get { return Width + X; }
        }
        [XmlIgnore]
        public float Bottom
        {
            set { Height = value - Y; }
            get { return Height + Y; }
        }
        [XmlIgnore]
        public RectangleF rect
        {
            get
            {
                RectangleF r = new RectangleF();
                r.X = X;
                r.Y = Y;
                r.Width = Width;
                r.Height = Height;
                return r;
            }
            set
            {
                X = value.X;
                Y = value.Y;
                Width = value.Width;
                Height = value.Height;
            }
        }

        [XmlIgnore]
        public SizeF size
        {
            get
            {
                SizeF Z = new SizeF();
                Z.Height = Height;
                Z.Width = Width;
                return Z;
            }
        }

        // Clip between Location and Size
        public void Clip(PointF location, SizeF size)
        {
            // Same clamping as Rect.Clip: edges are captured, X and Y are clamped to [location,
            // size], then extents are recomputed against min(edge, size).
            float right = Width + X;
            float bottom = Height + Y;

            X = (X < size.Width) ? X : size.Width;
            X = (X > location.X) ? (X < size.Width) ? X : size.Width : location.X;

            Y = (Y < size.Height) ? Y : size.Height;
            Y = (Y > location.Y) ? (Y < size.Height) ? Y : size.Height : location.Y;

            Width =      ((right < size.Width)  ? right  : size.Width)  > location.X ? (((right < size.Width)  ? right  : size.Width)  - X) : (location.X - X);
            Height = ((bottom < size.Height) ? bottom : size.Height) > location.Y ? (((bottom < size.Height) ? bottom : size.Height) - Y) : (location.Y - Y);
        }
    }

    /// <summary>
    /// Points is the only serialized member; Count and both bounds helpers are XmlIgnore.
    /// </summary>
    [Serializable]
    public class Polygon
    {
        public Point[] Points;

        /// <summary>
        /// Copies through the array constructor, so the new polygon owns a separate array; a null
        /// polygon, null Points or an empty array leaves Points null.
        /// </summary>
        public Polygon(Polygon polygon)
        {
            if ((object)polygon != null)
            {
                if (polygon.Points != null)
                {
                    Polygon P2 = new Polygon(polygon.Points);
                    Points = P2.Points;
                }
            }
        }

        /// <summary>
        /// Copies element by element into a fresh array. An empty input leaves Points null rather
        /// than zero-length, and Count reports that as 0.
        /// </summary>
        public Polygon(Point[] points)
        {
            if (points != null)
            {
                int Len = points.Length;
                if (Len != 0)
                {
                    Point[] P3 = new Point[Len];
                    Points = P3;
                    for (int s = 0; s < points.Length; ++s)
                        P3[s] = points[s];
                }
            }
        }

        /// <summary>
        /// Allocates Len points, all (0,0); a negative Len throws.
        /// </summary>
        public Polygon(int Len)
        {
            Points = new Point[Len];
        }

        public Polygon()
        {
            Points = null;
        }
        /// <summary>
        /// Equal only when both point lists have the same length and the same points in order; a
        /// null operand is equal only to null, one with null Points gives false.
        /// </summary>
        public static bool operator == (Polygon polygon, Polygon polygon2)
        {
            if ((object)polygon == null || (object)polygon2 == null)
                return (object)polygon == (object)polygon2;
            if ((object)polygon2 != null)
            {
                if (polygon2.Points != null && polygon.Points != null)
                {
                    Point[] P = polygon.Points;
                    int Len = P.Length;
                    if (polygon2.Points.Length == Len)
                    {
                        for (int s = 0; s < Len; ++s)
                        {
                            if (P[s] != polygon2.Points[s])
                                return false;
                        }
                        return true;
                    }
                }
            }
            return false;
        }
        public static bool operator != (Polygon polygon, Polygon polygon2)
        {
            // Handles a null right operand before delegating; otherwise it is the exact negation
            // of ==, so two polygons whose Points are both null compare not-equal.
            if ((object)polygon2 == null)
                return (object)polygon != null;
            return !(polygon == polygon2);
        }

        [XmlIgnore]
        public int Count
        {
            get 
            {
                if (Points != null)
                    return Points.Length;
                else
                    return 0;
            }
        }

        [XmlIgnore]
        public Rectangle BoundsRect
        {
            get
            {
                if (Count == 0)
                    return new Rectangle(0, 0, 0, 0);

                // Extremes start at the opposite int limits so the first point sets all four.
                // Example: (2,5) and (7,1) give Left 2, Right 7, Top 1, Bottom 5, hence
                // Rectangle(2,1,5,4); width is max minus min with no +1.
                int Top = int.MaxValue, Left = int.MaxValue;
                int Bottom = int.MinValue, Right = int.MinValue;
                for (int i = 0; i < Points.Length; i++)
                {
                    Left = ((Left < Points[i].X))  ? Left : Points[i].X;
                    Right = ((Right > Points[i].X)) ? Right : Points[i].X;
                    Top = ((Top < Points[i].Y)) ? Top : Points[i].Y;
                    Bottom = ((Bottom > Points[i].Y)) ? Bottom : Points[i].Y;
                }
                return new Rectangle(Left, Top, Right - Left, Bottom - Top);
            }          
        }
        [XmlIgnore]
        public Rectangle SplineBoundsRect
        {
            get
            {
                // A closed curve needs at least three points; fewer yield an empty rectangle.
                if ((Count == 0) || (Points.Length < 3))
                    return new Rectangle(0, 0, 0, 0);
            
                System.Drawing.Drawing2D.GraphicsPath Path1 = new System.Drawing.Drawing2D.GraphicsPath();
                Path1.Reset();
                Path1.StartFigure();
                Point[] p = Points;
                PointF[] PP = new PointF[p.Length];
                for (int i = 0; i < p.Length; i++)
                    PP[i] = new PointF((float)Points[i].X, (float)p[i].Y);
                // AddClosedCurve fits a closed cardinal spline through the points, so the bounds
                // can extend past the points themselves.
                Path1.AddClosedCurve(PP);
                Path1.CloseFigure();

                RectangleF rectF = Path1.GetBounds();
                // Width and height grow by one before rounding, unlike BoundsRect, so a curve
                // spanning x 0..10 reports width 11.
                rectF.Width += 1;
                rectF.Height += 1;
                // Math.Round uses banker's rounding on exact halves, e.g. 2.5 becomes 2 and 3.5
                // becomes 4.
                Rectangle Rect = new Rectangle((int)Math.Round(rectF.X), (int)Math.Round(rectF.Y), (int)Math.Round(rectF.Width), (int)Math.Round(rectF.Height));
                return Rect;
            }          
        }
    }

    [Serializable]
    public class PolygonF
    {
        public PointF[] Points;

        public PolygonF(PolygonF polygon)
        {
            if ((object)polygon != null)
            {
                if (polygon.Points != null)
                {
                    PolygonF P2 = new PolygonF(polygon.Points);
                    Points = P2.Points;
                }
            }
        }

        /// <summary>
        /// Same copy rule as Polygon: fresh array, and null or empty input leaves Points null.
        /// </summary>
        public PolygonF(PointF[] points)
        {
            if (points != null)
            {
                int Len = points.Length;
                if (Len != 0)
                {
                    PointF[] P3 = new PointF[Len];
                    Points = P3;
                    for (int s = 0; s < points.Length; ++s)
                        P3[s] = points[s];
                }
            }
        }

        public PolygonF(int Len)
        {
            Points = new PointF[Len];
        }

        public PolygonF()
        {
            Points = null;
        }
        /// <summary>
        /// Compares against a raw PointF array, not another PolygonF. Both points and
        /// polygon.Points must be non-null, and each element must match exactly.
        /// </summary>
        public static bool operator ==(PolygonF polygon, PointF[] points)
        {
            int Len = points.Length;
            if (Len == polygon.Points.Length)
            {
                for (int s = 0; s < Len; ++s)
                {
                    if (polygon.Points[s] != points[s])
                        return false;
                }
                return true;
            }
            return false;
        }
        public static bool operator !=(PolygonF polygon, PointF[] points)
        {
            return !(polygon == points);
        }

        [XmlIgnore]
        public int Count
        {
            // Reads Points.Length with no null check, so Points must be set; constructing from an
            // empty array or with no arguments leaves it null.
            get { return Points.Length; }
        }
    }

    public partial class ConfigBase
    {
        /// <summary>
        /// Starts valid, with no error and no serializer; the filename is only stored and is first
        /// opened in LoadData.
        /// </summary>
        public ConfigBase(string _filename)
        {
            filename = _filename;
            valid = true;
            errorMessage = null;
            serializer = null;
        }

        public bool Valid { get { return valid; } }
        public string Filename { get { return filename; } }
        public string ErrorMessage { get { return errorMessage; } }

        /// <summary>
        /// Does nothing when Src is missing. An existing Dest has its attributes reset to Normal so
        /// a read-only file can be deleted, which lets File.Copy run without its overwrite flag.
        /// </summary>
        public static void CopyFile(string Src, string Dest)
        {
            if (File.Exists(Src))
            {
                if (File.Exists(Dest))
                {
                    File.SetAttributes(Dest, FileAttributes.Normal);
                    File.Delete(Dest);
                }
                File.Copy(Src, Dest);
            }
        }

        /// <summary>
        /// Attributes are reset first so read-only files can be deleted; a missing file is ignored.
        /// </summary>
        public static void DeleteFile(string Src)
        {
            if (File.Exists(Src))
            {
                File.SetAttributes(Src, FileAttributes.Normal);
                File.Delete(Src);
            }
        }

        /// <summary>
        /// Steps through InnerException links, counting tiers, until it reaches the innermost
        /// exception or tier 32, which bounds the walk on very deep chains.
        /// </summary>
        protected void DumpException(Exception ex, int tier)
        {
            if (ex.InnerException != null)
            {
                while (tier < 32)
                {
                    ++tier;
                    ex = ex.InnerException;
                    if (ex.InnerException == null)
                        break;
                }
            }
        }

        protected void WriteExceptionInfo(Exception ex)
        {
        }

        /// <summary>
        /// Passes null overrides so the default XML mapping of d's type is used.
        /// </summary>
        protected void SaveData(object d)
        {
            SaveData(d, (XmlAttributeOverrides)null);
        }

        protected object LoadData(Type type)
        {
            StreamReader reader = null;

            string FN = filename;

            // Switches to the .bak sibling only when the main file exists but is empty and the
            // backup has content. A missing main file is still opened, fails in the try block and
            // sets errorMessage.
            if (File.Exists(FN)) 
            {
                FileInfo FI = new FileInfo(FN);
                if (FI.Length == 0)
                {
                    // Path.ChangeExtension replaces the last extension, e.g. settings.xml becomes
                    // settings.bak.
                    string BakFN = Path.ChangeExtension(FN, ".bak");
                    if (File.Exists(BakFN))
                    {
                        FileInfo FIB = new FileInfo(BakFN);
                        if (FIB.Length > 0)
                            FN = BakFN;
                    }
                }
            }

            object result = null;
            try
            {
                // This local hides the serializer field, which LoadData leaves unchanged.
                XmlSerializer serializer = new XmlSerializer(type);
                reader = new StreamReader(FN);
                // Reduces the full type name to its last dotted segment, e.g. ConfigFile.Settings
                // becomes Settings, for matching against the root element tag.
                string Name = type.ToString();
                string[] Ns = Name.Split('.');
                if (Ns != null)
                {
                    int N = Ns.Length;
                    if (N > 0)
                        Name = Ns[N - 1];
                }
                
                // The first line is skipped, and the second must open the root element, which
                // holds when a one-line XML declaration precedes the root tag. A file with fewer
                // than two lines gives null here, StartsWith throws, and the catch records the
                // message.
                string s = reader.ReadLine(); // Version //
                s = reader.ReadLine();
                if (s.StartsWith("<" + Name))
                {
                    // Reopens the file because two lines were already consumed and the serializer
                    // must start at the declaration. If the root check fails, result stays null
                    // and errorMessage is not set.
                    reader.Close();
                    reader = new StreamReader(FN);

                    result = serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    DumpException(ex.InnerException, 1);

                errorMessage = ex.Message;
            }
            // Wrapped in try because reader is still null when the StreamReader constructor threw.
            try { reader.Close(); }
            catch (Exception) { }

            return result;
        }

        /// <summary>
        /// Returns null while valid is false. The uncompressed result is left positioned at its
        /// end, so readers must reset Position, as FromStream does.
        /// </summary>
        protected MemoryStream ToStream(object d, bool Compress)
        {
            if (!valid)
                return null;
            
            MemoryStream basestream = new MemoryStream();
            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(d.GetType());
            // XmlSerializer writes indented XML; the loop below compacts it before any encoding.
            serializer.Serialize(basestream, d);

            basestream.Position = 0;
            // State 0 copies bytes, and a carriage return (13) switches to 1. In state 1 the next
            // line feed (10) switches to 2 and is dropped by continue, which jumps to the read in
            // the loop condition. State 2 drops spaces (32) and returns to 0 at the first other
            // byte, which is written. So '<a>' CR LF two spaces '<b>' becomes '<a>' CR '<b>'.
            byte state = 0;
            int b = basestream.ReadByte();
            
            if (b >= 0)
            {
                do
                {
                    switch (state)
                    {
                        case 0:
                            if (b == 13) // first cariage return/newline
                            {
                                state = 1;
                                break;
                            }
                            break;
                        case 1:
                            if (b == 10)
                            {
                                state = 2;
                                continue;
                            }
                            break;
                        case 2:
                            if (b != 32)
                                state = 0;
                            else
                                continue;
                            break;
                   }
                    if (state != 2) // remove leading blanks after a "newline" is detected
                        stream.WriteByte((byte)b);
                }
                while ((b = basestream.ReadByte()) >= 0);
            }
            if (!Compress)
                return stream;

            // The encoder is built from the compacted stream before both intermediate streams are
            // closed; the result is EncodeToStream's output cast to MemoryStream, which throws
            // InvalidCastException for any other Stream type.
            Huffman enc = new Huffman(stream);
            basestream.Close();
            stream.Close();
            basestream.Dispose();
            stream.Dispose();

            return (MemoryStream)enc.EncodeToStream();
        }

        /// <summary>
        /// Compressed must match the flag given to ToStream. Any failure, including in decoding, is
        /// caught and gives null, and unlike LoadData it leaves errorMessage untouched.
        /// </summary>
        protected object FromStream(MemoryStream stream, bool Compressed, Type type)
        {
            Huffman dec = null;
            if (Compressed)
                dec = new Huffman();

            object result = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(type);

                MemoryStream s1;
                if (Compressed)
                    s1 = (MemoryStream)dec.Decode(stream);
                else
                    s1 = stream;

                // Rewinds because ToStream's uncompressed output ends positioned after its last
                // byte.
                s1.Position = 0;
                result = serializer.Deserialize(s1);
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    DumpException(ex.InnerException, 1);
            }
            return result;
        }

        protected string filename;
        protected string ID;
        /// <summary>
        /// Set by LoadData from a caught exception's message; only the constructor clears it.
        /// </summary>
        protected string errorMessage;
        /// <summary>
        /// Gates ToStream; the constructor sets it true.
        /// </summary>
        protected bool valid;
        protected XmlSerializer serializer;
    }
}
