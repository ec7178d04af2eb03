/*
 * Holds immutable points of two, three or four double components, ordered by their x value alone.
 * It also has helpers that build point arrays or lists from parallel x/y/... arrays or lists, or
 * from a chart DataPointCollection, and pull one component back out as a double array. Since the
 * fields are readonly, the editing helpers (Add, RemoveAt, Removes, set) return new arrays or swap
 * in new point instances instead of changing a point. Add, Find and FindIndex scan by x, so they
 * rely on the caller keeping the collections in ascending x order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace CompactPlusConnect.CTRatio
{
    /// <summary>
    /// Two-component point; instances are never changed after construction.
    /// </summary>
    public class D2Point : IComparable<D2Point>
    {
        public readonly double x;
        public readonly double y;
        
        public D2Point(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// Orders by x only, so two points with the same x but different y compare as equal and
        /// Array.Sort may leave them in either order.
        /// </summary>
        public int CompareTo(D2Point other)
        {
            // If either x is NaN, the difference is NaN and all three comparisons are false, so
            // the final branch throws instead of returning an order.
            double delta = this.x - other.x;
            if (delta < 0) return -1;
            else if (delta > 0) return 1;
            else if (delta == 0) return 0;
            else throw new ArgumentException("this or other is NaN");
        }

        /// <summary>
        /// Pairs values by index, so xpoints[i] and ypoints[i] become points[i]; empty arrays give
        /// an empty result.
        /// </summary>
        public static D2Point[] Combine(double[] xpoints, double[] ypoints)
        {
            if (xpoints.Length != ypoints.Length) throw new ArgumentException(string.Format("xpoint length is {0}, ypoint length is {1}, but should be equal.", xpoints.Length, ypoints.Length));
            D2Point[] points = new D2Point[xpoints.Length];
            for(int i = 0; i < xpoints.Length; i++) {
                points[i] = new D2Point(xpoints[i], ypoints[i]);
            }
            return points;

        }

        /// <summary>
        /// Reads each chart DataPoint's XValue and only the first entry of its YValues; any further
        /// Y values are dropped.
        /// </summary>
        public static D2Point[] Convert(DataPointCollection dpc) {
            D2Point[] points = new D2Point[dpc.Count];

            for (int i = 0; i < dpc.Count; i++) {
                points[i] = new D2Point(dpc[i].XValue, dpc[i].YValues[0]);
            }
            return points; 
        }

        /// <summary>
        /// Same pairing as the array overload, but for lists; it still returns an array.
        /// </summary>
        internal static D2Point[] Combine(List<double> xpoints, List<double> ypoints) {
            if (xpoints.Count != ypoints.Count) throw new ArgumentException(string.Format("xpoint length is {0}, ypoint length is {1}, but should be equal.", xpoints.Count, ypoints.Count));
            D2Point[] points = new D2Point[xpoints.Count];
            for (int i = 0; i < xpoints.Count; i++) {
                points[i] = new D2Point(xpoints[i], ypoints[i]);
            }
            return points;
        }
    }

    /// <summary>
    /// Three-component point; like D2Point, it compares on x only.
    /// </summary>
    public class D3Point : IComparable<D3Point>
    {
        public readonly double x;
        public readonly double y;
        public readonly double z;

        public D3Point(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Throws for a NaN x, in the same way as D2Point.CompareTo.
        /// </summary>
        public int CompareTo(D3Point other)
        {
            double delta = this.x - other.x;
            if (delta < 0) return -1;
            else if (delta > 0) return 1;
            else if (delta == 0) return 0;
            else throw new ArgumentException("this or other is NaN");
        }

        /// <summary>
        /// Builds points[i] from the i-th entry of each array; it throws ArgumentException when the
        /// x and y lengths differ.
        /// </summary>
        public static D3Point[] Combine(double[] xpoints, double[] ypoints, double[] zpoints)
        {
            if (xpoints.Length != ypoints.Length) throw new ArgumentException(string.Format("xpoint length is {0}, ypoint length is {1}, but should be equal.", xpoints.Length, ypoints.Length));
            D3Point[] points = new D3Point[xpoints.Length];
            for(int i = 0; i < xpoints.Length; i++) {
                points[i] = new D3Point(xpoints[i], ypoints[i], zpoints[i]);
            }
            return points;
        }

        /// <summary>
        /// List version of Combine; it returns a List rather than an array, which suits the
        /// List-based FindIndex helper.
        /// </summary>
        internal static List<D3Point> Combine(List<double> xpoints, List<double> ypoints, List<double> zpoints) {
            if (xpoints.Count != ypoints.Count) throw new ArgumentException(string.Format("xpoint length is {0}, ypoint length is {1}, but should be equal.", xpoints.Count, ypoints.Count));
            List<D3Point> points = new List<D3Point>();
            for (int i = 0; i < xpoints.Count; i++) {
                points.Add(new D3Point(xpoints[i], ypoints[i], zpoints[i]));
            }
            return points;
        }
    }

    /// <summary>
    /// Four-component point (x, y, u, v); the indexer and the set helper address the components as
    /// 0 to 3 in that order.
    /// </summary>
    public class D4Point : IComparable<D4Point>
    {
        public readonly double x;
        public readonly double y;
        public readonly double u;
        public readonly double v;

        public D4Point(double x, double y, double u, double v)
        {
            this.x = x;
            this.y = y;
            this.u = u;
            this.v = v;
        }

        /// <summary>
        /// Compares on x only; a NaN x throws ArgumentException.
        /// </summary>
        public int CompareTo(D4Point other)
        {
            double delta = this.x - other.x;
            if (delta < 0) return -1;
            else if (delta > 0) return 1;
            else if (delta == 0) return 0;
            else throw new ArgumentException("this or other is NaN");
        }

        public static D4Point[] Combine(double[] xpoints, double[] ypoints, double[] upoints, double[] vpoints)
        {
            if (xpoints.Length != ypoints.Length) throw new ArgumentException(string.Format("xpoint length is {0}, ypoint length is {1}, but should be equal.", xpoints.Length, ypoints.Length));
            D4Point[] points = new D4Point[xpoints.Length];
            for(int i = 0; i < xpoints.Length; i++) {
                points[i] = new D4Point(xpoints[i], ypoints[i], upoints[i], vpoints[i]);
            }
            return points;
        }

        /// <summary>
        /// Returns a List, which is the type that Find, FindIndex, set and the List extractors
        /// take.
        /// </summary>
        internal static List<D4Point> Combine(List<double> xpoints, List<double> ypoints, List<double> upoints, List<double> vpoints) {
            if (xpoints.Count != ypoints.Count) throw new ArgumentException(string.Format("xpoint length is {0}, ypoint length is {1}, but should be equal.", xpoints.Count, ypoints.Count));
            List<D4Point> points = new List<D4Point>();
            for (int i = 0; i < xpoints.Count; i++) {
                points.Add(new D4Point(xpoints[i], ypoints[i], upoints[i], vpoints[i]));
            }
            return points;
        }

        /// <summary>
        /// Read-only access by position: 0 is x, 1 is y, 2 is u and 3 is v, so p[2] == p.u. It uses
        /// the same numbering as set's valueIndex.
        /// </summary>
        public double this[int i] {
            get {
                switch (i) {
                    case 0: return x;
                    case 1: return y;
                    case 2: return u;
                    case 3: return v;
                    default: throw new IndexOutOfRangeException("expected index from 0 to 3, but was " + i);
                }
            }
        }
    }

    /// <summary>
    /// Extension methods that copy one component per point into a new array, or edit point
    /// collections in ways that keep x order.
    /// </summary>
    public static class DPointArrayExtensions
    {
        //D2Point
        public static double[] XValues(this D2Point[] points) {
            // The result has the same length and order as the input, so xValues[i] belongs to
            // points[i].
            double[] xValues = new double[points.Length];
            for (int i = 0; i < points.Length; i++) {
                xValues[i] = points[i].x;
            }
            return xValues;
        }


        public static double[] YValues(this D2Point[] points) {
            double[] yValues = new double[points.Length];
            for (int i = 0; i < points.Length; i++) {
                yValues[i] = points[i].y;
            }
            return yValues;
        }

        /// <summary>
        /// Gives a Count×2 matrix with x in column 0 and y in column 1; an empty list gives a 0×2
        /// array.
        /// </summary>
        public static double[,] ToDoubleArray(this List<D2Point> points) {
            double[,] doubles = new double[points.Count, 2];
            int row = 0;
            foreach (var point in points) {
                doubles[row, 0] = point.x;
                doubles[row, 1] = point.y;
                row++;
            }
            return doubles;
        }

        //D3Point
        public static double[] XValues(this D3Point[] points) {
            double[] xValues = new double[points.Length];
            for (int i = 0; i < points.Length; i++) {
                xValues[i] = points[i].x;
            }
            return xValues;
        }

        public static double[] YValues(this D3Point[] points) {
            double[] yValues = new double[points.Length];
            for (int i = 0; i < points.Length; i++) {
                yValues[i] = points[i].y;
            }
            return yValues;
        }

        public static double[] ZValues(this D3Point[] points) {
            double[] zValues = new double[points.Length];
            for (int i = 0; i < points.Length; i++) {
                zValues[i] = points[i].z;
            }
            return zValues;
        }

        //D4Point
        public static double[] XValues(this D4Point[] points) {
            double[] xValues = new double[points.Length];
            for (int i = 0; i < points.Length; i++) {
                xValues[i] = points[i].x;
            }
            return xValues;
        }

        public static double[] YValues(this D4Point[] points) {
            double[] yValues = new double[points.Length];
            for (int i = 0; i < points.Length; i++) {
                yValues[i] = points[i].y;
            }
            return yValues;
        }

        public static double[] UValues(this D4Point[] points) {
            double[] uValues = new double[points.Length];
            for (int i = 0; i < points.Length; i++) {
                uValues[i] = points[i].u;
            }
            return uValues;
        }

        public static double[] VValues(this D4Point[] points) {
            double[] vValues = new double[points.Length];
            for (int i = 0; i < points.Length; i++) {
                vValues[i] = points[i].v;
            }
            return vValues;
        }

        /// <summary>
        /// These List&lt;D4Point&gt; overloads mirror the array versions above.
        /// </summary>
        public static double[] XValues(this List<D4Point> points) {
            double[] xValues = new double[points.Count];
            for (int i = 0; i < points.Count; i++) {
                xValues[i] = points[i].x;
            }
            return xValues;
        }

        public static double[] YValues(this List<D4Point> points) {
            double[] yValues = new double[points.Count];
            for (int i = 0; i < points.Count; i++) {
                yValues[i] = points[i].y;
            }
            return yValues;
        }

        public static double[] UValues(this List<D4Point> points) {
            double[] uValues = new double[points.Count];
            for (int i = 0; i < points.Count; i++) {
                uValues[i] = points[i].u;
            }
            return uValues;
        }

        public static double[] VValues(this List<D4Point> points) {
            double[] vValues = new double[points.Count];
            for (int i = 0; i < points.Count; i++) {
                vValues[i] = points[i].v;
            }
            return vValues;
        }

        /// <summary>
        /// Returns the first point in list order whose x is at most the given x, not the nearest
        /// one. For x values [1,2,3] and x=2.5 it returns the point with x=1; it returns null if
        /// every x is larger.
        /// </summary>
        public static D4Point Find(this List<D4Point> points, double x) {
            foreach(var point in points) {
                if (point.x <= x) return point;
            }
            return null;
        }

        /// <summary>
        /// Returns the index of the first point with x &gt;= the given x, or -1 if none. For x
        /// values [1,2,3] and x=2.5 it returns 2.
        /// </summary>
        public static int FindIndex(this List<D3Point> points, double x) {
            for(int i = 0; i < points.Count; i++) {
                if (points[i].x >= x) return i;
            }
            return -1;
        }

        /// <summary>
        /// Same search as the D3Point overload; on an ascending list it gives the insertion
        /// position for x.
        /// </summary>
        public static int FindIndex(this List<D4Point> points, double x) {
            for (int i = 0; i < points.Count; i++) {
                if (points[i].x >= x) return i;
            }
            return -1;
        }

        /// <summary>
        /// Returns a new array one shorter than the input; the input array is left as it is.
        /// </summary>
        public static D4Point[] RemoveAt(this D4Point[] points, int index) {
            // An index outside 0..Length-1 gives null, not the original array, so callers must
            // check for null.
            if (index < 0 || index > points.Length - 1) {
                //NO-OP if trying to remove non-existant item
                return null;
            } else {
                D4Point[] newPoints = new D4Point[points.Length - 1];
                // Example: for length 5 and index 2, this copies elements 0 and 1.
                Array.Copy(points, 0, newPoints, 0, index); //up until index
                // This then copies elements 3 and 4 into slots 2 and 3, closing the gap.
                Array.Copy(points, index + 1, newPoints, index, points.Length - index - 1); //after index
                return newPoints;
            }
        }

        /// <summary>
        /// Keeps, in their original order, every point whose position is not listed in indexes; the
        /// output length is points.Length minus indexes.Count.
        /// </summary>
        public static D4Point[] Removes(this D4Point[] points, List<int> indexes) {
            // More indexes than points gives null.
            if (points.Length < indexes.Count) {
                return null;
            } else {
                D4Point[] newPoints = new D4Point[points.Length - indexes.Count];
                int count = 0;
                for(int i = 0;i < points.Length; i++) {
                    // List.Contains scans the whole index list for each point. If indexes holds
                    // duplicates or out-of-range values, fewer points are skipped than the array
                    // has room for, and the write throws IndexOutOfRangeException.
                    if (!indexes.Contains(i)) { 
                        newPoints[count++] = points[i];
                    }
                }
                if(count < points.Length - indexes.Count) {
                    return null;
                }
                return newPoints;
            }
        }
        /// <summary>
        /// Returns a new array one longer than the input, with point inserted before the first
        /// element whose x is &gt;= point.x.
        /// </summary>
        public static D4Point[] Add(this D4Point[] points, D4Point point) {
            D4Point[] newPoints = new D4Point[points.Length + 1];
            bool inserted = false;
            for (int i = 0; i < points.Length; i++) {
                if (inserted) {
                    newPoints[i+1] = points[i];
                } else { 
                    // Ties put the new point before existing points with equal x. For x values
                    // [1,3,5], adding x=3 gives [1,new 3,3,5]; after insertion every later element
                    // shifts one slot right.
                    if (points[i].x >= point.x) {
                        newPoints[i] = point;
                        newPoints[i+1] = points[i];
                        inserted = true;
                    } else {
                        newPoints[i] = points[i];
                    }
                }
            }
            // If every x is smaller, or the array is empty, the point goes in the last slot.
            if (!inserted) { //otherwise it went at the end
                newPoints[newPoints.Length - 1] = point;
            }
            return newPoints;
        }

        /// <summary>
        /// Changes one component of the point at pointIndex: valueIndex 0..3 maps to x, y, u, v, as
        /// in the D4Point indexer. Any other valueIndex stores an unchanged copy.
        /// </summary>
        public static void set(this List<D4Point> points, int pointIndex, int valueIndex, double value) {
            D4Point point = points[pointIndex];
            double x = valueIndex == 0 ? value : point.x;
            double y = valueIndex == 1 ? value : point.y;
            double u = valueIndex == 2 ? value : point.u;
            double v = valueIndex == 3 ? value : point.v;
            // Because the fields are readonly, the list slot gets a new D4Point; other references
            // to the old instance still see the old values.
            points[pointIndex] = new D4Point(x, y, u, v);
        }
    }
}
