namespace IPCSample {
    public partial class FormMain {
        /// <summary>
        /// Maps the values between the display limits onto 0..255, as grey or through a colour
        /// table, and copies them into the 32-bit bitmap.
        /// </summary>
        protected unsafe void GetBitmap(System.Drawing.Bitmap Bmp, short[] Values) {
            short min, max;
            GetBitmap_Limits(Values, &min, &max);
            // A range of 1 avoids division by zero on a flat frame, which then maps to 0.
            int range = max > min ? max - min : 1;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, Bmp.Width, Bmp.Height);
            System.Drawing.Imaging.BitmapData bmpData = Bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.WriteOnly, Bmp.PixelFormat);
            int stride = bmpData.Stride;
            for (int y = 0; y < FrameHeight; y++) {
                for (int x = 0; x < FrameWidth; x++) {
                    // For example, min 1000, max 2000 and value 1500 give 500*255/1000 = 127.
                    // Values beyond the limits are clamped on the next line.
                    int v = (Values[y * FrameWidth + x] - min) * 255 / range;
                    v = v < 0 ? 0 : (v > 255 ? 255 : v);
                    int i = y * stride + x * 4;
                    if (Colors) {
                        // The bytes run blue, green, red; v 200 gives 110, 145, 255.
                        rgbValues[i] = (byte)(v < 128 ? 2 * v : 2 * (255 - v));
                        rgbValues[i + 1] = (byte)System.Math.Max(0, 2 * v - 255);
                        rgbValues[i + 2] = (byte)System.Math.Min(255, 2 * v);
                    } else {
                        rgbValues[i] = rgbValues[i + 1] = rgbValues[i + 2] = (byte)v;
                    }
                }
            }
            System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, bmpData.Scan0, rgbValues.Length);
            Bmp.UnlockBits(bmpData);
        }
    }
}
