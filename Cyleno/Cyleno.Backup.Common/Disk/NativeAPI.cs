using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Cyleno.Backup.Common.Disk
{
    public static class NativeAPI
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool GetVolumeNameForVolumeMountPoint(string volumeMountPoint, StringBuilder volumeName, int bufferLength);

        /// <summary>The volume GUID path (\\?\Volume{...}\) of a mount point such as "C:\".</summary>
        public static string GetVolumeGuid(string mountPoint)
        {
            // Sixty-four characters cover a volume GUID path, which is 49 characters plus the
            // terminator.
            var name = new StringBuilder(64);
            // The mount point needs a trailing backslash, as in "C:\". On failure the Win32 error
            // code is raised.
            if (!GetVolumeNameForVolumeMountPoint(mountPoint, name, name.Capacity))
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            return name.ToString();
        }
    }
}
