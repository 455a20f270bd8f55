using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace win.ad {
    /// <summary>
    /// Size sets the 24 bytes native code sees; the single long only fixes 8-byte alignment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    [UnsafeValueType]
    internal struct _FILE_FS_SIZE_INFORMATION {
        private long data;
    } // end of struct _FILE_FS_SIZE_INFORMATION

    /// <summary>
    /// Size pads this to 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct _IO_STATUS_BLOCK {
        private long data;

        [StructLayout(LayoutKind.Explicit, Size = 8)]
        [NativeCppClass]
        internal struct StatusUnion {
            [FieldOffset(0)] private long status;
        } // end of struct StatusUnion
    } // end of struct _IO_STATUS_BLOCK
} // end of namespace win.ad
