/*
 * Finds the file registered as an in-process COM server for a CLSID by reading the default value
 * of its InprocServer32 key under HKEY_CLASSES_ROOT, in the 32-bit or 64-bit registry view. It
 * returns the full path only when that file exists; otherwise, or on any exception, it returns an
 * empty string.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace HFWizard.Logic
{
	class ComHelper
	{
        public static string GetComServerPath(string sClsId,
                                              bool bUse64)
        {
            string sRet = String.Empty;
            try
            {
                // sClsId must carry its own braces: "{GUID}" gives CLSID\{GUID}\InprocServer32.
                const string CLSID = @"CLSID\{0}\InprocServer32";
                string sCLSID = String.Format(CLSID,
                                              sClsId);
                RegistryKey cr = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot,
                                                      (bUse64 ? RegistryView.Registry64 : RegistryView.Registry32));                
                RegistryKey clsidroot = cr.OpenSubKey(sCLSID);
                if (null != clsidroot)
                {                    
                    // GetValue("") reads the key's default value; if there is none, ToString on
                    // null throws and the catch below leaves the result empty.
                    FileInfo fi = new FileInfo(clsidroot.GetValue("").ToString());
                    if (fi.Exists)
                    {
                        sRet = fi.FullName;
                    }
                }
            }
            catch (Exception)
            {
            }
            
            return sRet;
		}
	}
}
