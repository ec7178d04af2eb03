using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DordeLio.DirectX9ScreenCapture
{
    // The screen grabber of the webserver. It captures through System.Drawing (Graphics.CopyFromScreen)
    // in place of DirectX 9, and hands every frame (32 bpp ARGB, top-down) to the frame function of its owner.
    public unsafe struct ScreenCapture
    {
        public struct HRESULTreturn
        {
            public int HRESULTValue;
            public fixed sbyte Text[128];
        }

        public struct ReadOnlyAttributes
        {
            public uint ScreenWidth;
            public uint ScreenHeight;
        }

        public ReadOnlyAttributes readOnlyAttributes;
        private void* NewFramePointer;
        private void* NewFrameFunction;
        private int Initialized;

        public static ScreenCapture* ctor(ScreenCapture* This, void* NewFramePointer, void* NewFrameFunction)
        {
            This->readOnlyAttributes.ScreenWidth = 0;
            This->readOnlyAttributes.ScreenHeight = 0;
            This->NewFramePointer = NewFramePointer;
            This->NewFrameFunction = NewFrameFunction;
            This->Initialized = 0;
            return This;
        }

        public HRESULTreturn* InitScreenCaptureSystem()
        {
            try
            {
                Rectangle bounds = Screen.PrimaryScreen.Bounds;
                readOnlyAttributes.ScreenWidth = (uint)bounds.Width;
                readOnlyAttributes.ScreenHeight = (uint)bounds.Height;
                Initialized = 1;
                return Result(0, "");
            }
            catch (Exception e)
            {
                return Result(unchecked((int)0x80004005), e.Message);
            }
        }

        public void DeinitScreenCaptureSystem()
        {
            Initialized = 0;
        }

        public HRESULTreturn* CaptureScreen(bool NewFrame)
        {
            return Capture(0, 0, (int)readOnlyAttributes.ScreenWidth, (int)readOnlyAttributes.ScreenHeight, false, 0, 0, NewFrame);
        }

        public HRESULTreturn* CaptureScreenandCursor(bool NewFrame)
        {
            Point cursor = Cursor.Position;
            return Capture(0, 0, (int)readOnlyAttributes.ScreenWidth, (int)readOnlyAttributes.ScreenHeight, true, cursor.X, cursor.Y, NewFrame);
        }

        public HRESULTreturn* CaptureClientArea(int X, int Y, int Width, int Height, bool NewFrame)
        {
            return Capture(X, Y, Width, Height, false, 0, 0, NewFrame);
        }

        public HRESULTreturn* CaptureClientAreaandCursor(int X, int Y, int Width, int Height, int MouseX, int MouseY, bool NewFrame)
        {
            return Capture(X, Y, Width, Height, true, MouseX, MouseY, NewFrame);
        }

        private HRESULTreturn* Capture(int X, int Y, int Width, int Height, bool WithCursor, int MouseX, int MouseY, bool NewFrame)
        {
            if (Initialized == 0)
            {
                return Result(unchecked((int)0x8000FFFF), "ScreenCapture not initialized");
            }
            try
            {
                using (Bitmap frame = new Bitmap(Width, Height, PixelFormat.Format32bppArgb))
                {
                    using (Graphics gfx = Graphics.FromImage(frame))
                    {
                        gfx.CopyFromScreen(X, Y, 0, 0, new Size(Width, Height));
                        if (WithCursor)
                        {
                            int cx = MouseX - X;
                            int cy = MouseY - Y;
                            Point[] arrow = { new Point(cx, cy), new Point(cx, cy + 16), new Point(cx + 4, cy + 12), new Point(cx + 11, cy + 11) };
                            gfx.FillPolygon(Brushes.White, arrow);
                            gfx.DrawPolygon(Pens.Black, arrow);
                        }
                    }
                    if (NewFrame)
                    {
                        BitmapData data = frame.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                        try
                        {
                            Marshal.GetDelegateForFunctionPointer<DordeLio.FastWebserver.Webserver.NET_NewFrameScreenCapture>(new IntPtr(NewFrameFunction))((byte*)data.Scan0, data.Stride);
                        }
                        finally
                        {
                            frame.UnlockBits(data);
                        }
                    }
                }
                return Result(0, "");
            }
            catch (Exception e)
            {
                return Result(unchecked((int)0x80004005), e.Message);
            }
        }

        private static HRESULTreturn* Result(int Value, string Text)
        {
            HRESULTreturn* result = (HRESULTreturn*)Marshal.AllocHGlobal(sizeof(HRESULTreturn));
            result->HRESULTValue = Value;
            int n = Math.Min(Text.Length, 127);
            for (int i = 0; i < n; i++)
            {
                result->Text[i] = (sbyte)(Text[i] < 128 ? Text[i] : '?');
            }
            result->Text[n] = 0;
            return result;
        }
    }
}
