/*
 * Comparison helpers for sorting file system entries so that folders come before files.
 */
using System;
using Cyleno.Backup.EsxManager;

namespace Cyleno.Backup.FileRestore
{
    public static class SSortHelper
    {
        public static bool IsDirectory(this ESXFileSystemInfo info)
        {
            return info.Type == FileSystemType.Folder;
        }

        public static bool TryCompare(ESXFileSystemInfo info1, ESXFileSystemInfo info2, ref int result)
        {
            // The XOR is true only when exactly one entry is a folder; that entry sorts first (-1
            // if it is info1, 1 if it is info2).
            if (IsDirectory(info1) ^ IsDirectory(info2))
            {
                result = IsDirectory(info1) ? -1 : 1;
                return true;
            }

            // If both entries are of the same kind, result is left unchanged and the caller must
            // decide the order itself.
            return false;
        }

        public static bool TryCompareWithName(ESXFileSystemInfo info1, ESXFileSystemInfo info2, ref int result)
        {
            if (IsDirectory(info1) && IsDirectory(info2))
            {
                // Folders are ordered by name, ignoring case: folders "b" and "A" give a positive
                // result, so "A" comes first. Two files fall through and return false.
                result = String.Compare(info1.Name, info2.Name, StringComparison.OrdinalIgnoreCase);
                return true;
            }

            return TryCompare(info1, info2, ref result);
        }
    }
}
