using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// Der Fail-Safe-Zustand wird abgefragt
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public delegate bool OnFailsafeEventhandler();
}
