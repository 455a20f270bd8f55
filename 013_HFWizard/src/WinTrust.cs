using System;
using System.Runtime.InteropServices;

namespace HFWizard
{
    /// <summary>
    /// The field order follows the native WINTRUST_FILE_INFO. StructSize is taken from this managed
    /// layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    class WinTrustFileInfo
    {
        UInt32 StructSize = (UInt32)Marshal.SizeOf(typeof(WinTrustFileInfo));
        IntPtr pszFilePath;
        IntPtr hFile = IntPtr.Zero;
        IntPtr pgKnownSubject = IntPtr.Zero;

        public WinTrustFileInfo(string strFilePath)
        {
            // The path is copied to CoTaskMem and freed only by the finalizer.
            pszFilePath = Marshal.StringToCoTaskMemAuto(strFilePath);
        }

        ~WinTrustFileInfo()
        {
            Marshal.FreeCoTaskMem(pszFilePath);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    class WinTrustData
    {
        UInt32 StructSize = (UInt32)Marshal.SizeOf(typeof(WinTrustData));
        IntPtr PolicyCallbackData = IntPtr.Zero;
        IntPtr SIPClientData = IntPtr.Zero;
        WinTrustDataUIChoice UIChoice = WinTrustDataUIChoice.None;
        WinTrustDataRevocationChecks RevocationChecks = WinTrustDataRevocationChecks.None;
        WinTrustDataChoice UnionChoice = WinTrustDataChoice.File;
        IntPtr FileInfoPtr;
        WinTrustDataStateAction StateAction = WinTrustDataStateAction.Ignore;
        IntPtr StateData = IntPtr.Zero;
        String URLReference = null;
        WinTrustDataProvFlags ProvFlags = WinTrustDataProvFlags.RevocationCheckChainExcludeRoot;
        WinTrustDataUIContext UIContext = WinTrustDataUIContext.Execute;

        public WinTrustData(WinTrustFileInfo fileInfo)
        {
            // The copy holds the string pointer, not the string.
            FileInfoPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(WinTrustFileInfo)));
            // fDeleteOld is false because the block is newly allocated and holds nothing to
            // release.
            Marshal.StructureToPtr(fileInfo, FileInfoPtr, false);
        }

        ~WinTrustData()
        {
            Marshal.FreeCoTaskMem(FileInfoPtr);
        }
    }

    /// <summary>
    /// Authenticode check of a file's embedded signature through WinVerifyTrust.
    /// </summary>
    static class WinTrust
    {
        /// <summary>
        /// The generic Authenticode verification action of WinVerifyTrust.
        /// </summary>
        private static readonly Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 = new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");

        [DllImport("wintrust.dll", ExactSpelling = true, SetLastError = false, CharSet = CharSet.Unicode)]
        private static extern WinVerifyTrustResult WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, [In] WinTrustData pWVTData);

        public static bool VerifyEmbeddedSignature(string strFileName)
        {
            WinTrustData wtd = new WinTrustData(new WinTrustFileInfo(strFileName));
            // Only Success returns true. Unsigned files and any error give false.
            return WinVerifyTrustResult.Success == WinVerifyTrust(IntPtr.Zero, WINTRUST_ACTION_GENERIC_VERIFY_V2, wtd);
        }
    }
}
