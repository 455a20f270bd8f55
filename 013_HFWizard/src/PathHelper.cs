/*
 * Expands path placeholders in settings strings.
 */
using System;

namespace HFWizard
{
    abstract class PathHelper
    {
        /// <summary>
        /// {BasePath} is always replaced, while {ComponentFolder} and {ComponentKeyPath} are
        /// replaced only when both codes are non-empty and otherwise stay in the text. For example,
        /// {ComponentFolder}x.cfg with key path C:\App\a.exe becomes C:\App\x.cfg.
        /// </summary>
        public static string ReplaceWellKnownVariables(string strSource, string strProductCode, string strComponentId)
        {
            string strRes = strSource.Replace(@"{BasePath}", Program.strStartUpPath);
            if (strProductCode.Length > 0 && strComponentId.Length > 0)
            {
                string strComponentFolder = string.Empty;
                MsiHelper.MsiGetComponentFolder(strProductCode, strComponentId, out strComponentFolder);
                strRes = strRes.Replace(@"{ComponentFolder}", strComponentFolder);

                strComponentFolder = string.Empty;
                MsiHelper.MsiGetComponentPath(strProductCode, strComponentId, out strComponentFolder);
                strRes = strRes.Replace(@"{ComponentKeyPath}", strComponentFolder);
            }
            return strRes;
        }
    }
}
