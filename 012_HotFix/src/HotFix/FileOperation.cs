/*
 * Replaces one destination file with a source file as a reversible hot-fix step, and optionally
 * unregisters and re-registers it as a .NET assembly or a self-registering DLL. Construction
 * checks that the source exists and compares file versions. If the file is to be replaced, it
 * subscribes this object's backup, install, rollback and commit handlers to the operation
 * delegates inherited from HotFixOperation. Backup unregisters the old file and renames it with a
 * suffix, install copies the new file in, commit registers the new file and deletes the backup,
 * and rollback restores the backup and re-registers it. A CacheMsiCorrector receives a matching
 * call at each of these steps.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Security;
using System.Security.Policy;

using HotFix;

using ObteTo;

namespace HotFix
{
    /// <summary>
    /// This class provides behavior for files replacement.
    /// </summary>
    public class FileOperation : HotFixOperation
    {
        #region Private members
        /// <summary>
        /// Existing file that will be copied over the destination; Init throws
        /// FileNotFoundException when it is missing.
        /// </summary>
        private string m_strSrcFilePath;
        /// <summary>
        /// Target path that is backed up, overwritten and registered; an empty string means no
        /// operation handlers are subscribed.
        /// </summary>
        private string m_strDstFilePath;
        /// <summary>
        /// Passed to AssemblyRegistrator.Init for each registration domain; only takes effect when
        /// m_bUseRegAsm is set.
        /// </summary>
        private bool m_bCodeBase;
        /// <summary>
        /// Gates InstallAsm and UninstallAsm; when false, every assembly registration request is
        /// silently skipped.
        /// </summary>
        private bool m_bUseRegAsm;
        /// <summary>
        /// Gates ExecRegsvr32, so both DLL register and unregister calls do nothing unless it is
        /// true.
        /// </summary>
        private bool m_bRegsvr32;

        /// <summary>
        /// Created in Init for every instance, but only the overload taking a product code calls
        /// its Init; its Backup, Correct, Commit and Rollback calls mirror the file steps.
        /// </summary>
        private CacheMsiCorrector m_cacheMsi;

        /// <summary>
        /// Static, so once generated the same suffix is shared by every FileOperation in the
        /// process, giving each destination the backup name path + "." + one GUID.
        /// </summary>
        public static string s_strSuffix = String.Empty;

        /// <summary>
        /// Win32 MoveFileEx flag that defers the move until the system restarts; combined with a
        /// null destination it schedules a deletion.
        /// </summary>
        const int MOVEFILE_DELAY_UNTIL_REBOOT = 0x4;

        /// <summary>
        /// Used only by CleanupBackup to schedule deletion of a backup that cannot be removed
        /// immediately.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool MoveFileExW(String strSrc, String strDst, uint flag);
        #endregion // Private members

        #region Dynamic library loading
        [DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern IntPtr LoadLibraryW(string dllToLoad);

        /// <summary>
        /// GetProcAddress takes the export name as an ANSI string, hence CharSet.Ansi here while
        /// the other imports use Unicode.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Matches the DllRegisterServer and DllUnregisterServer exports: no arguments, stdcall,
        /// returning an HRESULT read as uint.
        /// </summary>
        [UnmanagedFunctionPointerAttribute(System.Runtime.InteropServices.CallingConvention.StdCall)]
        delegate uint RegisterFunction();
        #endregion // Dynamic library loading

        #region Public members
        /// <summary>
        /// Returns the source file path property.
        /// </summary>
        public String SrcFilePath { get { return m_strSrcFilePath; } }
        /// <summary>
        /// Returns the destination file path property.
        /// </summary>
        public String DstFilePath { get { return m_strDstFilePath; } }
        #endregion // Public members

        #region Initialize
        /// <summary>
        /// Builds a new application domain whose base directory is the destination file's folder,
        /// so assemblies that file references resolve from there; the caller must unload it.
        /// </summary>
        private AppDomain InitAppDomain()
        {
            // Get the name of application domain.
            System.IO.FileInfo fi = new System.IO.FileInfo(DstFilePath);
            String strModuleDirPath = fi.DirectoryName;
            fi = null;

            // Set up the domain.
            AppDomainSetup appDomainSetup = new AppDomainSetup();
            // Setting ApplicationBase is what points assembly probing in the new domain at the
            // destination folder.
            appDomainSetup.ApplicationBase = strModuleDirPath;
            AppDomainSetup setup = appDomainSetup;

            // Null evidence means the domain is created without evidence supplied here; failure to
            // create it raises ApplicationException.
            AppDomain domain = AppDomain.CreateDomain("CylenoHotFix", (Evidence)null, setup);
            if (null == domain)
            {
                throw new System.ApplicationException("Failed to create AppDomain.");
            }

            return domain;
        }

        /// <summary>
        /// Instantiates AssemblyRegistrator inside the given domain and initializes it with the
        /// codebase flag; any failure is logged and rethrown, so callers never receive null.
        /// </summary>
        private AssemblyRegistrator InitRegistrator(ref AppDomain domain)
        {
            AssemblyRegistrator registrator = null;

            try
            {
                Type destType = typeof(AssemblyRegistrator);

                // CreateInstanceFrom loads the module that defines AssemblyRegistrator from its
                // file path into the other domain, then creates the type there by full name.
                ObjectHandle handle = domain.CreateInstanceFrom(destType.Module.FullyQualifiedName, destType.FullName);
                if (null == handle)
                {
                    throw new System.ApplicationException("Failed to create RegistrationServices.");
                }

                // Unwrap hands back an object usable from this domain; calls on it run against the
                // domain created by InitAppDomain.
                registrator =  (AssemblyRegistrator)handle.Unwrap();

                // The codebase choice must be set before RegisterAssembly is called on the
                // registrator.
                registrator.Init(m_bCodeBase);

                handle = null;
                destType = null;
            }
            catch (Exception ex)
            {
                // The full exception text is logged before rethrowing, so the cause is recorded
                // even if a caller swallows the exception.
                WriteLine(String.Format("An exception occurred while creating HotFix.Registrator. {0}", ex.ToString()));
                throw ex;
            }

            return registrator;
        }

        /// <summary>
        /// Shared by all constructors: stores both paths, requires the source to exist, and
        /// subscribes the replacement handlers only when a destination is given and the version
        /// test or override allows it.
        /// </summary>
        private void Init(String strSrcFilePath, String strDstFilePath, bool bDoesNotCheckVersion)
        {
            m_strSrcFilePath = strSrcFilePath;
            m_strDstFilePath = strDstFilePath;
            WriteLine("Creating file operation. Src='" + m_strSrcFilePath + "', Dst='" + m_strDstFilePath + "'.");

            // A missing source aborts construction with FileNotFoundException; the message uses
            // only the file name, not the full path.
            if (!System.IO.File.Exists(SrcFilePath))
            {
                System.IO.FileInfo info = new System.IO.FileInfo(SrcFilePath);
                String strMsg = String.Format("Source file '{0}' doesn't exist.", info.Name);
                WriteLine(strMsg);
                throw new System.IO.FileNotFoundException(strMsg);
            }

            // Check the version of file for replacing
            if (m_strDstFilePath.Length == 0)
            {
                // With an empty destination nothing is subscribed, so this object contributes no
                // backup, install, commit or rollback work.
                WriteLine("Information about destination file path does not exist.");
            }
            else
            {
                // The version comparison always runs, even when bDoesNotCheckVersion will force
                // replacement anyway, so both versions are still logged.
                bool bNeedToBeReplaced = IsFileNeedToBeReplaced();
                if (bDoesNotCheckVersion || bNeedToBeReplaced)
                {
                    WriteLine("Destination file will be replaced.");
                    // Each handler is added to a multicast delegate, so constructing two
                    // operations for the same object state would run the handlers twice.
                    BackupOperation += new OperatonFunction(this.BackupOldFile);
                    InstallOperation += new OperatonFunction(this.InstallNewFile);
                    RollbackBackupOperation += new OperatonFunction(this.RestoreOldFile);
                    // Registration is subscribed before CleanupBackup, and multicast delegates run
                    // in subscription order, so the new file is registered before the backup is
                    // deleted.
                    CommitOperation += new OperatonFunction(this.CommitRegistration); // Register new DLL
                    CommitOperation += new OperatonFunction(this.CleanupBackup);
                    GetFileToCheckOp += new GetFileToCheckFunction(this.GetFileToCheck);
                }
            }

            // Create cache of MSI file
            m_cacheMsi = new CacheMsiCorrector();
        }

        /// <summary>
        /// Registers the installed destination through both optional paths; each path checks its
        /// own flag, so either or both may do nothing.
        /// </summary>
        private void CommitRegistration()
        {
            InstallAsm(DstFilePath);
            Regsvr32Register(DstFilePath);
        }

        /// <summary>
        /// Initialization of FileOperation object.
        /// </summary>
        /// <param name="logFunc">A function pointer for logging.</param>
        /// <param name="progEventFunc">A function pointer for graphical user interface updating for process of replacing files.</param>
        /// <param name="strSrcFilePath">A source file path</param>
        /// <param name="strDstFilePath">A destination file path</param>
        /// <param name="bRegAsm">Flag. If it is true the RegAsm.exe will be used for registration of installing files.</param>
        /// <param name="bCodeBase">Flag. If bRegAsm is true, this flag represents /codebase parameter of RegAsm.exe's call.</param>
        /// <param name="bRegsvr32">Flag. Represents registration of Dll via Regsvr32.exe.</param>
        /// <param name="strProductCode">Product Code GUID for msi file.</param>
        /// <param name="strBinaryName">Patch binary that installs the current file.</param>
        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, 
            String strSrcFilePath, String strDstFilePath, 
            bool bDoesNotCheckVersion, 
            bool bRegAsm, bool bCodeBase, bool bRegsvr32, 
            String strProductCode, String strBinaryName)
        {
            // Logger and progress callbacks are assigned before Init, because Init logs
            // immediately and may call IsFileNeedToBeReplaced, which logs versions.
            WriteLine = logFunc;
            status = progEventFunc;
            Init(strSrcFilePath, strDstFilePath, bDoesNotCheckVersion);

            // Flags are set after Init; this is possible because Init only subscribes handlers and
            // never reads these flags.
            m_bUseRegAsm = bRegAsm;
            m_bCodeBase = bCodeBase;
            m_bRegsvr32 = bRegsvr32;

            // Only this overload hands the product code and binary name to the MSI cache
            // corrector, together with the source path.
            m_cacheMsi.Init(logFunc, strProductCode, strBinaryName, m_strSrcFilePath);
        }

        /// <summary>
        /// Initialization of FileOperation object.
        /// </summary>
        /// <param name="logFunc">A function pointer for logging.</param>
        /// <param name="progEventFunc">A function pointer for graphical user interface updating for process of replacing files.</param>
        /// <param name="strSrcFilePath">A source file path</param>
        /// <param name="strDstFilePath">A destination file path</param>
        /// <param name="bRegAsm">Flag. If it is true the RegAsm.exe will be used for registration of installing files.</param>
        /// <param name="bCodeBase">Flag. If bRegAsm is true, this flag represents /codebase parameter of RegAsm.exe's call.</param>
        /// <param name="bRegsvr32">Flag. Represents registration of Dll via Regsvr32.exe.</param>
        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, 
            String strSrcFilePath, String strDstFilePath, 
            bool bDoesNotCheckVersion, 
            bool bRegAsm, bool bCodeBase, bool bRegsvr32)
        {
            // Same as the fullest overload except that the MSI cache corrector is not given a
            // product code or binary name.
            WriteLine = logFunc;
            status = progEventFunc;
            Init(strSrcFilePath, strDstFilePath, bDoesNotCheckVersion);

            m_bUseRegAsm = bRegAsm;
            m_bCodeBase = bCodeBase;
            m_bRegsvr32 = bRegsvr32;
        }

        /// <summary>
        /// Initialization of FileOperation object.
        /// </summary>
        /// <param name="logFunc">A function pointer for logging.</param>
        /// <param name="progEventFunc">A function pointer for graphical user interface updating for process of replacing files.</param>
        /// <param name="strSrcFilePath">A source file path</param>
        /// <param name="strDstFilePath">A destination file path</param>
        /// <param name="bRegAsm">Flag. If it is true the RegAsm.exe will be used for registration of installing files.</param>
        /// <param name="bCodeBase">Flag. If bRegAsm is true, this flag represents /codebase parameter of RegAsm.exe's call.</param>
        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, 
            String strSrcFilePath, String strDstFilePath, 
            bool bDoesNotCheckVersion, 
            bool bRegAsm, bool bCodeBase)
        {
            // DLL self-registration stays off here because m_bRegsvr32 keeps its default of false.
            WriteLine = logFunc;
            status = progEventFunc;
            Init(strSrcFilePath, strDstFilePath, bDoesNotCheckVersion);

            m_bUseRegAsm = bRegAsm;
            m_bCodeBase = bCodeBase;
        }

        /// <summary>
        /// Initialization of FileOperation object.
        /// </summary>
        /// <param name="logFunc">A function pointer for logging.</param>
        /// <param name="progEventFunc">A function pointer for graphical user interface updating for process of replacing files.</param>
        /// <param name="strSrcFilePath">A source file path</param>
        /// <param name="strDstFilePath">A destination file path</param>
        /// <param name="bRegAsm">Flag. If it is true the RegAsm.exe will be used for registration of installing files.</param>
        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, 
            String strSrcFilePath, String strDstFilePath, 
            bool bDoesNotCheckVersion, 
            bool bRegAsm)
        {
            // Only assembly registration can be enabled; the codebase option is explicitly
            // cleared.
            WriteLine = logFunc;
            status = progEventFunc;
            Init(strSrcFilePath, strDstFilePath, bDoesNotCheckVersion);

            m_bUseRegAsm = bRegAsm;
            // Codebase registration is forced off for this overload.
            m_bCodeBase = false;
        }

        /// <summary>
        /// Initialization of FileOperation object.
        /// </summary>
        /// <param name="logFunc">A function pointer for logging.</param>
        /// <param name="progEventFunc">A function pointer for graphical user interface updating for process of replacing files.</param>
        /// <param name="strSrcFilePath">A source file path</param>
        /// <param name="strDstFilePath">A destination file path</param>
        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, 
            String strSrcFilePath, String strDstFilePath,
            bool bDoesNotCheckVersion)
        {
            // Both registration flags keep their default of false, so only the file itself is
            // replaced.
            WriteLine = logFunc;
            status = progEventFunc;
            Init(strSrcFilePath, strDstFilePath, bDoesNotCheckVersion);
        }

        /// <summary>
        /// Initialization of FileOperation object.
        /// </summary>
        /// <param name="logFunc">A function pointer for logging.</param>
        /// <param name="progEventFunc">A function pointer for graphical user interface updating for process of replacing files.</param>
        /// <param name="strSrcFilePath">A source file path</param>
        /// <param name="strDstFilePath">A destination file path</param>
        public FileOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, 
            String strSrcFilePath, String strDstFilePath)
        {
            WriteLine = logFunc;
            status = progEventFunc;
            // Passing false means replacement happens only when the destination is missing or not
            // newer than the source.
            Init(strSrcFilePath, strDstFilePath, false);
        }
        #endregion // Initialize

        #region Backup
        /// <summary>
        /// Returns the destination path plus the process-wide suffix, creating the suffix on first
        /// use; later calls return the same name for the same destination.
        /// </summary>
        private String GetBackupFileName()
        {
            if (String.Empty == s_strSuffix)
            {
                // Example suffix shape: ".<guid>", so C:\App\a.dll becomes C:\App\a.dll.<guid>.
                s_strSuffix = "." + System.Guid.NewGuid().ToString();
            }

            return DstFilePath + s_strSuffix;
        }

        /// <summary>
        /// Moves the current destination aside so RestoreOldFile can put it back; it is
        /// unregistered first so no registration is left pointing at a renamed file.
        /// </summary>
        private void BackupOldFile()
        {
            if (null != status)
            {
                status(new ProgressEvent(String.Format(global::FileOperation.Properties.Resources.IDS_FMT_FILE_BACKUP, DstFilePath)));
            }
            else
            {
                WriteLine("FileOperation.BackupOldFile: status is null.");
            }

            // A stale backup is deleted only when a destination also exists to replace it; if the
            // destination is absent, the earlier backup is kept.
            if (System.IO.File.Exists(GetBackupFileName()) && System.IO.File.Exists(DstFilePath))
            {
                System.IO.File.Delete(GetBackupFileName());
            }

            if (System.IO.File.Exists(DstFilePath))
            {
                // Unregistration runs while the file is still at the destination path, which is
                // the path both registration routines use.
                UninstallAsm(DstFilePath);
                Regsvr32Unregister(DstFilePath);
                // Move, not copy, so after backup the destination path is empty until
                // InstallNewFile runs.
                System.IO.File.Move(DstFilePath, GetBackupFileName());
            }

            // The MSI cache backup runs whether or not a destination file existed.
            m_cacheMsi.Backup();
        }
        #endregion // Backup

        #region Install
        /// <summary>
        /// Copies the source into the destination path, creating the folder if needed, and then
        /// lets the MSI cache corrector update its copy.
        /// </summary>
        private void InstallNewFile()
        {
            if (null != status) 
            {
                status(new ProgressEvent(String.Format(global::FileOperation.Properties.Resources.IDS_FMT_FILE_INSTALL, DstFilePath)));
            } 
            else 
            {
                WriteLine("FileOperation.InstallNewFile: status is null.");
            }
            
            // Normally BackupOldFile has already moved the file away; this removes anything that
            // reappeared at the path.
            if (System.IO.File.Exists(DstFilePath))
            {
                System.IO.File.Delete(DstFilePath);
            }

            WriteLine("FileOperation.InstallNewFile: creating FileInfo object for '" + DstFilePath + "'.");
            // Despite its name, srcFileInfo describes the destination file; it is used only to get
            // the destination folder.
            System.IO.FileInfo srcFileInfo = new System.IO.FileInfo(DstFilePath);

            WriteLine("FileOperation.InstallNewFile: creating DirectoryInfo object for '" + srcFileInfo.DirectoryName + "'.");
            System.IO.DirectoryInfo srcFoldInfo = new System.IO.DirectoryInfo(srcFileInfo.DirectoryName);

            WriteLine("FileOperation.InstallNewFile: creating '" + srcFileInfo.DirectoryName + "' folder.");
            // DirectoryInfo.Create does nothing when the folder already exists, so this is
            // harmless on reinstall.
            srcFoldInfo.Create();

            // Overwrite is true, so an existing file at the destination does not make the copy
            // fail.
            System.IO.File.Copy(SrcFilePath, DstFilePath, true);

            // Runs only after a successful copy; an exception from the copy prevents this call.
            m_cacheMsi.Correct();
        }
        #endregion // Install

        #region Cleanup
        /// <summary>
        /// Second commit handler: removes the backup after registration and then commits the MSI
        /// cache changes.
        /// </summary>
        private void CleanupBackup()
        {
            if (null != status) 
            {
                status(new ProgressEvent(String.Format(global::FileOperation.Properties.Resources.IDS_FMT_FILE_CLEANUP, DstFilePath)));
            } 
            else 
            {
                WriteLine("FileOperation.CleanupBackup: status is null.");
            }
            // GetBackupFileName reuses the static suffix, so this finds the same backup that
            // BackupOldFile created.
            if (System.IO.File.Exists(GetBackupFileName()))
            {
                try
                {
                    System.IO.File.Delete(GetBackupFileName());
                }
                catch (UnauthorizedAccessException)
                {
                    WriteLine("Schedule deletion while reboot.");
                    // A null destination with MOVEFILE_DELAY_UNTIL_REBOOT asks Windows to delete
                    // the file at the next restart instead of now.
                    MoveFileExW(GetBackupFileName(), null, MOVEFILE_DELAY_UNTIL_REBOOT);
                    
                    if (null != status)
                    {
                        // Reports a progress event flagged PROGRESS_TOTAL only on this
                        // deferred-deletion path.
                        status(new ProgressEvent(ProgressEvent.ProgressEventFlags.PROGRESS_TOTAL));
                    }
                }
            }

            // The cache commit runs whether the backup was deleted, deferred, or never existed.
            m_cacheMsi.Commit();
        }
        #endregion // Cleanup

        #region Rollback
        /// <summary>
        /// Undoes a replacement: the new file is unregistered and deleted, then the backup, if any,
        /// is moved back and registered again.
        /// </summary>
        private void RestoreOldFile()
        {
            if (null != status) 
            {
                status(new ProgressEvent(String.Format(global::FileOperation.Properties.Resources.IDS_FMT_FILE_RESTORE, DstFilePath)));
            } 
            else 
            {
                WriteLine("FileOperation.RestoreOldFile: status is null.");
            }

            // Only files present at the destination are removed; if install never ran, this step
            // is skipped.
            if (System.IO.File.Exists(DstFilePath))
            {
                Regsvr32Unregister(DstFilePath);
                UninstallAsm(DstFilePath);
                System.IO.File.Delete(DstFilePath);
            }

            // With no backup, for example when the destination did not exist before, the
            // destination simply ends up absent.
            if (System.IO.File.Exists(GetBackupFileName()))
            {
                Regsvr32Unregister(DstFilePath);
                UninstallAsm(DstFilePath);

                // Move fails if something is still at the destination path, which is why the new
                // file is deleted first.
                System.IO.File.Move(GetBackupFileName(), DstFilePath);

                // Registration is redone for the restored old file, mirroring the unregistration
                // done during backup.
                InstallAsm(DstFilePath);
                Regsvr32Register(DstFilePath);
            }

            // The MSI cache rollback runs even when there was no file to restore.
            m_cacheMsi.Rollback();
        }
        #endregion // Rollback

        #region Version checking
        /// <summary>
        /// Returns true when the destination is missing or its file version is less than or equal
        /// to the source's, so equal versions are replaced too.
        /// </summary>
        private bool IsFileNeedToBeReplaced()
        {
            bool bNeedToBeReplaced = false;

            System.Diagnostics.FileVersionInfo srcInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(SrcFilePath);
            System.Diagnostics.FileVersionInfo dstInfo = null;
            try
            {
                dstInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(DstFilePath);
            }
            catch (System.IO.FileNotFoundException)
            {
                // A missing destination counts as needing replacement and skips the version
                // arithmetic, where dstInfo would otherwise be null.
                bNeedToBeReplaced = true;
            }

            if (!bNeedToBeReplaced)
            {
                // Convert version
                long srcVersion = srcInfo.FilePrivatePart;
                srcVersion += ((long)srcInfo.FileBuildPart << 16);
                srcVersion += ((long)srcInfo.FileMinorPart << 32);
                srcVersion += ((long)srcInfo.FileMajorPart << 48);

                WriteLine(String.Format("{0}: FileVersion: {1}", SrcFilePath, srcInfo.FileVersion));

                // Convert version
                long dstVersion = dstInfo.FilePrivatePart;
                dstVersion += ((long)dstInfo.FileBuildPart << 16);
                dstVersion += ((long)dstInfo.FileMinorPart << 32);
                dstVersion += ((long)dstInfo.FileMajorPart << 48);

                WriteLine(String.Format("{0}: FileVersion: {1}", DstFilePath, dstInfo.FileVersion));

                bNeedToBeReplaced = (dstVersion <= srcVersion);
            }

            return bNeedToBeReplaced;
        }
        #endregion // Version checking

        #region Install assemblies
        /// <summary>
        /// Registers a .NET assembly inside a throwaway domain and returns the registrator's
        /// success flag.
        /// </summary>
        private bool RegisterAssembly(String strFilePath)
        {
            bool bResult = false;
            
            // A fresh domain per call keeps the registered assembly out of the main domain.
            AppDomain domain = InitAppDomain();
            using (AssemblyRegistrator registrator = InitRegistrator(ref domain))
            {
                bResult = registrator.RegisterAssembly(strFilePath);
                registrator.Dispose();
            }
            
            // Unloading releases the assemblies loaded into that domain, including the registered
            // one.
            AppDomain.Unload(domain);
            domain = null;

            return bResult;
        }

        /// <summary>
        /// Same pattern as RegisterAssembly; strText receives the registrator's message for logging
        /// on failure.
        /// </summary>
        private bool UnRegisterAssembly(String strFilePath, out String strText)
        {
            bool bResult = false;
            
            AppDomain domain = InitAppDomain();
            using (AssemblyRegistrator registrator = InitRegistrator(ref domain))
            {
                bResult = registrator.UnRegisterAssembly(strFilePath, out strText);
                registrator.Dispose();
            }

            AppDomain.Unload(domain);
            domain = null;

            return bResult;
        }

        /// <summary>
        /// Assembly registration step used by commit and rollback; failures are only logged, so
        /// they never stop the surrounding operation.
        /// </summary>
        private void InstallAsm(String strFilePath)
        {
            if (m_bUseRegAsm)
            {
                WriteLine(String.Format("Registering assembly {0} (CodeBase={1})...", strFilePath, m_bCodeBase.ToString()));
                if (RegisterAssembly(strFilePath))
                {
                    WriteLine("Assembly has been successfully registered.");
                }
                else
                {
                    WriteLine("Failed to register assembly.");
                }
            }
        }

        /// <summary>
        /// Assembly unregistration step used before backup and during rollback; a false result is
        /// logged with the registrator's text instead of throwing.
        /// </summary>
        private void UninstallAsm(String strFilePath)
        {
            if (m_bUseRegAsm)
            {
                WriteLine(String.Format("Unregistering assembly {0}...", strFilePath));
                String strText;
                if (UnRegisterAssembly(strFilePath, out strText))
                {
                    WriteLine("Assembly has been successfully unregistered.");
                }
                else
                {
                    WriteLine("Failed to unregister assembly.");
                    // strText comes from the registrator and is logged only on failure.
                    WriteLine(strText);
                }
            }
        }
        #endregion // Install assemblies

        #region Destination file checking
        /// <summary>
        /// Subscribed to GetFileToCheckOp only when replacement is planned, so only files that will
        /// change are reported for checking.
        /// </summary>
        private String GetFileToCheck()
        {
            return DstFilePath;
        }

        /// <summary>
        /// Logs every process that has the destination file loaded as a module; it only reports and
        /// never blocks or throws.
        /// </summary>
        private void CheckDstFile()
        {
            try
            {
                System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process process in processes)
                {
                    try
                    {
                        // Processes with an Id of 8 or less are skipped.
                        if (process.Id > 8)
                        {
                            WriteLine("Checking '" + process.ProcessName + "' process...");
                            if (!process.HasExited)
                            {
                                // Reading Modules can throw for processes this code may not
                                // inspect; the inner catch logs that and moves on to the next
                                // process.
                                System.Diagnostics.ProcessModuleCollection modules = process.Modules;
                                foreach (System.Diagnostics.ProcessModule module in modules)
                                {
                                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(module.FileName);
                                    System.IO.FileInfo dstFileInfo = new System.IO.FileInfo(DstFilePath);

                                    // Full paths are compared ignoring case, so C:\App\A.DLL
                                    // matches c:\app\a.dll.
                                    if (String.Equals(fileInfo.FullName, dstFileInfo.FullName, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        WriteLine(String.Format("The '{0}' file is loaded by '{1}'.", dstFileInfo.FullName, process.MainModule.FileName));
                                    }
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Per-process failures are contained here so that one inaccessible process
                        // does not end the scan.
                        WriteLine("An exception occurred while parsing modules.");
                        WriteLine(ex.ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                WriteLine("An exception occurred while checking destination file.");
                WriteLine(ex.ToString());
            }
        }
        #endregion // Destination file checking

        #region Execute Regsvr32.exe
        /// <summary>
        /// Performs the register or unregister step of a COM-style DLL in this process: load the
        /// library, look up the export, call it, free the library; all errors are logged, not
        /// thrown.
        /// </summary>
        private void ExecRegsvr32(String strDll, bool bRegister)
        {
            if (m_bRegsvr32)
            {
                try
                {
                    // Load library
                    IntPtr hndl = LoadLibraryW(strDll);
                    // Marshal.GetLastWin32Error is valid here because the import sets SetLastError
                    // = true.
                    if (IntPtr.Zero == hndl)
                    {
                        WriteLine(String.Format("Failed to load {0} library. Error: {1}.", 
                            strDll, Marshal.GetLastWin32Error().ToString()));
                    }
                    else
                    {
                        // Get address
                        IntPtr addr = IntPtr.Zero;
                        // bRegister picks the export: true calls DllRegisterServer, false calls
                        // DllUnregisterServer.
                        String strFunctionName = "DllRegisterServer";
                        if (!bRegister)
                        {
                            strFunctionName = "DllUnregisterServer";
                        }
                        // A DLL without the export, such as a managed assembly, fails here and is
                        // only logged.
                        addr = GetProcAddress(hndl, strFunctionName);
                        if (IntPtr.Zero == addr)
                        {
                            WriteLine(String.Format("Failed to get address of the {0} function. Error: {1}.", 
                                strFunctionName, Marshal.GetLastWin32Error().ToString()));
                        }
                        else
                        {
                            // Get callback object
                            RegisterFunction func = (RegisterFunction)Marshal.GetDelegateForFunctionPointer(addr, typeof(RegisterFunction));
                            // Call function
                            uint nResult = func();
                            // The HRESULT is logged as an unsigned number; 0 (S_OK) means the
                            // export reported success.
                            WriteLine(String.Format("Function {1} result: {0}.", nResult.ToString(), strFunctionName));

                            func = null;
                        }
                        addr = IntPtr.Zero;

                        // Unload library
                        if (!FreeLibrary(hndl))
                        {
                            // The library is freed whether or not the export was found or called.
                            WriteLine(String.Format("Failed to unload library. Error: {0}.", Marshal.GetLastWin32Error().ToString()));
                        }
                        hndl = IntPtr.Zero;
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged, and the exception is swallowed so
                    // registration problems do not abort backup, commit or rollback.
                    WriteLine(String.Format("An exception occurred. {0}.", ex.Message));
                }
            }
        }

        /// <summary>
        /// Registration entry used after install and after a rollback restore.
        /// </summary>
        private void Regsvr32Register(String strDll)
        {
            ExecRegsvr32(strDll, true);
        }

        /// <summary>
        /// Unregistration entry used before backup and during rollback.
        /// </summary>
        private void Regsvr32Unregister(String strDll)
        {
            ExecRegsvr32(strDll, false);
        }
        #endregion // Execute Regsvr32.exe

        /// <summary>
        /// Returns the runtime type's full name, such as "HotFix.FileOperation", or a subclass's
        /// name.
        /// </summary>
        public override string GetTypeString()
        {
            return this.GetType().ToString();
        }
    }
}
