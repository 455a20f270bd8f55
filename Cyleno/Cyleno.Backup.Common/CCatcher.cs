using System;
using System.Windows.Forms;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// Logs an exception and shows its message to the user.
    /// </summary>
    public static class CCatcher
    {
        public static void Show(Exception ex, IWin32Window owner = null)
        {
            Log.Exception(ex);
            Informer.Error(ex.Message);
        }

        public static string FormatMessage(Exception ex)
        {
            return ex.Message;
        }
    }
}
