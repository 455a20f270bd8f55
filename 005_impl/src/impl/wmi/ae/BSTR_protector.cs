/*
 * Declares an opaque 8-byte value type whose fixed layout matches native code; its one private
 * field fills it exactly.
 */
namespace impl.wmi.ae
{
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Size=8), NativeCppClass]
    internal struct BSTR_protector
    {
        private long data;
    }
}
