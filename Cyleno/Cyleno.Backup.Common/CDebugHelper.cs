using System;
using System.Diagnostics;

namespace Cyleno.Backup.Common
{
    public static class CDebugHelper
    {
        /// <summary>Breaks into a debugger when CYLENO_DEBUG is set.</summary>
        public static void TryDebug()
        {
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("CYLENO_DEBUG")) && !Debugger.IsAttached)
                Debugger.Launch();
        }
    }
}
