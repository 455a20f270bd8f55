/*
 * Declares an opaque 24-byte (0x18) value type with fixed native layout and no members exposed.
 */
namespace impl.wmi.ae
{
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Size=0x18), NativeCppClass]
    internal struct VARIANT_protector
    {
        /// <summary>
        /// Fills only the first 8 of the 24 bytes; the declared Size reserves the other 16.
        /// </summary>
        private long data;
    }
}
