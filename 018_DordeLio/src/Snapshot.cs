using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text;

namespace DordeLio
{
    /// <summary>
    /// One snapshot: the colour image, the temperatures (TempBuf, in 1/10 degree Celsius plus 1000,
    /// as the filter graph delivers them), the visible image and the layout that was current.
    /// A snapshot file is a TIFF with the colour image as frame 0, the temperatures as frame 1
    /// (the 16-bit value in the blue and green channel of each pixel) and the visible image as
    /// frame 2; start time and layout are held in two private TIFF tags.
    /// </summary>
    public class Snapshot : IDisposable
    {
        private const int TagConfig = 65000;
        private const int TagStartDateTime = 65001;
        public const int E_INVALIDARG = -2147024809;

        public Bitmap Image;
        public Bitmap VisibleImage;
        public FilterGraph.TempBuffer TempBuf;
        public MemoryStream ConfigStream;
        public bool IsfromMeasureArea;
        public DateTime StartDateTime;
        public string Filename;
        public ImageFormat Format;
        protected ResourceManager rm;

        /// <summary>
        /// Reads a snapshot file; with HeaderOnly only the start time and the layout.
        /// </summary>
        public Snapshot(string Filename, ResourceManager rm, bool HeaderOnly)
        {
            this.rm = rm;
            this.Filename = Filename;
            this.Format = ImageFormat.Tiff;
            using (Bitmap bmp = new Bitmap(Filename))
            {
                foreach (PropertyItem item in bmp.PropertyItems)
                {
                    if (item.Id == TagStartDateTime)
                        DateTime.TryParse(Encoding.ASCII.GetString(item.Value).TrimEnd('\0'), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out StartDateTime);
                    else if (item.Id == TagConfig)
                        ConfigStream = new MemoryStream(item.Value);
                }
                if (StartDateTime == default(DateTime))
                    StartDateTime = File.GetLastWriteTime(Filename);
                if (HeaderOnly)
                    return;
                Image = new Bitmap(bmp);
                FrameDimension dimension = new FrameDimension(bmp.FrameDimensionsList[0]);
                int frames = bmp.GetFrameCount(dimension);
                if (frames > 1)
                {
                    bmp.SelectActiveFrame(dimension, 1);
                    TempBuf = FromTempImage(bmp);
                }
                if (frames > 2)
                {
                    bmp.SelectActiveFrame(dimension, 2);
                    VisibleImage = new Bitmap(bmp);
                }
            }
        }

        /// <summary>
        /// A new snapshot of the filter graph's data.
        /// </summary>
        public Snapshot(FilterGraph.SnapshotData SSData, ResourceManager rm, bool IsfromMeasureArea)
        {
            this.rm = rm;
            this.IsfromMeasureArea = IsfromMeasureArea;
            this.Format = ImageFormat.Tiff;
            Image = SSData.ColorBmp;
            VisibleImage = SSData.VisibleBmp;
            TempBuf = SSData.TempBuf;
            StartDateTime = DateTime.Now;
        }

        /// <summary>
        /// Writes the snapshot to Filename in Format. Returns 0, E_INVALIDARG when the image is
        /// too big for JPEG, or -1.
        /// </summary>
        public int Save()
        {
            if (Image == null || Filename == null)
                return -1;
            if (Format == ImageFormat.Jpeg && (Image.Width > 65500 || Image.Height > 65500))
                return E_INVALIDARG;
            try
            {
                using (Bitmap first = new Bitmap(Image))
                {
                    SetProperty(first, TagStartDateTime, 2, Encoding.ASCII.GetBytes(StartDateTime.ToString("o", CultureInfo.InvariantCulture) + "\0"));
                    if (ConfigStream != null)
                        SetProperty(first, TagConfig, 1, ConfigStream.ToArray());
                    if (Format != ImageFormat.Tiff)
                    {
                        first.Save(Filename, Format);
                        return 0;
                    }
                    ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Tiff.Guid);
                    EncoderParameters multi = new EncoderParameters(1);
                    multi.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                    first.Save(Filename, codec, multi);
                    EncoderParameters page = new EncoderParameters(1);
                    page.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                    using (Bitmap temps = ToTempImage(TempBuf, Image.Size))
                        first.SaveAdd(temps, page);
                    if (VisibleImage != null)
                        first.SaveAdd(VisibleImage, page);
                    EncoderParameters flush = new EncoderParameters(1);
                    flush.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
                    first.SaveAdd(flush);
                }
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// All temperatures as a CSV table, one line per image row.
        /// </summary>
        public int SaveAsText_Image(Units units, ConfigAppl.Config Appl)
        {
            if (TempBuf == null)
                return -1;
            return SaveAsText_Image_fromMeasureArea(units, Appl, new ConfigFile.Rect(0, 0, TempBuf.Width, TempBuf.Height));
        }

        /// <summary>
        /// The temperatures inside rect as a CSV table, one line per image row.
        /// </summary>
        public int SaveAsText_Image_fromMeasureArea(Units units, ConfigAppl.Config Appl, ConfigFile.Rect rect)
        {
            if (TempBuf == null || TempBuf.Temps == null || Filename == null)
                return -1;
            rect.Clip(new Point(0, 0), new Size(TempBuf.Width, TempBuf.Height));
            string sep = Appl.Settings.CSVExport.GetValueSeperator();
            NumberFormatInfo nfi = NumberFormat(Appl);
            bool fahrenheit = Appl.Settings.TemperatureUnit == Temperature.TUnit.Fahrenheit;
            try
            {
                using (StreamWriter w = new StreamWriter(Filename, false, Encoding.UTF8))
                {
                    for (int y = rect.Top; y < rect.Bottom; y++)
                    {
                        StringBuilder line = new StringBuilder();
                        for (int x = rect.Left; x < rect.Right; x++)
                        {
                            if (x > rect.Left)
                                line.Append(sep);
                            line.Append(ToText(TempOf(TempBuf.Temps[y * TempBuf.Width + x]), fahrenheit, nfi));
                        }
                        w.WriteLine(line.ToString());
                    }
                }
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// The valid temperature profiles as CSV columns, one line per profile point.
        /// </summary>
        public int SaveAsText_Profiles(TempProfile[] profiles, Units units, ConfigAppl.Config Appl)
        {
            if (profiles == null || Filename == null)
                return -1;
            string sep = Appl.Settings.CSVExport.GetValueSeperator();
            NumberFormatInfo nfi = NumberFormat(Appl);
            bool fahrenheit = Appl.Settings.TemperatureUnit == Temperature.TUnit.Fahrenheit;
            int rows = 0;
            foreach (TempProfile p in profiles)
                if (p != null && p.Valid && p.Data != null)
                    rows = Math.Max(rows, p.Data.Length);
            try
            {
                using (StreamWriter w = new StreamWriter(Filename, false, Encoding.UTF8))
                {
                    for (int i = 0; i < rows; i++)
                    {
                        StringBuilder line = new StringBuilder();
                        bool first = true;
                        foreach (TempProfile p in profiles)
                        {
                            if (p == null || !p.Valid || p.Data == null)
                                continue;
                            if (!first)
                                line.Append(sep);
                            first = false;
                            if (i < p.Data.Length)
                                line.Append(ToText(p.Data[i], fahrenheit, nfi));
                        }
                        w.WriteLine(line.ToString());
                    }
                }
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public void Dispose()
        {
            if (Image != null)
                Image.Dispose();
            if (VisibleImage != null)
                VisibleImage.Dispose();
            Image = null;
            VisibleImage = null;
        }

        private static NumberFormatInfo NumberFormat(ConfigAppl.Config Appl)
        {
            NumberFormatInfo nfi = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            nfi.NumberDecimalSeparator = Appl.Settings.CSVExport.GetDecimalSeperator();
            return nfi;
        }

        private static float TempOf(short value)
        {
            return (value - 1000) / 10f;
        }

        private static string ToText(float celsius, bool fahrenheit, NumberFormatInfo nfi)
        {
            return (fahrenheit ? celsius * 1.8f + 32f : celsius).ToString("F1", nfi);
        }

        private static void SetProperty(Bitmap bmp, int id, short type, byte[] value)
        {
            PropertyItem item = (PropertyItem)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(PropertyItem));
            item.Id = id;
            item.Type = type;
            item.Len = value.Length;
            item.Value = value;
            bmp.SetPropertyItem(item);
        }

        // frame 1: the 16-bit temperature of each pixel in the green (high byte) and blue (low byte) channel
        private static Bitmap ToTempImage(FilterGraph.TempBuffer buf, Size size)
        {
            int width = buf != null ? buf.Width : size.Width, height = buf != null ? buf.Height : size.Height;
            Bitmap bmp = new Bitmap(Math.Max(width, 1), Math.Max(height, 1), PixelFormat.Format32bppArgb);
            if (buf == null || buf.Temps == null)
                return bmp;
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            int[] row = new int[width];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                    row[x] = unchecked((int)0xFF000000) | (ushort)buf.Temps[y * width + x];
                System.Runtime.InteropServices.Marshal.Copy(row, 0, bd.Scan0 + y * bd.Stride, width);
            }
            bmp.UnlockBits(bd);
            return bmp;
        }

        private static FilterGraph.TempBuffer FromTempImage(Bitmap bmp)
        {
            FilterGraph.TempBuffer buf = new FilterGraph.TempBuffer(bmp.Width, bmp.Height);
            using (Bitmap argb = bmp.Clone(new Rectangle(0, 0, bmp.Width, bmp.Height), PixelFormat.Format32bppArgb))
            {
                BitmapData bd = argb.LockBits(new Rectangle(0, 0, argb.Width, argb.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int[] row = new int[argb.Width];
                for (int y = 0; y < argb.Height; y++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(bd.Scan0 + y * bd.Stride, row, 0, argb.Width);
                    for (int x = 0; x < argb.Width; x++)
                        buf.Temps[y * argb.Width + x] = unchecked((short)(row[x] & 0xFFFF));
                }
                argb.UnlockBits(bd);
            }
            return buf;
        }
    }
}
