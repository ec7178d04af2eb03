/*
 * Holds fixed bounds for two y axes plus a one-axis flag. NewPlus10 widens the given bounds by
 * lowering each minimum and raising each maximum, proportionally for large values and by a flat 10
 * otherwise.
 */
using System;

namespace CompactPlusConnect
{
    public class YAxesBounds
    {
        /// <summary>
        /// Threshold of 100 that separates proportional padding from the flat 10-unit step.
        /// </summary>
        private const double min = 100;

        public readonly double y1Min;
        public readonly double y1Max;
        public readonly double y2Min;
        public readonly double y2Max;
        /// <summary>
        /// Passed through unchanged by NewPlus10.
        /// </summary>
        public readonly bool useOneAxis;

        public YAxesBounds(double y1Min, double y1Max, double y2Min, double y2Max, bool useOneAxis)
        {
            this.y1Min = y1Min;
            this.y1Max = y1Max;
            this.y2Min = y2Min;
            this.y2Max = y2Max;
            this.useOneAxis = useOneAxis;
        }

        public static YAxesBounds NewPlus10(double y1Min, double y1Max, double y2Min, double y2Max, bool useOneAxis)
        {
            return new YAxesBounds(Minus10Percent(y1Min),
                                    Plus10Percent(y1Max),
                                    Minus10Percent(y2Min),
                                    Plus10Percent(y2Max),
                                    useOneAxis);
        }

        public static double Plus10Percent(double d)
        {
            // Tests d itself, not its magnitude, so -200 takes the flat step to -190, while 200
            // becomes 220 and 100 becomes 110.
            if (d > min)
            {
                return d * 1.1;
            }
            else
            {
                return d + 10;
            }
        }

        /// <summary>
        /// Uses the absolute value, so large negatives also scale, e.g. -200 becomes -220 and 200
        /// becomes 180; values within ±100 drop by 10, e.g. 5 becomes -5.
        /// </summary>
        public static double Minus10Percent(double d)
        {
            if (Math.Abs(d) > min)
            {
                return d - Math.Abs(d) * 0.1;
            }
            else
            {
                return d - 10;
            }
        }

    }
}
