/*
 * Declares an opaque 24-byte value type with native layout; UnsafeValueType asks the runtime to
 * guard its unmanaged buffer against overruns.
 */
namespace win.af
{
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;

    [UnsafeValueType, StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Size=0x18), NativeCppClass]
    internal struct _FILE_FS_SIZE_INFORMATION
    {
        private long data;
    }
}
