using System.Runtime.InteropServices;

/// <summary>
/// The unmanaged filter graph of a copy: a table of 48-byte filter records from offset 64, one per
/// FilterIndex1 slot, each starting with a pointer to the filter name.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 400)]
public struct TFilterGraph_unmanaged
{
}

/// <summary>DirectShow media sample handed to the grabber callback; only used as a pointer.</summary>
public struct IMediaSample
{
}
