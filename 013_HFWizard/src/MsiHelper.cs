/*
 * Thin wrappers over Windows Installer functions in msi.dll that read a component's key path, its
 * folder and a product property into managed strings, together with the install-state and error
 * codes those calls return.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace HFWizard
{
    class MsiHelper
    {
        #region [---Constants---]
        /// <summary>
        /// ADVERTISED and REMOVED are both 1, so a returned 1 matches either name. Callers compare
        /// by number, for example state greater than ABSENT for LOCAL, SOURCE or DEFAULT.
        /// </summary>
        public enum INSTALLSTATE
        {
            INSTALLSTATE_NOTUSED = -7,
            INSTALLSTATE_BADCONFIG = -6,
            INSTALLSTATE_INCOMPLETE = -5,
            INSTALLSTATE_SOURCEABSENT = -4,
            INSTALLSTATE_MOREDATA = -3,
            INSTALLSTATE_INVALIDARG = -2,
            INSTALLSTATE_UNKNOWN = -1,
            INSTALLSTATE_BROKEN = 0,
            INSTALLSTATE_ADVERTISED = 1,
            INSTALLSTATE_REMOVED = 1,
            INSTALLSTATE_ABSENT = 2,
            INSTALLSTATE_LOCAL = 3,
            INSTALLSTATE_SOURCE = 4,
            INSTALLSTATE_DEFAULT = 5,
        }

        public enum WINERROR
        {
            ERROR_SUCCESS = 0,
            ERROR_NO_MORE_ITEMS = 259,
            ERROR_UNKNOWN_PRODUCT = 1605,
            ERROR_MORE_DATA = 234,
            ERROR_BAD_CONFIGURATION = 1610,
            ERROR_FUNCTION_NOT_CALLED = 1626,

        };
        #endregion [---Constants---]

        #region [---External methods---]
        [DllImport("msi.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        private static extern INSTALLSTATE MsiGetComponentPath(string strProductCode, string strComponentID, [Out(), MarshalAs(UnmanagedType.LPTStr)] StringBuilder strComponentPath, ref uint nPathLen);

        [DllImport("msi.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern INSTALLSTATE MsiQueryProductState(string strProductCode);

        [DllImport("msi.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UInt32 MsiGetProductInfoW(
                [MarshalAs(UnmanagedType.LPWStr)] string productCode,
                [MarshalAs(UnmanagedType.LPWStr)] string productProp,
                [Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder result,
                ref int len);
        #endregion [---External methods---]

        #region [---Static methods---]
        /// <summary>
        /// Uses a fixed buffer of 256 characters. The path is copied only when the call reports a
        /// non-zero length; otherwise the out string stays empty. The install state is returned
        /// unchanged for the caller to judge.
        /// </summary>
        public static INSTALLSTATE MsiGetComponentPath(string strProductCode, string strComponentID, out string strComponentPath)
        {
            uint uiLen = 256;
            strComponentPath = string.Empty;
            StringBuilder strSB = new StringBuilder((int)uiLen);
            INSTALLSTATE nRes = MsiGetComponentPath(strProductCode, strComponentID, strSB, ref uiLen);
            if (uiLen > 0)
            {
                strComponentPath = strSB.ToString();
            }
            return nRes;
        }

        public static INSTALLSTATE MsiGetComponentFolder(string strProductCode, string strComponentID, out string strComponentFolder)
        {
            strComponentFolder = string.Empty;
            string strPath = string.Empty;
            INSTALLSTATE nRes = MsiGetComponentPath(strProductCode, strComponentID, out strPath);
            if (strPath.Length > 0)
            {
                strComponentFolder = strPath;
                // Cuts after the last backslash and keeps it, so C:\App\bin\tool.dll gives
                // C:\App\bin\. A path with no backslash gives an empty string, because LastIndexOf
                // returns -1.
                strComponentFolder = strComponentFolder.Substring(0, strComponentFolder.LastIndexOf(@"\") + 1);
            }
            return nRes;
        }

        /// <summary>
        /// Gets information about an installed product
        /// </summary>
        /// <param name="strProductCode">The code of the product in question</param>
        /// <param name="strProperty">The field to retrieve</param>
        /// <returns>Empty string if something went wrong, the value of the field otherwise</returns>
        public static string GetProductInfo(string strProductCode, string strProperty)
        {
            // Starts with a zero-length buffer. The first call reports ERROR_MORE_DATA and sets
            // the length to the value's character count without the terminator, so the increment
            // makes room for the terminator and the second call succeeds. Any other error code
            // ends the loop with an empty string.
            int iStatus = 0;
            string strRes = string.Empty;
            bool bRetry = false;
            do
            {
                StringBuilder strSB = new StringBuilder(iStatus);
                strSB.EnsureCapacity(iStatus);
                UInt32 errCode = MsiGetProductInfoW(strProductCode, strProperty, strSB, ref iStatus);
                bRetry = false;
                switch (errCode)
                {
                    case (uint)WINERROR.ERROR_SUCCESS:
                        strRes = strSB.ToString();
                        bRetry = false;
                        break;

                    case (uint)WINERROR.ERROR_MORE_DATA:
                        iStatus++;
                        bRetry = true;
                        break;
                }
            }
            while (bRetry);

            return strRes;
        }
        #endregion [---Static methods---]
    }
}
