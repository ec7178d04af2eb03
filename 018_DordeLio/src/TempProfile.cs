/*
 * Samples a straight line between two integer points for a profile: one point per unit step along
 * the longer axis, with the other coordinate interpolated as a float. Changing P1 or P2 to a
 * different point rebuilds Points and Data at the new length and sets Valid to false.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DordeLio
{
    public class TempProfile
    { 
        public float[] Data;
        public PointF[] Points;
        public bool ShowInDiagramHorz, ShowInDiagramVert;
        private bool valid;
        private Point p1, p2;
        private int length;
        
        public Point P1
        {
            get
            {
                return p1;
            }
            set
            {
                if (value != p1)
                {
                    p1 = value;
                    CalcPointsAtLine();
                }
            }
        }
        public Point P2
        {
            get
            {
                return p2;
            }
            set
            {
                if (value != p2)
                {
                    p2 = value;
                    CalcPointsAtLine();
                }
            }
        }
        public Int32 Length
        {
            get
            {
                return Points.Length;
            }
        }
        public bool Valid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return valid;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                valid = value;
            }
        }
        /// <summary>
        /// Length is max(|dx|, |dy|) + 1. From (0,0) to (4,2) the x axis leads and the slope is
        /// 0.5, giving (0,0), (1,0.5), (2,1), (3,1.5), (4,2).
        /// </summary>
        private void CalcPointsAtLine()
        {
            valid = false;
            Int32 len;
            Int32 i;
            Int32 dx = p2.X - p1.X;
            Int32 dy = p2.Y - p1.Y;
            Int32 x = 0, y = 0;
            float invSlope;
            Int32 absDx = Math.Abs(dx);
            Int32 absDy = Math.Abs(dy);
            Int32 sx = 1;
            // A zero difference counts as negative, which does not matter because that axis then
            // never steps.
            if (dx <= 0) sx = -sx;
            Int32 sy = 1;
            if (dy <= 0) sy = -sy;
            Int32 maxXY;
            if (absDx <= absDy) maxXY = absDy; else maxXY = absDx;
            len = maxXY + 1;
            Points = new PointF[len];
            Data = new float[len];
            PointF p = new PointF(p1.X, p1.Y);
            PointF q = p;
            if (absDx > absDy)
            {
                invSlope = Math.Abs((float)dy / dx) * sy;
                for (i = 0; i < len; i++)
                {
                    Points[i].X = (float)q.X + x;
                    Points[i].Y = (float)q.Y + (i * invSlope);              
                    x += sx;
                }
            }
            else
            {
                // When both points are equal, dy is 0, so the slope is 0 and the single point is
                // p1.
                invSlope = (dy == 0) ? 0f : Math.Abs((float)dx / dy) * sx;
                for (i = 0; i < len; i++)
                {
                    Points[i].X = (float)q.X + (i * invSlope);
                    Points[i].Y = (float)q.Y + y;
                    y += sy;
                }
            }
        }
    }
}
