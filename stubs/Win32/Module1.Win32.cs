// Stand-in for the Win32 calls of imager.exe's Module1 (windows, GDI, file mappings), done as managed equivalents;
// with them a few Module1 globals the code reads. Compiled into 013 (DordeLioTypes) as a part of the partial class.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.MemoryMappedFiles;
using System.Windows.Forms;

/// <summary>
/// The Windows calls and globals of the imager program (018). Windows, GDI and file-mapping
/// handles become managed objects kept in a handle table: a memory DC is a Graphics on a bitmap of
/// screen size (its HDC is the one Graphics.GetHdc gives, so Graphics.FromHdc draws on it), a
/// bitmap is a Bitmap, a paging-file mapping is a MemoryMappedFile. Window calls reach only the
/// windows of this process; messages to other processes' windows fail as to a window that is gone.
/// </summary>
public static partial class Module1
{
  /// <summary>Framerate cap in fps while the framerate is limited.</summary>
  public static uint re = 9;

  /// <summary>Last line-scanning state seen (alarms are reset when it flips).</summary>
  public static bool rq;

  /// <summary>Last valid index of the measure-area list.</summary>
  public static int so;

  /// <summary>Vertex and index buffers of the 3D chart's bounding box.</summary>
  public static IntPtr pQuad;
  public static IntPtr QUAD_INDICES;

  class MemDC
  {
    public Bitmap Bmp;
    public Graphics G;
    public int BkMode = 2;
    public IntPtr Selected;
  }

  static readonly Dictionary<IntPtr, object> handles = new Dictionary<IntPtr, object>();
  static long nextHandle = 0x1000;

  static IntPtr AddHandle(object o)
  {
    lock (handles)
    {
      IntPtr h = (IntPtr)(nextHandle += 4);
      handles[h] = o;
      return h;
    }
  }

  static T GetHandle<T>(IntPtr h) where T : class
  {
    object o;
    lock (handles)
      return handles.TryGetValue(h, out o) ? o as T : null;
  }

  static bool RemoveHandle(IntPtr h)
  {
    lock (handles)
      return handles.Remove(h);
  }

  /// <summary>Copies s as ANSI into buf (len bytes), cut to fit, and ends it with a zero.</summary>
  public static unsafe void aeg(sbyte* buf, int len, string s)
  {
    if (len <= 0)
      return;
    int n = Math.Min(s.Length, len - 1);
    for (int i = 0; i < n; i++)
      buf[i] = (sbyte)(s[i] < 256 ? s[i] : '?');
    buf[n] = 0;
  }

  /// <summary>A mapping backed by the paging file (hFile -1), named or not; null on failure.</summary>
  public static unsafe void* CreateFileMappingA(void* hFile, sbyte* lpAttributes, uint flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, sbyte* lpName)
  {
    long size = ((long)dwMaximumSizeHigh << 32) | dwMaximumSizeLow;
    string name = lpName != null ? new string(lpName) : null;
    try
    {
      MemoryMappedFile map = name != null ? MemoryMappedFile.CreateOrOpen(name, size) : MemoryMappedFile.CreateNew(null, size);
      return (void*)AddHandle(map);
    }
    catch (Exception)
    {
      return null;
    }
  }

  public static unsafe int CloseHandle(void* hObject)
  {
    IDisposable o = GetHandle<IDisposable>((IntPtr)hObject);
    if (o == null || !RemoveHandle((IntPtr)hObject))
      return 0;
    o.Dispose();
    return 1;
  }

  static Control Window(IntPtr hWnd)
  {
    return hWnd == IntPtr.Zero ? null : Control.FromHandle(hWnd);
  }

  /// <summary>
  /// A form of this process gets WM_CLOSE (16) as Close. The other receivers (the IPC client's and
  /// the converter's windows) belong to other processes and get nothing: 0.
  /// </summary>
  public static unsafe int PostMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam)
  {
    Control c = Window((IntPtr)hWnd);
    if (c == null || c.IsDisposed)
      return 0;
    if (Msg == 16 && c is Form)
    {
      c.BeginInvoke(new MethodInvoker(((Form)c).Close));
      return 1;
    }
    return 0;
  }

  public static int UpdateWindow(int hWnd)
  {
    Control c = Window((IntPtr)hWnd);
    if (c == null)
      return 0;
    c.Update();
    return 1;
  }

  /// <summary>Returns whether the window was visible before.</summary>
  public static unsafe int ShowWindow(HWND__* hWnd, int nCmdShow)
  {
    Control c = Window((IntPtr)hWnd);
    if (c == null)
      return 0;
    bool was = c.Visible;
    c.Visible = nCmdShow != 0;
    return was ? 1 : 0;
  }

  /// <summary>Flags: 1 keep size, 2 keep position, 0x40 show, 0x80 hide; after -1 is topmost.</summary>
  public static unsafe int SetWindowPos(HWND__* hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags)
  {
    Control c = Window((IntPtr)hWnd);
    if (c == null)
      return 0;
    if ((uFlags & 2) == 0)
      c.Location = new Point(X, Y);
    if ((uFlags & 1) == 0)
      c.Size = new Size(cx, cy);
    if (hWndInsertAfter == -1 && c is Form)
      ((Form)c).TopMost = true;
    if ((uFlags & 0x40) != 0)
      c.Visible = true;
    if ((uFlags & 0x80) != 0)
      c.Visible = false;
    return 1;
  }

  /// <summary>0/1: primary screen width/height; 94 (digitizer): none.</summary>
  public static int GetSystemMetrics(int nIndex)
  {
    switch (nIndex)
    {
      case 0: return Screen.PrimaryScreen.Bounds.Width;
      case 1: return Screen.PrimaryScreen.Bounds.Height;
      default: return 0;
    }
  }

  /// <summary>The UI thread is already a single-threaded apartment: S_FALSE.</summary>
  public static unsafe int CoInitialize(void* pvReserved)
  {
    return 1;
  }

  public static void CoUninitialize()
  {
  }

  public static IntPtr CreateCompatibleDC(IntPtr hdc)
  {
    Size s = Screen.PrimaryScreen.Bounds.Size;
    MemDC dc = new MemDC();
    dc.Bmp = new Bitmap(Math.Max(s.Width, 1), Math.Max(s.Height, 1));
    dc.G = Graphics.FromImage(dc.Bmp);
    // With libgdiplus the HDC is the Graphics itself: it stays valid after ReleaseHdc, and
    // Graphics.FromHdc draws on the same bitmap while G stays usable.
    IntPtr h = dc.G.GetHdc();
    dc.G.ReleaseHdc(h);
    lock (handles)
      handles[h] = dc;
    return h;
  }

  public static IntPtr CreateCompatibleBitmap(IntPtr hdc, int cx, int cy)
  {
    return AddHandle(new Bitmap(Math.Max(cx, 1), Math.Max(cy, 1)));
  }

  /// <summary>Returns the object selected before, or zero.</summary>
  public static IntPtr SelectObject(IntPtr hdc, IntPtr h)
  {
    MemDC dc = GetHandle<MemDC>(hdc);
    if (dc == null)
      return IntPtr.Zero;
    IntPtr old = dc.Selected;
    dc.Selected = h;
    return old;
  }

  public static int SetBkMode(IntPtr hdc, int mode)
  {
    MemDC dc = GetHandle<MemDC>(hdc);
    if (dc == null)
      return 0;
    int old = dc.BkMode;
    dc.BkMode = mode;
    return old;
  }

  /// <summary>Copies a rectangle between two memory DCs (SRCCOPY); 0 when one is no DC.</summary>
  public static int BitBlt(IntPtr hdcDest, int x, int y, int cx, int cy, IntPtr hdcSrc, int x1, int y1, uint rop)
  {
    MemDC dst = GetHandle<MemDC>(hdcDest), src = GetHandle<MemDC>(hdcSrc);
    if (dst == null || src == null)
      return 0;
    using (Graphics g = Graphics.FromHdc(hdcDest))
    {
      g.CompositingMode = CompositingMode.SourceCopy;
      g.DrawImage(src.Bmp, new Rectangle(x, y, cx, cy), new Rectangle(x1, y1, cx, cy), GraphicsUnit.Pixel);
    }
    return 1;
  }

  /// <summary>COLORREF (0x00bbggrr) of the pixel; 0xFFFFFFFF outside the DC.</summary>
  public static uint GetPixel(IntPtr hdc, int x, int y)
  {
    MemDC dc = GetHandle<MemDC>(hdc);
    if (dc == null || x < 0 || y < 0 || x >= dc.Bmp.Width || y >= dc.Bmp.Height)
      return 0xFFFFFFFF;
    dc.G.Flush();
    Color c = dc.Bmp.GetPixel(x, y);
    return (uint)(c.R | (c.G << 8) | (c.B << 16));
  }

  /// <summary>12 (BITSPIXEL): colour depth of the DC's bitmap.</summary>
  public static int GetDeviceCaps(IntPtr hdc, int index)
  {
    MemDC dc = GetHandle<MemDC>(hdc);
    if (dc == null || index != 12)
      return 0;
    return Image.GetPixelFormatSize(dc.Bmp.PixelFormat);
  }

  public static int DeleteObject(IntPtr ho)
  {
    Bitmap b = GetHandle<Bitmap>(ho);
    if (b == null || !RemoveHandle(ho))
      return 0;
    b.Dispose();
    return 1;
  }

  /// <summary>The bitmap a memory DC draws on, its drawing flushed; null when hdc is none.</summary>
  public static Bitmap GetDCBitmap(IntPtr hdc)
  {
    MemDC dc = GetHandle<MemDC>(hdc);
    if (dc == null)
      return null;
    dc.G.Flush();
    return dc.Bmp;
  }

  public static int DeleteDC(IntPtr hdc)
  {
    MemDC dc = GetHandle<MemDC>(hdc);
    if (dc == null || !RemoveHandle(hdc))
      return 0;
    dc.G.Dispose();
    dc.Bmp.Dispose();
    return 1;
  }
}
