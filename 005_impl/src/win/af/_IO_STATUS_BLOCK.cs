/*
 * Declares an opaque 16-byte value type with native layout, plus a nested 8-byte explicit-layout
 * type.
 */
namespace win.af
{
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;

    [NativeCppClass, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Size=0x10)]
    internal struct _IO_STATUS_BLOCK
    {
        /// <summary>
        /// Covers the first 8 of the 16 bytes; the declared Size keeps the last 8 reserved.
        /// </summary>
        private long data;

        [StructLayout(LayoutKind.Explicit, CharSet=CharSet.Ansi, Size=8), NativeCppClass]
        internal struct StatusUnion
        {
            /// <summary>
            /// Offset 0 with an 8-byte Size means this long spans the whole nested struct.
            /// </summary>
            [FieldOffset(0)]
            private long value;
        }
    }
}
