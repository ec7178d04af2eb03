using System.Resources;
using System.Runtime.InteropServices;

namespace DordeLio.FilterGraph
{
    /// <summary>
    /// The C++ runtime helpers this assembly calls: malloc/free, new/delete, the RDC initialiser and
    /// the resource-text exception. new/delete and the exception are the ones of DordeLioTypes'
    /// Module1.
    /// </summary>
    internal static class Module1
    {
        public static unsafe void* Malloc(uint size)
        {
            return (void*)Marshal.AllocHGlobal((System.IntPtr)(long)(size == 0 ? 1 : size));
        }

        public static unsafe void Free(void* p)
        {
            if (p != null)
                Marshal.FreeHGlobal((System.IntPtr)p);
        }

        public static unsafe void* @new(uint size)
        {
            return global::Module1.@new(size);
        }

        public static unsafe void delete(void* p)
        {
            global::Module1.delete(p);
        }

        /// <summary>Initialises a native RDC as the managed RDC() does: k1..k4 0, fx and fy 1, centre 0.</summary>
        public static unsafe global::RDC* InitRDC(global::RDC* p)
        {
            double* d = (double*)p;
            for (int i = 0; i < 4; i++)
                d[i] = 0;
            d[4] = 1;
            d[5] = 1;
            *(int*)((byte*)p + 48) = 0;
            *(int*)((byte*)p + 52) = 0;
            return p;
        }

        public static void ThrowDSException(ResourceManager rm, string ResID, params object[] args)
        {
            global::Module1.ThrowDSException(rm, ResID, args);
        }
    }
}
