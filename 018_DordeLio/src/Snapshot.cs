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
    /// frame 2; start time and layout are held in two private tags of the first IFD.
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
            byte[] start = ReadTag(Filename, TagStartDateTime);
            if (start != null)
                DateTime.TryParse(Encoding.ASCII.GetString(start), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out StartDateTime);
            byte[] config = ReadTag(Filename, TagConfig);
            if (config != null)
                ConfigStream = new MemoryStream(config);
            using (Bitmap bmp = new Bitmap(Filename))
            {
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
                    if (Format != ImageFormat.Tiff)
                    {
                        first.Save(Filename, Format);
                        return 0;
                    }
                    first.Save(Filename, ImageFormat.Tiff);
                }
                using (Bitmap temps = ToTempImage(TempBuf, Image.Size))
                    AppendFrame(Filename, temps);
                if (VisibleImage != null)
                    AppendFrame(Filename, VisibleImage);
                WriteTags(Filename, new int[] { TagConfig, TagStartDateTime }, new byte[][] {
                    ConfigStream != null ? ConfigStream.ToArray() : new byte[0],
                    Encoding.ASCII.GetBytes(StartDateTime.ToString("o", CultureInfo.InvariantCulture)) });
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

        // appends bmp as an uncompressed RGB frame (a new last IFD) to a little endian TIFF file
        private static void AppendFrame(string file, Bitmap bmp)
        {
            int width = bmp.Width, height = bmp.Height;
            byte[] pixels = new byte[width * height * 3];
            using (Bitmap rgb = bmp.Clone(new Rectangle(0, 0, width, height), PixelFormat.Format24bppRgb))
            {
                BitmapData bd = rgb.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                byte[] row = new byte[width * 3];
                for (int y = 0; y < height; y++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(bd.Scan0 + y * bd.Stride, row, 0, row.Length);
                    // BGR in memory, RGB in the file
                    for (int x = 0; x < row.Length; x += 3)
                    {
                        pixels[y * row.Length + x] = row[x + 2];
                        pixels[y * row.Length + x + 1] = row[x + 1];
                        pixels[y * row.Length + x + 2] = row[x];
                    }
                }
                rgb.UnlockBits(bd);
            }
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.ReadWrite))
            {
                BinaryReader r = new BinaryReader(fs);
                BinaryWriter w = new BinaryWriter(fs);
                if (r.ReadUInt16() != 0x4949)
                    return;
                r.ReadUInt16();
                long link = 4;
                uint ifd = r.ReadUInt32();
                while (ifd != 0)
                {
                    fs.Position = ifd;
                    int n = r.ReadUInt16();
                    fs.Position += n * 12;
                    link = fs.Position;
                    ifd = r.ReadUInt32();
                }
                fs.Seek(0, SeekOrigin.End);
                if ((fs.Position & 1) != 0)
                    w.Write((byte)0);
                uint data = (uint)fs.Position;
                w.Write(pixels);
                uint bits = (uint)fs.Position;
                w.Write((ushort)8);
                w.Write((ushort)8);
                w.Write((ushort)8);
                uint newIfd = (uint)fs.Position;
                w.Write((ushort)10);
                WriteEntry(w, 256, 4, 1, (uint)width);
                WriteEntry(w, 257, 4, 1, (uint)height);
                WriteEntry(w, 258, 3, 3, bits);
                WriteEntry(w, 259, 3, 1, 1);
                WriteEntry(w, 262, 3, 1, 2);
                WriteEntry(w, 273, 4, 1, data);
                WriteEntry(w, 277, 3, 1, 3);
                WriteEntry(w, 278, 4, 1, (uint)height);
                WriteEntry(w, 279, 4, 1, (uint)pixels.Length);
                WriteEntry(w, 284, 3, 1, 1);
                w.Write((uint)0);
                fs.Position = link;
                w.Write(newIfd);
            }
        }

        private static void WriteEntry(BinaryWriter w, int tag, int type, uint count, uint value)
        {
            w.Write((ushort)tag);
            w.Write((ushort)type);
            w.Write(count);
            // a single SHORT sits in the first two bytes of the value field
            if (type == 3 && count == 1)
            {
                w.Write((ushort)value);
                w.Write((ushort)0);
            }
            else
                w.Write(value);
        }

        // adds the tags (ascending, above the standard ones) to the first IFD of a little endian TIFF file
        private static void WriteTags(string file, int[] tags, byte[][] values)
        {
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.ReadWrite))
            {
                BinaryReader r = new BinaryReader(fs);
                BinaryWriter w = new BinaryWriter(fs);
                if (r.ReadUInt16() != 0x4949)
                    return;
                r.ReadUInt16();
                fs.Position = r.ReadUInt32();
                int n = r.ReadUInt16();
                byte[] entries = r.ReadBytes(n * 12);
                uint next = r.ReadUInt32();
                fs.Seek(0, SeekOrigin.End);
                uint[] offsets = new uint[tags.Length];
                for (int i = 0; i < tags.Length; i++)
                {
                    if ((fs.Position & 1) != 0)
                        w.Write((byte)0);
                    offsets[i] = (uint)fs.Position;
                    w.Write(values[i]);
                }
                if ((fs.Position & 1) != 0)
                    w.Write((byte)0);
                uint ifd = (uint)fs.Position;
                w.Write((ushort)(n + tags.Length));
                w.Write(entries);
                for (int i = 0; i < tags.Length; i++)
                {
                    w.Write((ushort)tags[i]);
                    w.Write((ushort)7); // UNDEFINED, one byte per count
                    w.Write((uint)values[i].Length);
                    byte[] inline = new byte[4];
                    if (values[i].Length <= 4)
                        Array.Copy(values[i], inline, values[i].Length);
                    else
                        inline = BitConverter.GetBytes(offsets[i]);
                    w.Write(inline);
                }
                w.Write(next);
                fs.Position = 4;
                w.Write(ifd);
            }
        }

        // the value of a tag of the first IFD of a little endian TIFF file, or null
        private static byte[] ReadTag(string file, int tag)
        {
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                BinaryReader r = new BinaryReader(fs);
                if (fs.Length < 8 || r.ReadUInt16() != 0x4949)
                    return null;
                r.ReadUInt16();
                fs.Position = r.ReadUInt32();
                int n = r.ReadUInt16();
                for (int i = 0; i < n; i++)
                {
                    int id = r.ReadUInt16();
                    int type = r.ReadUInt16();
                    int count = (int)r.ReadUInt32();
                    byte[] value = r.ReadBytes(4);
                    if (id != tag || type != 7)
                        continue;
                    if (count <= 4)
                    {
                        Array.Resize(ref value, count);
                        return value;
                    }
                    fs.Position = BitConverter.ToUInt32(value, 0);
                    return r.ReadBytes(count);
                }
            }
            return null;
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
