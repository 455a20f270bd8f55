/*
 * Opaque native C++ value type whose declared layout size, not its fields, sets its 16-byte
 * storage.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace win.net
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct CPersistentConnectionStg
    {
        /// <summary>
        /// This 8-byte field fills only half; the layout Size pads the struct to 16.
        /// </summary>
        private long reserved;
    }
}
#pragma warning restore 1591
