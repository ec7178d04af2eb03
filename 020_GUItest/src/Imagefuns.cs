/*
 * Turns three per-pixel frames of doubles (amplitude, phase and live) into false-colour images in
 * Windows Forms picture boxes, with labels and trackbars showing the displayed window. init must
 * run after the picture boxes are assigned, because it sizes the display buffers from them; the
 * frame dimensions are static and showValueTool reads them too. Each showXImage call stores the
 * relative window and colours the frame into a frame-sized bitmap through update_bmp. It then
 * scales that bitmap onto a box-sized buffer, lets the matching ImageTools draw over it, and
 * converts the window into absolute label values. get_data, show and frame_point map a picture box
 * sender to its frame, its display path and its pixel coordinates.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;


namespace GUI_test
{
    unsafe public partial class Imagefuns
    {
        /// <summary>
        /// Static, so every instance and showValueTool share one frame size; init sets it, and
        /// every data pointer is indexed as row * FrameWidth + column.
        /// </summary>
        public static int FrameHeight;
        public static int FrameWidth;
        public static int FrameSize;

        public static int FrameHeight_live;
        public static int FrameWidth_live;
        public static int FrameSize_live;

        /// <summary>
        /// Unmanaged row-major frames of FrameSize doubles; static and null until set, and
        /// update_bmp and showValueTool skip a null frame. Only L_data is allocated here, in init.
        /// </summary>
        public static double* L_data = null;
        public static double* A_data = null;
        public static double* P_data = null;

        /// <summary>
        /// Full data range of each frame; the showXImage methods turn the relative window into
        /// label values as abs_min + (abs_max - abs_min) * rel, and get_data hands the range out.
        /// </summary>
        public Double A_abs_max;
        public Double A_abs_min;
        /// <summary>
        /// Relative window as fractions of the range, 0 for the minimum and 1 for the maximum; init
        /// sets the full 0..1 window and each showXImage stores the last one drawn.
        /// </summary>
        public Double A_rel_max;
        public Double A_rel_min;
        public Double P_abs_max;
        public Double P_abs_min;
        public Double P_rel_max;
        public Double P_rel_min;

        public Double L_abs_max;
        public Double L_abs_min;
        public Double L_rel_max;
        public Double L_rel_min;

        public double* Distance;
        public double* Emissivity;
        /// <summary>
        /// One overlay tool per view, each created with this instance in init and given the
        /// buffer's Graphics to draw on after the frame is painted.
        /// </summary>
        public ImageTools atool;
        public ImageTools ptool;
        public ImageTools ltool;

        // Amplitude
        public PictureBox A_pictureBox;
        public TrackBar Amplitude_max_trackbar;
        public TrackBar Amplitude_min_trackbar;
        public Label A_max_label;
        public Label A_min_label;

        // Phase
        public PictureBox P_pictureBox;
        public TrackBar Phase_max_trackbar;
        public TrackBar Phase_min_trackbar;
        public Label P_max_label;
        public Label P_min_label;

        // Live
        public PictureBox L_pictureBox;
        public TrackBar Live_max_trackBar;
        public TrackBar Live_min_trackBar;
        public Label L_max_label;
        public Label L_min_label;

        // Bitmap
        public Bitmap bmp;
        /// <summary>
        /// Frame-sized bitmaps (A_bmp, P_bmp, L_bmp) receive the coloured pixels; the _buffer
        /// bitmaps are picture-box-sized, get the scaled frame plus the overlay, and are what the
        /// boxes show.
        /// </summary>
        public Bitmap A_bmp_buffer;
        public Bitmap P_bmp_buffer;
        public Bitmap A_bmp;
        public Bitmap P_bmp;
        public Bitmap L_bmp_buffer;
        public Bitmap L_bmp;

        /// <summary>
        /// Whole-frame byte image in bitmap row layout, filled by the short overload of showImage
        /// and copied into the bitmap in one block.
        /// </summary>
        public byte[] rgbValues;
        public int Stride;

        public COLORMAP colormap;

        /// <summary>
        /// Must run after the picture boxes are assigned, because the display buffers take their
        /// sizes from them.
        /// </summary>
        public void init(int FrameW, int FrameH)
        {
            FrameWidth = FrameW;
            FrameHeight = FrameH;
            FrameSize = FrameH * FrameW;
            atool = new ImageTools(this);
            ptool = new ImageTools(this);
            ltool = new ImageTools(this);

            A_rel_max = 1;
            A_rel_min = 0;
            P_rel_max = 1;
            P_rel_min = 0;
            L_rel_max = 1;
            L_rel_min = 0;


            bmp = new Bitmap(FrameWidth, FrameHeight, PixelFormat.Format24bppRgb);
            A_bmp = new Bitmap(FrameWidth, FrameHeight, PixelFormat.Format24bppRgb);
            P_bmp = new Bitmap(FrameWidth, FrameHeight, PixelFormat.Format24bppRgb);
            L_bmp = new Bitmap(FrameWidth, FrameHeight, PixelFormat.Format24bppRgb);
            A_bmp_buffer = new Bitmap(A_pictureBox.Width, A_pictureBox.Height, PixelFormat.Format24bppRgb);
            P_bmp_buffer = new Bitmap(P_pictureBox.Width, P_pictureBox.Height, PixelFormat.Format24bppRgb);
            L_bmp_buffer = new Bitmap(P_pictureBox.Width, P_pictureBox.Height, PixelFormat.Format24bppRgb);
            // One 8-byte double per pixel; a 640 by 480 frame, for example, takes 307200 doubles,
            // or 2457600 bytes.
            L_data = (double*)Marshal.AllocHGlobal(FrameSize * 8);

            BitmapData bmpData = null;
            bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, bmp.PixelFormat);
            // Stride is the row length in bytes rounded up to a multiple of 4; a 24-bit row 641
            // pixels wide needs 1923 bytes and gets a stride of 1924.
            Stride = bmpData.Stride;
            rgbValues = new byte[Stride * FrameHeight];
        }
        /// <summary>
        /// Recreates the display buffers at the current box sizes; the frame bitmaps keep their
        /// size because it follows the frame, not the box.
        /// </summary>
        public void Resize_bmp()
        {
            A_bmp_buffer = new Bitmap(A_pictureBox.Width, A_pictureBox.Height, PixelFormat.Format24bppRgb);
            P_bmp_buffer = new Bitmap(P_pictureBox.Width, P_pictureBox.Height, PixelFormat.Format24bppRgb);
            L_bmp_buffer = new Bitmap(P_pictureBox.Width, P_pictureBox.Height, PixelFormat.Format24bppRgb);
        }
        /// <summary>
        /// Colours the frame into bmp, paints it scaled to the box size through a window Graphics,
        /// and also sets it as the box image.
        /// </summary>
        public void showImage(double* data, Bitmap bmp, PictureBox lpictureBox, COLORMAP colormap,double rel_max,double rel_min)//おおもと
        {
            Graphics graph = null;
            update_bmp(data, bmp,colormap,rel_max,rel_min);
            graph = Graphics.FromHwnd(lpictureBox.Handle);
            graph.DrawImage(bmp, new Rectangle(0, 0, lpictureBox.Width, lpictureBox.Height));
            lpictureBox.Image = bmp;
        }
        /// <summary>
        /// Colours a frame of shorts with hotColorMap, using the frame's own minimum and maximum;
        /// bmp must be frame-sized, since LockBits uses the bitmap size while the loops use the
        /// frame size.
        /// </summary>
        public void showImage(short* data, Bitmap bmp, PictureBox lpictureBox)
        {
            if (bmp != null)
            {
                lpictureBox.Image = bmp;
                int PixelOffset;
                int RowOffset;
                IntPtr Scan0;
                BitmapData bmpData = null;
                bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, bmp.PixelFormat);
                // Padding bytes at the end of each row; with width 641, a stride of 1924 minus
                // 1923 gives 1.
                PixelOffset = bmpData.Stride - FrameWidth * 3;
                Scan0 = bmpData.Scan0;

                int i, j;
                short max = *(data + 0);
                short min = *(data + 0);

                // The first value seeds both bounds, so the else-if cannot miss a new maximum.
                for (i = 1; i < FrameSize; i++) { if (*(data + i) < min) min = *(data + i); else if (*(data + i) > max) max = *(data + i); }
                Double divide = 255.0 / (max - min);
                RowOffset = 0;
                for (i = 0; i < FrameHeight; i++)
                {
                    // RowOffset adds one row's padding for each row already written, so pixel (i,
                    // j) lands at i * Stride + j * 3 in rgbValues.
                    for (j = 0; j < FrameWidth; j++) { hotColorMap(ref rgbValues[(i * FrameWidth + j) * 3 + RowOffset], *(data + (i * FrameWidth + j)), min, max); }
                    RowOffset += PixelOffset;
                }
                // Copies the whole buffer, padding included, which assumes the Stride taken from
                // bmp in init matches this bitmap.
                Marshal.Copy(rgbValues, 0, Scan0, Stride * FrameHeight);
                bmp.UnlockBits(bmpData);
            }
        }
        /// <summary>
        /// Example: an absolute range of 290 to 310 K with rel_max 0.75 labels the top as 305.00 K.
        /// Trackbars get floor(rel * 100), so 0.755 sets 75, and that value must fit each
        /// trackbar's Minimum and Maximum or WinForms throws.
        /// </summary>
        public unsafe void showAImage(double rel_max,double rel_min)
        {
            Graphics graph = null;
            A_rel_max = rel_max;
            A_rel_min = rel_min;
            update_bmp(A_data, A_bmp, COLORMAP.MORSE, rel_max, rel_min);
            // Drawing the frame bitmap into the box-sized buffer scales it, and the overlay is
            // drawn afterwards so it stays on top.
            graph = Graphics.FromImage(A_bmp_buffer);
            graph.DrawImage(A_bmp, new Rectangle(0, 0, A_bmp_buffer.Width, A_bmp_buffer.Height));
            atool.draw(A_pictureBox, graph);
            A_pictureBox.Image = A_bmp_buffer;

            double abs_max = (A_abs_max - A_abs_min) * A_rel_max + A_abs_min;
            double abs_min = (A_abs_max - A_abs_min) * A_rel_min + A_abs_min;
            A_max_label.Text = abs_max.ToString("0.00") + " K";
            A_min_label.Text = abs_min.ToString("0.00") + " K";
            Amplitude_max_trackbar.Value = (int)Math.Floor(rel_max * 100);
            Amplitude_min_trackbar.Value = (int)Math.Floor(rel_min * 100);
        }
        public unsafe void showPImage(double rel_max, double rel_min)
        {
            Graphics graph = null;
            P_rel_max = rel_max;
            P_rel_min = rel_min;
            update_bmp(P_data, P_bmp, COLORMAP.MORSE,rel_max,rel_min);
            graph = Graphics.FromImage(P_bmp_buffer);
            graph.DrawImage(P_bmp, new Rectangle(0, 0, P_bmp_buffer.Width, P_bmp_buffer.Height));
            ptool.draw(P_pictureBox, graph);
            P_pictureBox.Image = P_bmp_buffer;
            double abs_max = (P_abs_max - P_abs_min) * P_rel_max + P_abs_min;
            double abs_min = (P_abs_max - P_abs_min) * P_rel_min + P_abs_min;
            // Phase is in radians and the labels show degrees, so 1.5708 becomes 90°.
            abs_max = abs_max * 360 / ((3.1415926535) * 2); abs_min = abs_min * 360 / ((3.1415926535) * 2);
            P_max_label.Text = abs_max.ToString("0") + "°";
            P_min_label.Text = abs_min.ToString("0") + "°";
            Phase_max_trackbar.Value = (int)Math.Floor(P_rel_max * 100);
            Phase_min_trackbar.Value = (int)Math.Floor(P_rel_min * 100);

        }
        public unsafe void showLImage(double rel_max, double rel_min)
        {
            Graphics graph = null;
            L_rel_max = rel_max;
            L_rel_min = rel_min;
            update_bmp(L_data,L_bmp,COLORMAP.MORSE,rel_max,rel_min);
            graph = Graphics.FromImage(L_bmp_buffer);
            graph.DrawImage(L_bmp, new Rectangle(0, 0, L_bmp_buffer.Width, L_bmp_buffer.Height));
            ltool.draw(L_pictureBox, graph);
            L_pictureBox.Image = L_bmp_buffer;

            // Same relative-to-absolute mapping as amplitude, labelled in whole degrees Celsius.
            double abs_max = (L_abs_max - L_abs_min) * L_rel_max + L_abs_min;
            double abs_min = (L_abs_max - L_abs_min) * L_rel_min + L_abs_min;
            L_max_label.Text = abs_max.ToString("0") + "°C";
            L_min_label.Text = abs_min.ToString("0") + "°C";
            Live_max_trackBar.Value = (int)Math.Floor(L_rel_max * 100);
            Live_min_trackBar.Value = (int)Math.Floor(L_rel_min * 100);
        }
        /// <summary>
        /// Scans the half-open region [startx, endx) by [starty, endy); both results start at the
        /// first pixel, so an empty region returns that pixel's value for both.
        /// </summary>
        public unsafe void get_min_max(double* data,int startx,int endx, int starty,int endy,double* min, double* max)
        {
            *max = *(data + (starty * FrameWidth + startx));
            *min = *(data + (starty * FrameWidth + startx));
            for (int i = starty; i < endy; i++)
            {
                for (int j = startx; j < endx; j++)
                {
                    double record = *(data + (i * FrameWidth + j));
                    if (record < *min) *min = record;
                    else if (record > *max) *max = record;
                }
            }
        }
        /// <summary>
        /// Scans the whole array; with length 1 or less, both results stay at data[0].
        /// </summary>
        public unsafe void get_min_max(double* data, int length, double* min, double* max)
        {
            *max = *(data + 0);
            *min = *(data + 0);
            for (int i = 1; i < length; i++)
            {
                if (*(data + i) < *min) *min = *(data + i);
                else if (*(data + i) > *max) *max = *(data + i);
            }
        }
        /// <summary>
        /// Colours data into bmp: the window runs from rel_min to rel_max of the data's own range.
        /// </summary>
        public unsafe void update_bmp(double* data, Bitmap bmp, COLORMAP colormap, double rel_max, double rel_min)
        {
            if (data == null || bmp == null)
                return;
            double min, max;
            // The window is relative to this frame's own range, not to the stored abs values: min
            // 10, max 30, rel_min 0.25 and rel_max 0.75 give lo 15 and hi 25.
            get_min_max(data, FrameSize, &min, &max);
            double lo = (max - min) * rel_min + min;
            double hi = (max - min) * rel_max + min;
            BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, bmp.PixelFormat);
            for (int i = 0; i < FrameHeight; i++)
            {
                // Rows are addressed by Stride so padding bytes are skipped; bmp must be at least
                // FrameWidth by FrameHeight.
                byte* row = (byte*)bmpData.Scan0 + i * bmpData.Stride;
                for (int j = 0; j < FrameWidth; j++)
                {
                    // Values are normalised to 0..1 inside the window and clamped outside it; when
                    // hi is not above lo (flat data, or rel_max at or below rel_min), every pixel
                    // uses 0.
                    double v = hi > lo ? (*(data + (i * FrameWidth + j)) - lo) / (hi - lo) : 0;
                    v = v < 0 ? 0 : v > 1 ? 1 : v;
                    // MORSE: blue, cyan, green, yellow, red from low to high.
                    row[j * 3] = level(1.5 - Math.Abs(4 * v - 1));
                    row[j * 3 + 1] = level(1.5 - Math.Abs(4 * v - 2));
                    row[j * 3 + 2] = level(1.5 - Math.Abs(4 * v - 3));
                }
            }
            bmp.UnlockBits(bmpData);
        }

        /// <summary>
        /// Black, red, yellow, white from min to max; writes blue, green, red from rgb on.
        /// </summary>
        public unsafe void hotColorMap(ref byte rgb, short value, short min, short max)
        {
            // Example: v 1/3 gives red 255 alone, v 2/3 adds green 255 for yellow, and v 1 also
            // fills blue for white; equal min and max give black.
            double v = max > min ? (double)(value - min) / (max - min) : 0;
            // Writes three bytes from rgb onward, so the referenced element must have two more
            // after it in its array.
            fixed (byte* p = &rgb)
            {
                p[0] = level(3 * v - 2);
                p[1] = level(3 * v - 1);
                p[2] = level(3 * v);
            }
        }

        /// <summary>
        /// Clamps to 0..1 and scales to a byte, truncating, so 0.5 gives 127.
        /// </summary>
        static byte level(double v)
        {
            return (byte)(v <= 0 ? 0 : v >= 1 ? 255 : v * 255);
        }

        /// <summary>
        /// The data shown in picture box sender and its full range.
        /// </summary>
        public unsafe double* get_data(object sender, out double abs_min, out double abs_max)
        {
            // Any sender that is neither the amplitude box nor the phase box is treated as the
            // live box.
            if (sender == A_pictureBox) { abs_min = A_abs_min; abs_max = A_abs_max; return A_data; }
            if (sender == P_pictureBox) { abs_min = P_abs_min; abs_max = P_abs_max; return P_data; }
            abs_min = L_abs_min; abs_max = L_abs_max; return L_data;
        }

        public void show(object sender, double rel_max, double rel_min)
        {
            // Dispatches the same way as get_data, with live as the fallback.
            if (sender == A_pictureBox) showAImage(rel_max, rel_min);
            else if (sender == P_pictureBox) showPImage(rel_max, rel_min);
            else showLImage(rel_max, rel_min);
        }

        /// <summary>
        /// The frame pixel under point p of picture box sender.
        /// </summary>
        public Point frame_point(object sender, Point p)
        {
            Control box = (Control)sender;
            // Scales box coordinates to frame pixels with integer division and clamps them to the
            // frame, so points past an edge map to the edge pixel: a box 320 wide, a frame 640
            // wide and X 100 give 200.
            return new Point(Math.Max(0, Math.Min(FrameWidth - 1, p.X * FrameWidth / box.Width)),
                Math.Max(0, Math.Min(FrameHeight - 1, p.Y * FrameHeight / box.Height)));
        }
    }

}
