/*
 * Lets managed code copy and release a 24-byte native value through raw pointers: CopyConstruct
 * clears the target and assigns the source into it, and Destroy hands the target to Module1.Tidy
 * with true.
 */
namespace std {
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct NativeString {

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public static unsafe void CopyConstruct(NativeString* target, NativeString* source) {
            *(int*)((nint)target + 16) = 0;
            *(int*)((nint)target + 20) = 0;
            // Runs only after the ints at offsets 16 and 20 are zeroed, so Tidy sees zero in both
            // fields.
            Module1.Tidy(target, false, 0u);
            Module1.Assign(target, source, 0u, 4294967295);
        }

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public static unsafe void Destroy(NativeString* target) {
            Module1.Tidy(target, true, 0u);
        }
    }
}
