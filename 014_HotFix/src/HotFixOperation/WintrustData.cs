using System;
using System.Runtime.InteropServices;

namespace HotFixOperation
{
    /// <summary>
    /// How an UnmanagedPointer's block was allocated, so it is freed the same way.
    /// </summary>
    internal enum AllocMethod
    {
        HGlobal,
        CoTaskMem
    }

    /// <summary>
    /// The WTD_* provider flags of WINTRUST_DATA that the verification sets.
    /// </summary>
    [Flags]
    internal enum TrustProviderFlags : uint
    {
        RevocationCheckNone = 0x00000010
    }

    /// <summary>
    /// WINTRUST_DATA for one file, no UI, no revocation check. Only pointer-sized and integer
    /// fields, so the structure can be copied into freshly allocated memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct WintrustData
    {
        public uint cbStruct;
        public IntPtr pPolicyCallbackData;
        public IntPtr pSIPClientData;
        public uint dwUIChoice;
        public uint fdwRevocationChecks;
        public uint dwUnionChoice;
        public IntPtr pFile;
        public uint dwStateAction;
        public IntPtr hWVTStateData;
        public IntPtr pwszURLReference;
        public TrustProviderFlags dwProvFlags;
        public uint dwUIContext;

        public WintrustData(WintrustFileInfo fileInfo)
        {
            cbStruct = (uint)Marshal.SizeOf(typeof(WintrustData));
            pPolicyCallbackData = IntPtr.Zero;
            pSIPClientData = IntPtr.Zero;
            dwUIChoice = 2;             // WTD_UI_NONE
            fdwRevocationChecks = 0;    // WTD_REVOKE_NONE
            dwUnionChoice = 1;          // WTD_CHOICE_FILE
            pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WintrustFileInfo)));
            Marshal.StructureToPtr(fileInfo, pFile, false);
            dwStateAction = 0;
            hWVTStateData = IntPtr.Zero;
            pwszURLReference = IntPtr.Zero;
            dwProvFlags = 0;
            dwUIContext = 0;
        }
    }
}
