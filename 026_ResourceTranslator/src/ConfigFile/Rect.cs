using System;
using System.Drawing;

namespace ConfigFile
{
    // window rectangle as kept in the configuration file
    [Serializable]
    public class Rect
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        /// <summary>
        /// Point and Size are structs, so later changes to the originals do not reach this Rect.
        /// </summary>
        public Rect(Point location, Size size)
        {
            X = location.X;
            Y = location.Y;
            Width = size.Width;
            Height = size.Height;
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
    }
}
