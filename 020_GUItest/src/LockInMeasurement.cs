using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace GUI_test
{
    /// <summary>
    /// Lock-in accumulator. Each frame adds v*sin and v*cos of the reference at option.frequency,
    /// t seconds after reset; result turns the sums into amplitude (K) and phase (rad) per pixel.
    /// </summary>
    public unsafe struct LockInMeasurement
    {
        public Options option;
        public int width;
        public int height;
        public int frames;
        public long start;
        public double sin_sum;
        public double cos_sum;
        public double* sum;
        public double* sin_data;
        public double* cos_data;
        public double* A_data;
        public double* P_data;
        // Decimal places of the imager's pixel values (GetTempRangeDecimal).
        public short hardwaremodel;

        public void reset()
        {
            int size = width * height;
            for (int i = 0; i < size; i++)
            {
                sum[i] = 0;
                sin_data[i] = 0;
                cos_data[i] = 0;
            }
            frames = 0;
            sin_sum = 0;
            cos_sum = 0;
            start = Stopwatch.GetTimestamp();
        }

        /// <summary>
        /// Seconds since reset.
        /// </summary>
        public double time()
        {
            return (double)(Stopwatch.GetTimestamp() - start) / Stopwatch.Frequency;
        }

        /// <summary>
        /// Pixel values are T * 10^hardwaremodel + 1000; dest gets T in °C.
        /// </summary>
        public void convert(short* raw, double* dest)
        {
            double scale = Math.Pow(10, hardwaremodel);
            int size = width * height;
            for (int i = 0; i < size; i++)
                dest[i] = (raw[i] - 1000) / scale;
        }

        public void add(double* data, double t)
        {
            double w = 2 * Math.PI * option.frequency * t;
            double s = Math.Sin(w), c = Math.Cos(w);
            int size = width * height;
            for (int i = 0; i < size; i++)
            {
                sum[i] += data[i];
                sin_data[i] += data[i] * s;
                cos_data[i] += data[i] * c;
            }
            sin_sum += s;
            cos_sum += c;
            frames++;
        }

        /// <summary>
        /// The mean of each pixel is taken out of its sums, so a steady pixel yields about zero.
        /// For v = m + A sin(wt + phi) this gives A_data = A and P_data = phi.
        /// </summary>
        public void result()
        {
            int size = width * height;
            for (int i = 0; i < size; i++)
            {
                double mean = frames > 0 ? sum[i] / frames : 0;
                double x = sin_data[i] - mean * sin_sum;
                double y = cos_data[i] - mean * cos_sum;
                A_data[i] = frames > 0 ? 2 * Math.Sqrt(x * x + y * y) / frames : 0;
                P_data[i] = Math.Atan2(y, x);
            }
        }
    }

    public static unsafe class Module1
    {
        /// <summary>
        /// Zeroed memory of the given size.
        /// </summary>
        public static void* ajk(uint size)
        {
            byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)(size == 0 ? 1 : size));
            for (uint i = 0; i < size; i++)
                p[i] = 0;
            return p;
        }

        /// <summary>
        /// Sizes the measurement's buffers for a width x height frame; its options are kept.
        /// </summary>
        public static void ady(LockInMeasurement* m, int width, int height)
        {
            m->sum = renew(m->sum, width * height);
            m->sin_data = renew(m->sin_data, width * height);
            m->cos_data = renew(m->cos_data, width * height);
            m->A_data = renew(m->A_data, width * height);
            m->P_data = renew(m->P_data, width * height);
            m->width = width;
            m->height = height;
            m->frames = 0;
        }

        static double* renew(double* old, int size)
        {
            if (old != null)
                Marshal.FreeHGlobal((IntPtr)old);
            return (double*)ajk((uint)(size * sizeof(double)));
        }

        /// <summary>
        /// Sets analog output channel of the imager's process interface; returns the value set.
        /// </summary>
        public static float SetPifOut(ushort index, ushort channel, float value)
        {
            return IPC.SetPifOut(index, channel, value);
        }
    }
}
