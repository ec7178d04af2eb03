/*
 * Static helpers over a 24-byte native struct. CopyConstruct zeroes the ints at offsets 16 and 20,
 * calls Tidy, then calls Assign from the source with offset 0 and count uint.MaxValue. Destruct
 * calls Tidy with true.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using std;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass, UnsafeValueType]
    internal struct StdString
    {
        unsafe public static void CopyConstruct(StdString* A_0, StdString* A_1)
        {
            *(int*)((byte*)A_0 + 16) = 0;
            *(int*)((byte*)A_0 + 20) = 0;
            Module1.Tidy(A_0, false, 0u);
            Module1.Assign(A_0, A_1, 0u, uint.MaxValue);
        }

        unsafe public static void Destruct(StdString* A_0)
        {
            Module1.Tidy(A_0, true, 0u);
        }
    }
}
