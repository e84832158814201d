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
        /// Assigns the value at source into dest through the native helper.
        /// </summary>
        [SpecialName]
        unsafe public static void CopyAssign(NativeValue* dest, NativeValue* source)
        {
            Module1.copyNativeValue(dest, source);
        }

        [SpecialName]
        unsafe public static void Destroy(NativeValue* value)
        {
            Module1.destroyNativeValue(value);
        }
    }
}
