// Stand-in for SMB share access: a share is a local folder that shares.txt of the host data
// folder maps, one a line: \\server\share|local folder|user (empty user: any account).
// Write access is checked by writing and deleting a file in that folder.
using System;
using System.IO;
using System.Linq;
using Cyleno.Backup.Common;
using Cyleno.EndPoint.HostStub;

namespace Cyleno.EndPoint.Backup
{
    public static class CShareAccessValidator
    {
        /// <summary>The local folder a share path (or a folder below it) maps to; null when unknown.</summary>
        public static string ResolveLocalFolder(string sharePath, out string allowedUser)
        {
            allowedUser = null;
            foreach (string[] row in SHostData.ReadTable("shares.txt"))
            {
                string share = row[0].TrimEnd('\\');
                if (sharePath.TrimEnd('\\').StartsWith(share, StringComparison.OrdinalIgnoreCase))
                {
                    allowedUser = row.Length > 2 ? row[2] : string.Empty;
                    string rest = sharePath.TrimEnd('\\').Substring(share.Length).TrimStart('\\');
                    return rest.Length == 0 ? row[1] : Path.Combine(row[1], rest.Replace('\\', Path.DirectorySeparatorChar));
                }
            }
            return null;
        }

        public static bool CheckWriteAccessService(string sharedFolderName, CCredentials credentials, out string incorrectPermissionAccount)
        {
            string userName = credentials == null ? string.Empty : credentials.UserName;
            incorrectPermissionAccount = string.Format("Account [{0}] has no write access to [{1}].", userName, sharedFolderName);
            string allowedUser;
            string folder = ResolveLocalFolder(sharedFolderName ?? string.Empty, out allowedUser);
            if (folder == null)
                return false;
            if (allowedUser.Length > 0 && !string.Equals(allowedUser, userName, StringComparison.OrdinalIgnoreCase))
                return false;
            try
            {
                Directory.CreateDirectory(folder);
                string probe = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
                return false;
            }
        }
    }
}
