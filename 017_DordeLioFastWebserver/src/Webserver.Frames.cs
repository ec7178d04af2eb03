using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using DordeLio.DirectX9ScreenCapture;

namespace DordeLio.FastWebserver
{
    public partial class Webserver
    {
        private unsafe ScreenCapture* ctor_ScreenCapture(ScreenCapture* This, void* NewFramePointer, void* NewFrameFunction)
        {
            return ScreenCapture.ctor(This, NewFramePointer, NewFrameFunction);
        }

        private unsafe void delete(void* Pointer)
        {
            Marshal.FreeHGlobal(new IntPtr(Pointer));
        }

        // Frame callback of the screen capture: the frame goes into the image buffer the server has sent last.
        public unsafe void NewFrameScreenCapture(byte* Frame, int Stride)
        {
            ImageProcessMutex.WaitOne();
            try
            {
                if (ImageAupdaterequired)
                {
                    CopyFrame(ImageA, Frame, Stride);
                    ImageAupdaterequired = false;
                }
                else if (ImageBupdaterequired)
                {
                    CopyFrame(ImageB, Frame, Stride);
                    ImageBupdaterequired = false;
                }
            }
            finally
            {
                ImageProcessMutex.ReleaseMutex();
            }
        }

        // IR frame (32 bpp, ImagerOnlyMode_width x ImagerOnlyMode_height) for the ImagerandOverlay mode, with the overlay
        // bitmap and where the IR image stands in it: x, y, width, height, image width, image height, show state.
        public unsafe void NewImagerFrameandOverlay(byte* Frame, int Stride, Bitmap Overlay, int[] IRinOverlayRECT)
        {
            if (LockBuffersImagerOnly || (currentScreenCaptureMode != ScreenCaptureMode.ImagerandOverlay))
            {
                return;
            }
            ImageProcessMutex.WaitOne();
            try
            {
                if (ImageAupdaterequired)
                {
                    CopyFrame(ImageA, Frame, Stride);
                    if (OverlayAstate == 0)
                    {
                        OverlayA = new Bitmap(Overlay);
                        Marshal.Copy(IRinOverlayRECT, 0, new IntPtr(IRinOverlayRECT_A), 7);
                        OverlayAstate = 1;
                    }
                    ImageAupdaterequired = false;
                }
                else if (ImageBupdaterequired)
                {
                    CopyFrame(ImageB, Frame, Stride);
                    if (OverlayBstate == 0)
                    {
                        OverlayB = new Bitmap(Overlay);
                        Marshal.Copy(IRinOverlayRECT, 0, new IntPtr(IRinOverlayRECT_B), 7);
                        OverlayBstate = 1;
                    }
                    ImageBupdaterequired = false;
                }
            }
            finally
            {
                ImageProcessMutex.ReleaseMutex();
            }
        }

        private unsafe void CopyFrame(Bitmap Image, byte* Frame, int Stride)
        {
            BitmapData data = Image.LockBits(TransferBitmap_rectangle, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                int n = TransferBitmap_rectangle.Width * 4;
                for (int y = 0; y < TransferBitmap_rectangle.Height; y++)
                {
                    byte* row = (byte*)data.Scan0 + y * data.Stride;
                    Buffer.MemoryCopy(Frame + y * Stride, row, n, n);
                    // The frames are 32 bpp RGB: the fourth byte is no alpha, the image is opaque.
                    for (int x = 3; x < n; x += 4)
                        row[x] = 255;
                }
            }
            finally
            {
                Image.UnlockBits(data);
            }
        }
    }
}
