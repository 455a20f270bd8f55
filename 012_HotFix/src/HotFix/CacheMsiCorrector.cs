using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace HotFix
{
    /// <summary>
    /// Keeps the Windows Installer cached package of a product in step with a replaced file: the
    /// row of the package's Binary table named after the file gets the new file's bytes, so a
    /// later repair or removal runs the fixed binary. The cached package is copied before and put
    /// back on rollback. Without a product code and binary name every step does nothing.
    /// </summary>
    internal class CacheMsiCorrector
    {
        /// <summary>
        /// Transacted open: nothing reaches the package file until MsiDatabaseCommit, so a failure
        /// before the commit leaves the cached package as it was.
        /// </summary>
        private const uint MSIDBOPEN_TRANSACT = 1;
        /// <summary>
        /// Writes the fetched record back into its row. The record must come from a fetch on the
        /// same view.
        /// </summary>
        private const int MSIMODIFY_UPDATE = 2;

        /// <summary>
        /// Every msi.dll call returns 0 on success; Check turns any other result into an exception.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiGetProductInfoW(string product, string property, StringBuilder value, ref uint len);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiOpenDatabaseW(string path, IntPtr persist, out IntPtr hDatabase);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiDatabaseOpenViewW(IntPtr hDatabase, string query, out IntPtr hView);
        [DllImport("msi.dll")]
        private static extern IntPtr MsiCreateRecord(uint count);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiRecordSetStringW(IntPtr hRecord, uint field, string value);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiRecordSetStreamW(IntPtr hRecord, uint field, string filePath);
        [DllImport("msi.dll")]
        private static extern uint MsiViewExecute(IntPtr hView, IntPtr hRecord);
        [DllImport("msi.dll")]
        private static extern uint MsiViewFetch(IntPtr hView, out IntPtr hRecord);
        [DllImport("msi.dll")]
        private static extern uint MsiViewModify(IntPtr hView, int mode, IntPtr hRecord);
        [DllImport("msi.dll")]
        private static extern uint MsiDatabaseCommit(IntPtr hDatabase);
        [DllImport("msi.dll")]
        private static extern uint MsiCloseHandle(IntPtr handle);

        private LoggerFunc m_log;
        private string m_strBinaryName;
        private string m_strSrcPath;
        private string m_strCachePath;
        private string m_strBackupPath;

        public void Init(LoggerFunc logFunc, string strProductCode, string strBinaryName, string strSrcPath)
        {
            m_log = logFunc;
            m_strBinaryName = strBinaryName;
            m_strSrcPath = strSrcPath;
            // Without both values the cache path stays null, and Backup, Correct, Commit and
            // Rollback all return at once.
            if (String.IsNullOrEmpty(strProductCode) || String.IsNullOrEmpty(strBinaryName))
            {
                return;
            }

            // The buffer holds 1024 characters and len passes that size in. A longer path makes
            // the call fail, and the package is then logged as not found.
            StringBuilder sb = new StringBuilder(1024);
            uint len = (uint)sb.Capacity;
            // A registered package whose file is gone is treated as not found, so the later steps
            // do nothing.
            if (0 == MsiGetProductInfoW(strProductCode, "LocalPackage", sb, ref len) && File.Exists(sb.ToString()))
            {
                m_strCachePath = sb.ToString();
                m_log(String.Format("Cached package of {0}: '{1}'.", strProductCode, m_strCachePath));
            }
            else
            {
                m_log(String.Format("Cached package of {0} not found.", strProductCode));
            }
        }

        public void Backup()
        {
            if (null == m_strCachePath) return;
            // The backup sits beside the cached package and overwrites any backup left there
            // earlier.
            m_strBackupPath = m_strCachePath + FileOperation.s_strSuffix + ".bak";
            File.Copy(m_strCachePath, m_strBackupPath, true);
        }

        public void Correct()
        {
            if (null == m_strCachePath) return;
            m_log(String.Format("Updating binary '{0}' in '{1}'...", m_strBinaryName, m_strCachePath));
            IntPtr hDb, hView = IntPtr.Zero, hParam = IntPtr.Zero, hRec = IntPtr.Zero;
            Check(MsiOpenDatabaseW(m_strCachePath, new IntPtr(MSIDBOPEN_TRANSACT), out hDb));
            try
            {
                // The ? is bound to field 1 of the record passed to MsiViewExecute.
                Check(MsiDatabaseOpenViewW(hDb, "SELECT `Name`, `Data` FROM `Binary` WHERE `Name` = ?", out hView));
                hParam = MsiCreateRecord(1);
                Check(MsiRecordSetStringW(hParam, 1, m_strBinaryName));
                Check(MsiViewExecute(hView, hParam));
                // If no Binary row has this name, the fetch fails and Check throws before anything
                // is written.
                Check(MsiViewFetch(hView, out hRec));
                // Field 2 is `Data`, the second column of the SELECT. The stream is read from the
                // new file at m_strSrcPath.
                Check(MsiRecordSetStreamW(hRec, 2, m_strSrcPath));
                Check(MsiViewModify(hView, MSIMODIFY_UPDATE, hRec));
                // Because the database was opened transacted, the update is lost without this
                // commit.
                Check(MsiDatabaseCommit(hDb));
            }
            finally
            {
                // Handles are closed in the reverse order of opening, with the database last.
                MsiCloseHandle(hRec);
                MsiCloseHandle(hParam);
                MsiCloseHandle(hView);
                MsiCloseHandle(hDb);
            }
        }

        public void Commit()
        {
            // After Commit the backup is gone, so a later Rollback restores nothing.
            if (null != m_strBackupPath && File.Exists(m_strBackupPath)) File.Delete(m_strBackupPath);
        }

        public void Rollback()
        {
            // Does nothing if Backup never ran or Commit already deleted the backup.
            if (null != m_strBackupPath && File.Exists(m_strBackupPath))
            {
                m_log(String.Format("Restoring '{0}'...", m_strCachePath));
                File.Copy(m_strBackupPath, m_strCachePath, true);
                File.Delete(m_strBackupPath);
            }
        }

        private static void Check(uint nResult)
        {
            // The Windows Installer result code becomes the exception's ErrorCode.
            if (0 != nResult) throw new ExternalException(String.Format("Windows Installer error {0}.", nResult), (int)nResult);
        }
    }
}
