/*
 * Models one hotfix step as a set of optional delegates for backup, install, commit, rollback and
 * backup restore, plus the progress messages the steps report. A caller runs Backup and Install,
 * then either Commit or Rollback. Two flags record which steps have finished, and they decide what
 * Commit, Rollback and RollbackBackup may do. Each step first sends a ProgressEvent through the
 * status delegate and then logs through the static WriteLine logger that all operations share.
 * HFUtil adds OS detection from the native product type and the runtime's version numbers, and a
 * helper that runs a delegate on a control's UI thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HotFix
{
    #region Utility methods
    /// <summary>
    /// Misc. static utility methods.
    /// </summary>
    public static class HFUtil
    {
        #region OSMajorVersion struct definition

        /// <summary>
        /// Sequential Unicode layout mirrors the native version structure, so szCSDVersion is
        /// marshalled inline as 128 wide characters. Field order and sizes must match the native
        /// layout, or every field after a mismatch is read from the wrong offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;

            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            /// <summary>
            /// In GetOSVersion, a product type of 3 marks a server edition.
            /// </summary>
            public byte wProductType;
            public byte wReserved;
        }
    #endregion

        /// <summary>
        /// P/Invokes GetVersionEx.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVersionEx", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);


        /// <summary>
        /// Returns the product type of the current OS (3 for a server), or -1 when it cannot be read.
        /// </summary>
        /// <returns></returns>
        public static int GetProductType()
        {
            int nRet = -1;
            OSVERSIONINFOEX osVersionInfo = new OSVERSIONINFOEX();

            // The native call reads the size field to learn which structure it was given, so the
            // size must be set before the call. When the call fails, the result stays -1, which
            // never equals 3, so GetOSVersion then picks the non-server name.
            osVersionInfo.dwOSVersionInfoSize = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            if (GetVersionEx(ref osVersionInfo))
            {
                nRet = osVersionInfo.wProductType;
            }

            return nRet;
        }

        /// <summary>
        /// Values run consecutively from 0 (WinXP) to 9 (Win2012r2), so Greater is 10 and
        /// LAST_OS_VERSION is the same value.
        /// </summary>
        public enum OSVersion
        {
            WinXP = 0,
            Win2003,
            Win2008,
            WinVista,
            Win2008R2,
            Win7,
            Win8,
            Win2012,
            Win81,
            Win2012r2,
            Greater = Win2012r2 + 1,
            LAST_OS_VERSION = Greater
        }

        public static OSVersion GetOSVersion()
        {
            // WinXP is also the result when no branch below matches, e.g. for a major version
            // below 5.
            OSVersion enOSVersion = OSVersion.WinXP;
            // The product type is read once and shared by every branch below.
            int nProductType = GetProductType();

            if (5 == Environment.OSVersion.Version.Major)
            {
                // Trace: 5.1 gives WinXP; 5.2 with product type 3 gives Win2003; 5.2 with any
                // other product type, including -1, still gives WinXP.
                enOSVersion = (Environment.OSVersion.Version.Minor == 2)
                    ? ((3 == nProductType) ? OSVersion.Win2003 : OSVersion.WinXP) : OSVersion.WinXP;
            }
            else if (6 == Environment.OSVersion.Version.Major)
            {
                if (Environment.OSVersion.Version.Minor == 0)
                {
                    enOSVersion = (3 == nProductType) ? OSVersion.Win2008 : OSVersion.WinVista;
                }
                else if (Environment.OSVersion.Version.Minor == 1)
                {
                    // Example: version 6.1 with product type 3 gives Win2008R2, and with product
                    // type 1 it gives Win7.
                    enOSVersion = (3 == nProductType) ? OSVersion.Win2008R2 : OSVersion.Win7;
                }
                else if (Environment.OSVersion.Version.Minor == 2)
                {
                    enOSVersion = (3 == nProductType) ? OSVersion.Win2012 : OSVersion.Win8;
                }
                else if (Environment.OSVersion.Version.Minor == 3)
                {
                    enOSVersion = (3 == nProductType) ? OSVersion.Win2012r2 : OSVersion.Win81;
                }
                //no matter how many minor versions in the future
                else if (Environment.OSVersion.Version.Minor > 3)
                {
                    //default to the topmost supported version
                    enOSVersion = OSVersion.Greater;
                }
            }
            else if (7 <= Environment.OSVersion.Version.Major)
            {
                // Every version with major 7 or above maps to Greater, whatever the product type.
                enOSVersion = OSVersion.Greater;
            }

            return enOSVersion;
        }

        /// <summary>
        /// Runs the action on the control's thread.
        /// </summary>
        public static void InvokeIfNeeded(Control control, Action action)
        {
            // InvokeRequired is true when the caller is not on the thread that created the
            // control. Control.Invoke then blocks until the action has run on that thread.
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
    #endregion

    /// <summary>
    /// Abstract base class for a single hotfix operation, i.e. file copy, registry modification, etc.
    /// </summary>
    public abstract class HotFixOperation : IDisposable
    {
        /// <summary>
        /// Set only after InstallOperation returns without throwing, and cleared again by Commit.
        /// Rollback runs RollbackOperation and Commit runs CommitOperation only while it is set.
        /// </summary>
        public bool m_bExecuted = false;
        /// <summary>
        /// Set only after BackupOperation returns without throwing, and cleared only when
        /// RollbackBackupOperation succeeds.
        /// </summary>
        public bool m_bBackedup = false;

        /// <summary>
        /// A null delegate means its step is skipped, but the progress event for Backup, Install
        /// and Commit is still sent.
        /// </summary>
        public OperatonFunction BackupOperation = null;
        public OperatonFunction InstallOperation  = null;
        public OperatonFunction CommitOperation = null;
        public OperatonFunction RollbackOperation = null;
        public OperatonFunction RollbackBackupOperation = null;
        public GetFileToCheckFunction GetFileToCheckOp = null;
        public ProgressEventFunc status = null;

        /// <summary>
        /// Shared by all operations and called without a null check. It must therefore be assigned
        /// before any step runs that logs, for example when status is null or the step's delegate
        /// is set.
        /// </summary>
        public static LoggerFunc WriteLine = null;
        public static GetSettingFunc GetSetting = null;

        public abstract string GetTypeString();

        /// <summary>
        /// The finalizer calls the virtual Dispose so a subclass can release its resources, then
        /// drops the delegate references.
        /// </summary>
        ~HotFixOperation()
        {
            Dispose();
            status = null;
            BackupOperation = null;
            InstallOperation = null;
            CommitOperation = null;
            RollbackOperation = null;
            RollbackBackupOperation = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Reports only whether a file-check delegate is set; it does not call the delegate.
        /// </summary>
        public bool HasFileToCheckLock()
        {
            bool ret = false;

            if (GetFileToCheckOp != null)
            {
                ret = true;
            }
            
            return ret;
        }

        public void NOP()
        {
            // does nothing. Simple NOP
        }

        virtual public void Dispose()
        {
        }

        /// <summary>
        /// If BackupOperation throws, the exception reaches the caller with m_bBackedup still
        /// false. RollbackBackup will then not try to restore a backup that never finished.
        /// </summary>
        public void Backup()
        {
            if(status != null)
            {
                status(new ProgressEvent(true));
            }
            else
            {
                WriteLine("HotFixOperation.Backup: status is null.");
            }
            if (BackupOperation != null)
            {
                WriteLine(string.Format("- {0} - Performing backup operation...", GetTypeString()));
                BackupOperation();
                m_bBackedup = true;
            }
        }

        /// <summary>
        /// Returns an empty string when no file-check delegate is set.
        /// </summary>
        public string GetFileToCheck()
        {
            string ret = string.Empty;

            if (GetFileToCheckOp != null)
            {
                ret = GetFileToCheckOp();
            }

            return ret;
        }

        /// <summary>
        /// If InstallOperation throws, m_bExecuted stays false, so a following Rollback skips
        /// RollbackOperation but can still restore the backup.
        /// </summary>
        public void Install()
        {
            if (status != null)
            {
                status(new ProgressEvent(true));
            }
            else
            {
                WriteLine("HotFixOperation.Install: status is null.");
            }
            if (InstallOperation != null)
            {
                WriteLine(string.Format("- {0} - Performing install operation...", GetTypeString()));

                InstallOperation();
                m_bExecuted = true;
            }
        }

        /// <summary>
        /// The decrease event is sent only when both Backup and Install completed. RollbackBackup
        /// is reached only when RollbackOperation is set. Example: after Backup succeeds and
        /// Install throws, Rollback skips RollbackOperation, still restores the backup and sends no
        /// progress event.
        /// </summary>
        public void Rollback()
        {
            if (status != null)
            {
                if (m_bBackedup && m_bExecuted)
                {
                    status(new ProgressEvent(false));
                }
            }
            else
            {
                WriteLine("HotFixOperation.Rollback: status is null.");
            }

            if (RollbackOperation != null)
            {
                if (m_bExecuted)
                {
                    WriteLine(string.Format("- {0} - Performing rollback...", GetTypeString()));

                    // Errors are logged and swallowed so that the backup restore below still runs.
                    try
                    {
                        RollbackOperation();
                    }
                    catch (Exception objEx)
                    {
                        WriteLine("Ignoring error while rollback. Info: " + objEx.ToString());
                    }
                }
                RollbackBackup();
            }
        }

        public void RollbackBackup()
        {
            // Because the flag gates this step, a second call does nothing after a successful
            // restore. After a failed restore the flag stays set, so a later call tries again.
            if (m_bBackedup && RollbackBackupOperation != null)
            {
                WriteLine(string.Format("- {0} - Performing rollback backup...", GetTypeString()));
                
                try
                {
                    RollbackBackupOperation();
                    UnSetBackup();
                }
                catch(Exception objEx)
                {
                    WriteLine("Ignoring error while rollback backup. Info: " + objEx.ToString());
                }
            }
        }

        private void UnSetBackup()
        {
            m_bBackedup = false;
        }

        /// <summary>
        /// Commit runs only after a successful Install and clears m_bExecuted, so a later Rollback
        /// no longer undoes the install. It leaves m_bBackedup set, so that Rollback can still run
        /// RollbackBackupOperation when RollbackOperation is set.
        /// </summary>
        public void Commit()
        {
            if (status != null)
            {
                status(new ProgressEvent(true));
            }
            else
            {
                WriteLine("HotFixOperation.Commit: status is null.");
            }
            if (CommitOperation != null && m_bExecuted)
            {
                WriteLine("Performing commit...");
                WriteLine(string.Format("- {0} - Performing commit...", GetTypeString()));
                
                CommitOperation();
                m_bExecuted = false;
            }
        }

        /// <summary>
        /// The default name is empty; subclasses may override it.
        /// </summary>
        public virtual string GetObjectName()
        {


            return "";
        }
    }

    /// <summary>
    /// Message sent through the status delegate; Flags tells the receiver which fields carry data.
    /// </summary>
    public class ProgressEvent
    {
        #region Private member variables

        private Int32 m_nProgressValue;
        /// <summary>
        /// The maximum stays 100 unless the four-argument constructor supplies another value.
        /// </summary>
        private Int32 m_nProgressMaxValue = 100;
        private int m_nStep;
        private String m_strProgressText = string.Empty;
        private String m_strMBTitle = string.Empty;
        private object m_objReturnValue;

        #endregion

        #region Progress Flags

        /// <summary>
        /// The pef values are distinct bits. The named entries after None are aliases that reuse
        /// those bits.
        /// </summary>
        [Flags]
        public enum ProgressEventFlags
        {
            pefValue            = 0x0001,   /// m_nProgressValue is to be used.
            pefMaxValue         = 0x0002,   /// m_nProgressMaxValue is should be used.
            pefText             = 0x0004,   /// m_strProgressText is to be used.
            pefIncreaseValue    = 0x0008,   /// Increase value (dont use pefValue since it will set it to 0).
            pefDecreaseValue    = 0x0010,   /// Decrease value (dont use pefValue since it will set it to zero).
            pefNext             = 0x0020,   /// Special event. Used when trying to move the progress bar manually.
            pefExit             = 0x0040,   /// Special event. Used when needed to tell the progress bar to exit.
            pefMB               = 0x0080,   /// Special event. Used when a message box is needed.
            // The flags below are not Progress 'events', but they make it convenient to
            // use the same delegate for passing status info back to client.
            pefStep             = 0x0100,   /// Used to pass the 'step' value, i.e. which file is being deployed etc.
            pefRebootRequired   = 0x0200,
            pefMBCustom         = 0x0400,   /// Need to specify the custom button placement and the message box icon in the constructor
            pefDefferedMsg      = 0x0800,

            // The names the operations and the wizard's handlers use, each the pef* value the
            // handler of HotfixFormB treats it as.
            None                = 0,
            /// <summary>
            /// Because several names share one value, Enum.ToString, and so ProgressEvent.ToString,
            /// may print any of the names for that value.
            /// </summary>
            ProgressValue       = pefValue,
            ProgressMax         = pefMaxValue,
            PROGRESS_TOTAL      = pefMaxValue,
            Message             = pefText,
            Info                = pefText,
            Progress            = pefIncreaseValue,
            Undo                = pefDecreaseValue,
            ForceGotoNext       = pefNext,
            ForceClose          = pefExit,
            Abort               = pefExit,
            ThrowException      = pefExit,
            OperationAborted    = pefExit,
            OperationCancelled  = pefExit,
            Quit                = pefExit,
            ErrorMessage        = pefMB,
            Error               = pefMB,
            ProgressStep        = pefStep,
            RebootRequired      = pefRebootRequired,
            IsRebootNeeded      = pefRebootRequired,
            RebootScheduled     = pefRebootRequired,
            OsUpdatePackageNeedsReboot = pefRebootRequired,
            MessageBox          = pefMBCustom,
            MbCustom            = pefMBCustom,
            PEF_MESSAGEBOX      = pefMBCustom,
            SetCustomMessageBoxStrings = pefMBCustom,
            RequestConfirmation = pefMBCustom,
            DefferedMessage     = pefDefferedMsg,
            ShowDeffered        = pefDefferedMsg,
            OsUpdatePackageDeferredMessage = pefDefferedMsg
        }

        #endregion

        public Int32 ProgressValue  { get { return m_nProgressValue; } }
        public Int32 ProgressMaxValue { get { return m_nProgressMaxValue; } }
        public string ProgressText { get { return m_strProgressText; } }
        public int Step { get { return m_nStep; } }
        public System.Windows.Forms.MessageBoxButtons MBCustomButtons { get; set; }
        public System.Windows.Forms.MessageBoxIcon MBCustomIcon { get; set; }
        public string MBTitle
        {
            get { return m_strMBTitle; }
            set { m_strMBTitle = value; }
        }
        //Return value of Dialog. Useful for message boxes.
        public object ReturnValue
        {
            get { return m_objReturnValue; }
            set { m_objReturnValue = value; }
        }
        public ProgressEventFlags Flags { get { return m_flags; } }
        private ProgressEventFlags m_flags;

        /// <summary>
        /// This constructor chains to the parameterless one, which sets pefNext, and then
        /// overwrites every field with the arguments.
        /// </summary>
        public ProgressEvent(Int32 nProgressValue, Int32 nProgressMaxValue, String strProgressText, ProgressEventFlags flags) :
            this()
        {
            this.m_nProgressValue = nProgressValue;
            this.m_nProgressMaxValue = nProgressMaxValue;
            this.m_strProgressText = strProgressText;
            this.m_flags = flags;
            this.MBCustomButtons = MessageBoxButtons.OK;
            this.MBCustomIcon = MessageBoxIcon.None;
            this.MBTitle = string.Empty;
        }
        public override string ToString()
        {
            // Output is tab-separated in the order flags, value, text, maximum.
            return Flags.ToString() + "\t" + ProgressValue.ToString() + "\t" + ProgressText + "\t" + ProgressMaxValue.ToString();
        }
        public ProgressEvent(Int32 nProgressValue) : this()
        {
            this.m_nProgressValue = nProgressValue;
            this.m_flags = ProgressEventFlags.pefValue;
        }

        public ProgressEvent(String strProgressText)
            : this()
        {
            this.m_strProgressText = strProgressText;
            this.m_flags = ProgressEventFlags.pefText;
        }

        /// <summary>
        /// HotFixOperation uses this form: true steps progress forward and false steps it back. The
        /// value stays 0, so receivers should read only Flags.
        /// </summary>
        public ProgressEvent(bool bIncrease)
            : this()
        {
            if (bIncrease == true)
            {
                this.m_flags = ProgressEventFlags.pefIncreaseValue;

            }
            else
            {   // decrease
                this.m_flags = ProgressEventFlags.pefDecreaseValue;
            }
        }

        /// <summary>
        /// With no arguments, the event is a pefNext request with value 0 and maximum 100.
        /// </summary>
        public ProgressEvent() 
        : 
        this(ProgressEventFlags.pefNext)
        {
            
        }

        public ProgressEvent(ProgressEventFlags flags)
        {
            this.m_flags = flags;
        }
    }
}
