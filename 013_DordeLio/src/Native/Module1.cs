using System;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// Global functions of the C++ modules. Allocation goes through the process heap; the Windows
/// calls Sleep and timeGetTime become their managed equivalents.
/// </summary>
public static partial class Module1
{
  /// <summary>operator new: zeroed memory of the given size.</summary>
  public static unsafe void* @new(uint size)
  {
    byte* p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)(size == 0 ? 1 : size));
    for (uint i = 0; i < size; i++)
      p[i] = 0;
    return p;
  }

  /// <summary>operator delete; null is ignored.</summary>
  public static unsafe void delete(void* p)
  {
    if (p != null)
      Marshal.FreeHGlobal((IntPtr)p);
  }

  public static void Sleep(uint dwMilliseconds)
  {
    Thread.Sleep((int)dwMilliseconds);
  }

  /// <summary>Milliseconds since system start; wraps like the Windows call.</summary>
  public static uint timeGetTime()
  {
    return (uint)Environment.TickCount;
  }

  /// <summary>Throws with the resource text ResID, formatted with args.</summary>
  public static void ThrowDSException(ResourceManager rm, string ResID, params object[] args)
  {
    string text = (rm != null) ? rm.GetString(ResID) : null;
    if (text == null)
      text = ResID;
    throw new Exception((args != null && args.Length > 0) ? string.Format(text, args) : text);
  }

  /// <summary>Constructs the capture graph builder in the memory given; it holds no graph yet.</summary>
  public static unsafe ISampleCaptureGraphBuilder* ConstructSampleCaptureGraphBuilder(ISampleCaptureGraphBuilder* obj)
  {
    byte* p = (byte*)obj;
    for (int i = 0; i < sizeof(ISampleCaptureGraphBuilder); i++)
      p[i] = 0;
    return obj;
  }

  /// <summary>
  /// std::string (24 bytes): a 16-byte inline buffer or a heap pointer at +0, the size at +16 and
  /// the capacity at +20; the buffer is on the heap when the capacity is 16 or more. Tidy frees an
  /// owned heap buffer when built is true, then leaves the string inline with newsize characters.
  /// </summary>
  public static unsafe void Tidy(void* str, bool built, uint newsize)
  {
    byte* s = (byte*)str;
    if (built && *(uint*)(s + 20) >= 16)
    {
      byte* heap = *(byte**)s;
      if (newsize > 0)
        for (uint i = 0; i < newsize && i < 15; i++)
          s[i] = heap[i];
      Marshal.FreeHGlobal((IntPtr)heap);
    }
    *(uint*)(s + 20) = 15;
    *(uint*)(s + 16) = newsize;
    s[newsize < 15 ? newsize : 15] = 0;
  }

  /// <summary>Assigns count characters of source from position pos to target (std::string::assign).</summary>
  public static unsafe void* Assign(void* target, void* source, uint pos, uint count)
  {
    byte* t = (byte*)target;
    byte* src = (byte*)source;
    uint size = *(uint*)(src + 16);
    if (pos > size)
      throw new ArgumentOutOfRangeException("pos");
    uint n = Math.Min(count, size - pos);
    byte* from = (*(uint*)(src + 20) >= 16 ? *(byte**)src : src) + pos;
    byte* buf = t;
    if (n >= 16)
    {
      buf = (byte*)Marshal.AllocHGlobal((IntPtr)(long)(n + 1));
      *(byte**)t = buf;
      *(uint*)(t + 20) = n;
    }
    for (uint i = 0; i < n; i++)
      buf[i] = from[i];
    buf[n] = 0;
    *(uint*)(t + 16) = n;
    return target;
  }
}
