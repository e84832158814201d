using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// Fixed 24-byte opaque layout; copying and destruction must go through the helpers below
    /// rather than plain struct assignment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24), UnsafeValueType, NativeCppClass]
    internal struct NativeValue
    {
        /// <summary>
        /// Assigns the value at A_1 into A_0 through the native helper.
        /// </summary>
        [SpecialName]
        unsafe public static void CopyAssign(NativeValue* A_0, NativeValue* A_1)
        {
            Module1.awj(A_0, A_1);
        }

        [SpecialName]
        unsafe public static void Destroy(NativeValue* A_0)
        {
            Module1.awk(A_0);
        }
    }
}
