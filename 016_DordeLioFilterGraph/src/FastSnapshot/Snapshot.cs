using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace DordeLio.FastSnapshot
{
    /// <summary>
    /// Holds the last snapshot the engine delivered (Callback_OnSnapshot) as a bitmap, with the
    /// overlay to draw over it. Command 10002 stops the snapshot process: later snapshots are dropped.
    /// </summary>
    public class Snapshot : IDisposable
    {
        public Bitmap Image;
        public Bitmap OverlayBitmap;
        public ushort ImgIndex;
        public long Timestamp;
        private bool stopped;

        public unsafe void NewSnapshot(ushort ImgIndex, SnapshotBuffer* buffer)
        {
            if (stopped || buffer == null)
                return;
            this.ImgIndex = ImgIndex;
            Timestamp = buffer->header.timestamp;
            int width = buffer->header.width, height = buffer->header.height;
            PixelFormat format = buffer->header.bpp == 32 ? PixelFormat.Format32bppRgb : buffer->header.bpp == 24 ? PixelFormat.Format24bppRgb : PixelFormat.Undefined;
            if (width == 0 || height == 0 || format == PixelFormat.Undefined)
                return;
            // The image data follows the header, rows top down without padding.
            byte* src = (byte*)(buffer + 1);
            int rowBytes = width * (buffer->header.bpp / 8);
            Bitmap bmp = new Bitmap(width, height, format);
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, format);
            for (int y = 0; y < height; y++)
            {
                byte* dst = (byte*)bd.Scan0 + y * bd.Stride;
                for (int x = 0; x < rowBytes; x++)
                    dst[x] = src[y * rowBytes + x];
            }
            bmp.UnlockBits(bd);
            if (Image != null)
                Image.Dispose();
            Image = bmp;
        }

        public int Command(int command, uint[] param, string text)
        {
            if (command == 10002)
                stopped = true;
            return 0;
        }

        public void Dispose()
        {
            stopped = true;
            if (Image != null)
                Image.Dispose();
            Image = null;
        }
    }
}
