using System;
using CompactPlusConnect.Util;

namespace CompactPlusConnect
{
    /// <summary>
    /// A range: x is the minimum, y the maximum.
    /// </summary>
    public class DoublePair
    {
        public double x;
        public double y;

        public DoublePair(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// The range that covers both.
        /// </summary>
        public DoublePair MinMax(DoublePair other)
        {
            return new DoublePair(Math.Min(x, other.x), Math.Max(y, other.y));
        }

        public static DoublePair CelsiusToFahrenheit(DoublePair pair)
        {
            return new DoublePair(ConvertUtil.CelsiusToFahrenheit(pair.x), ConvertUtil.CelsiusToFahrenheit(pair.y));
        }
    }
}
