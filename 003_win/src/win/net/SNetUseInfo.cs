/*
 * Opaque native C++ value type whose declared layout size sets its 8-byte storage.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace win.net
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct SNetUseInfo
    {
        /// <summary>
        /// This 4-byte field fills half; the layout Size of 8 supplies the rest.
        /// </summary>
        private int reserved;
    }
}
#pragma warning restore 1591
