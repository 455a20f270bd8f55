/*
 * Checks whether a file's Authenticode signature is trusted by calling WinVerifyTrust. The check
 * fills a file-info structure, wraps it in the trust data structure and copies that, together with
 * the action GUID, into blocks allocated with AllocHGlobal. UnmanagedPointer owns those blocks and
 * frees them when its using scope ends, after the native call has returned. IsTrusted reduces the
 * native result to a boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace HotFixOperation
{
    internal static class AuthenticodeTools
    {
        [DllImport("Wintrust.dll", PreserveSig = true, SetLastError = false)]
        private static extern uint WinVerifyTrust(IntPtr hWnd, IntPtr pgActionId, IntPtr pWinTrustData);

        /// <summary>
        /// Verifies the trust of a file using the WinVerifyTrust function.
        /// </summary>
        /// <param name="fileName">The name of the file to verify.</param>
        /// <returns>The result of WinVerifyTrust, 0 when succeeded.</returns>
        private static uint WinVerifyTrust(String fileName)
        {
            // This action GUID selects the verification policy that WinVerifyTrust applies.
            Guid action = new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");

            uint returnValue = 0;
            // Passing Guid.Empty means no known-subject block is allocated, so disposing fileInfo
            // frees nothing.
            using (WintrustFileInfo fileInfo = new WintrustFileInfo(fileName, Guid.Empty))
            using (UnmanagedPointer guidPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid))), AllocMethod.HGlobal))
            using (UnmanagedPointer wvtDataPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WintrustData))), AllocMethod.HGlobal))
            {
                WintrustData data = new WintrustData(fileInfo);
				// Sets the flag that turns off certificate revocation checking on top of the
				// defaults in the data structure.
				data.dwProvFlags |= TrustProviderFlags.RevocationCheckNone;

                IntPtr pGuid = (IntPtr)guidPtr;
                IntPtr pData = (IntPtr)wvtDataPtr;

                // The native API takes pointers, so the GUID and the structure are copied into the
                // unmanaged blocks. These blocks must stay alive until WinVerifyTrust returns,
                // which the using scope ensures.
                Marshal.StructureToPtr(action, pGuid, true);
                Marshal.StructureToPtr(data, pData, true);

                returnValue = WinVerifyTrust(IntPtr.Zero, pGuid, pData);
            }

            return returnValue;
        }

        public static bool IsTrusted(String fileName)
        {
            // Only a result of 0 counts as trusted; any error or failure code returns false.
            return AuthenticodeTools.WinVerifyTrust(fileName) == 0;
        }

    }

    // http://pinvoke.net/default.aspx/wintrust/WinTrustFileInfo.html
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct WintrustFileInfo : IDisposable
    {
        public uint CbStruct;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string PcwszFilePath;
        public IntPtr HFile;
        public IntPtr PgKnownSubject;

        public WintrustFileInfo(string fileName, Guid subject)
        {
            // CbStruct holds the marshalled size of this structure, filled in here from
            // Marshal.SizeOf.
            CbStruct = (uint)Marshal.SizeOf(typeof(WintrustFileInfo));
            PcwszFilePath = fileName;

            if (subject != Guid.Empty)
            {
                PgKnownSubject = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid)));
                Marshal.StructureToPtr(subject, PgKnownSubject, true);
            }
            else
            {
                PgKnownSubject = IntPtr.Zero;
            }

            HFile = IntPtr.Zero;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // Memory is released only when the constructor allocated a known-subject GUID.
            if (PgKnownSubject != IntPtr.Zero)
            {
                Marshal.DestroyStructure(PgKnownSubject, typeof(Guid));
                Marshal.FreeHGlobal(PgKnownSubject);
            }
        }
    }

    /// <summary>
    /// Owns one unmanaged block and frees it with the function that matches its AllocMethod, either
    /// HGlobal or CoTaskMem.
    /// </summary>
    internal sealed class UnmanagedPointer : IDisposable
    {
        private IntPtr mPtr;
        private readonly AllocMethod mMeth;

        internal UnmanagedPointer(IntPtr ptr, AllocMethod method)
        {
            mMeth = method;
            mPtr = ptr;
        }

        ~UnmanagedPointer()
        {
            Dispose(false);
        }

        private void Dispose(bool disposing)
        {
            if (mPtr != IntPtr.Zero)
            {
                if (mMeth == AllocMethod.HGlobal)
                {
                    Marshal.FreeHGlobal(mPtr);
                }
                else if (mMeth == AllocMethod.CoTaskMem)
                {
                    Marshal.FreeCoTaskMem(mPtr);
                }

                // Zeroing the pointer makes a second Dispose, or the finalizer after an explicit
                // Dispose, do nothing.
                mPtr = IntPtr.Zero;
            }

            if (disposing)
            {
                // After an explicit Dispose the memory is already freed, so the finalizer is not
                // needed.
                GC.SuppressFinalize(this);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The conversion hands out the raw pointer without passing ownership, and it yields
        /// IntPtr.Zero once the object is disposed.
        /// </summary>
        public static implicit operator IntPtr(UnmanagedPointer ptr)
        {
            return ptr.mPtr;
        }
    }
}
