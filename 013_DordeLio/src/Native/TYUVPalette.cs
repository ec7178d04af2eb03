using System.Runtime.InteropServices;

/// <summary>
/// YUV palette of the native renderer, used only through a pointer: 0x4C bytes, two natively
/// allocated 32-bit buffer pointers at +0x44 and +0x48 (Program.ReleaseYUVPalette frees them).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 0x4C)]
public struct TYUVPalette
{
}
