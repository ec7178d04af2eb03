/*
 * Describes a video format as width W, height H and frame rate FR. It can be built from a
 * DirectShow media type, a VideoCfg, explicit values or another format. Compare and op_Equality
 * treat two formats as equal when W and H match and their frame rates agree after truncation to
 * whole numbers.
 */
using System.Runtime.InteropServices;

namespace DordeLio
{
  public class VideoFormat
  {
    #region Helper Functions
    unsafe tagVIDEOINFOHEADER* VIH(_AMMediaType* pMediaType)
    {
      // Reinterprets pbFormat as a VIDEOINFOHEADER without checking the format type, so pMediaType
      // must describe one.
      return (tagVIDEOINFOHEADER*)(pMediaType->pbFormat);
    }
    #endregion

    #region Constructors
    public unsafe VideoFormat(_AMMediaType* pMediaType)
    {
      tagVIDEOINFOHEADER* pVih = (tagVIDEOINFOHEADER*)(pMediaType->pbFormat);
      W = pVih->bmiHeader.biWidth;
      H = pVih->bmiHeader.biHeight;
      // AvgTimePerFrame is in 100-nanosecond units, so 10,000,000 divided by it gives frames per
      // second: 333333 gives about 30.0. A zero value gives infinity.
      FR = 10000000.0 / pVih->AvgTimePerFrame;
    }
    public VideoFormat(VideoFormat val)
    {
      W = val.W;
      H = val.H;
      FR = val.FR;
    }
    public VideoFormat(VideoCfg VC)
    {
      W = VC.Width;
      H = VC.Height;
      FR = VC.Framerate;
    }
    public VideoFormat(int width, int height, double framerate)
    {
      W = width;
      H = height;
      FR = framerate;
    }
    public VideoFormat()
    {
      W = 160;
      H = 120;
      FR = 100.0;
    }
    #endregion
    #region Functions
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Compare(_AMMediaType* pMediaType)
    {
      tagVIDEOINFOHEADER* pVih = (tagVIDEOINFOHEADER*)(pMediaType->pbFormat);
      // Both rates are truncated to int, so 29.97 and 29.5 both match 29. biHeight is compared
      // exactly, sign included.
      return ((W == pVih->bmiHeader.biWidth && H == pVih->bmiHeader.biHeight && (int)FR == (int)(10000000.0 / pVih->AvgTimePerFrame)) ? true : false);
    }
    public string ToString(string formatStr)
    {
      // formatStr receives W, H and FR as arguments {0}, {1} and {2}.
      return string.Format(formatStr, W, H, FR);
    }
    #endregion
    #region Operators
    [return: MarshalAs(UnmanagedType.U1)]
    public bool op_Equality(VideoFormat val)
    {
      // This is a plain method, so == on two VideoFormat objects still compares references.
      return ((W == val.W && H == val.H && (int)FR == (int)val.FR) ? true : false);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool op_Inequality(VideoFormat val)
    {
      return ((W == val.W && H == val.H && (int)FR == (int)val.FR) ? false : true);
    }
    #endregion
    #region Members
    public int W;
    public int H;
    public double FR;
    #endregion
  }
}
