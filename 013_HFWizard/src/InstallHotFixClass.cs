/*
 * Drives the whole hotfix install from the package settings XML. CreateFromXml must run first,
 * because it loads the products, service operation types and process names that the later checks
 * and Install read. Install checks that the listed processes and mutexes are absent, then collects
 * and de-duplicates service operations from the products and backs them up. It waits out locked
 * files and runs product backup, product install, service install and product commit before
 * committing the service operations. A declined check rolls the service operations back, and an
 * exception rolls back every product and service operation; prompts and error reports go through
 * the two delegates given to the constructor.
 */
using System.Collections.Generic;
using System.Collections;
using HFWizard.Properties;
using HotFix;
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;

namespace HFWizard
{
    using HotFix;

    /// <summary>
    /// Thrown when hotfix precondition isn't met
    /// </summary>
    internal class HotfixPreconditionException : ApplicationException
    {
        /// <summary>
        /// Constructor with an error message
        /// </summary>
        /// <param name="message">message</param>
        public HotfixPreconditionException(string message)
            : base(message)
        {
        }
    }

    class InstallHotFixClass : LoggerClass, IDisposable
    {
        #region [---Fields---]

        private MutexToCheck m_mutexHolder = new MutexToCheck();
        /// <summary>
        /// Progress callback handed to ReadXml in CreateFromXml, so it must be set before that call
        /// to reach the reader.
        /// </summary>
        public ProgressEventFunc status = null;
        public GetSettingFunc GetSetting = null;
        private Product[] m_arrProducts = null;
        private int m_installedProductsCount = 0;

        private string[] m_arrProcessesToCheck = null;

        /// <summary>
        /// Delegates from the form: ErrorMessage reports failures in Install, and ShowMessageBox
        /// asks the user in CheckRequirements and CheckProductsFiles.
        /// </summary>
        HotfixFormB.ErrorMessageFunc ErrorMessage = null;
        HotfixFormB.ShowMessageBoxFunc ShowMessageBox = null;

        /// <summary>
        /// Operation names read from the XML, and the types for those names that the reader's type
        /// map knows. The type list stays null when no name matches, and Install then runs no
        /// service operations.
        /// </summary>
        private List<string> m_ServiceOperations = null;
        private List<System.Type> m_ServiceOperationsTypes = null;
        #endregion [---Fields---]

        #region [---Constructor/Destructor---]
        public InstallHotFixClass(HotfixFormB.ErrorMessageFunc func1, HotfixFormB.ShowMessageBoxFunc func2 )
        {
            this.ErrorMessage = func1;
            this.ShowMessageBox = func2;
            
        }

        ~InstallHotFixClass()
        {
            this.ErrorMessage = null;
            Dispose();
            status = null;   
            GC.SuppressFinalize(this);
        }
        #endregion [---Constructor---]

        #region [---Operations---]

        /// <summary>
        /// Disposes products from last to first and nulls each slot. The null checks let it run
        /// again, as the finalizer does, without repeating work.
        /// </summary>
        public void Dispose()
        {
            if (null != m_arrProducts)
            {
                for (int i = m_arrProducts.Length; i > 0; i--)
                {
                    if (null != m_arrProducts[i - 1])
                    {
                        m_arrProducts[i - 1].Dispose();
                        m_arrProducts[i - 1] = null;
                    }
                }

                WriteLine("Disposing 'Installer'...");
                m_arrProducts = null;
            }

            m_arrProcessesToCheck = null;

        }

        public void CreateFromXml()
        {
            try
            {
                // The mutex pool is static, so it is emptied before a new read to keep entries
                // from an earlier load out of CheckRequirements.
                MutexToCheck.ClearPool();

                ReadXml readXml = new ReadXml(Settings.Default.SettingsXmlFile);
                readXml.status = status;
                // ReadOperations fills the name list by reference, and ReadActions returns the
                // product array that every later step uses.
                readXml.ReadOperations(ref m_ServiceOperations);
                m_arrProducts = readXml.ReadActions();

                // Names with no known type are skipped without error.
                foreach (string strOp in m_ServiceOperations)
                {
                    if (ReadXml.GetOperationsTypes().ContainsKey(strOp))
                    {
                        if (null == m_ServiceOperationsTypes)
                        {
                            m_ServiceOperationsTypes = new List<Type>();
                        }

                        m_ServiceOperationsTypes.Add(ReadXml.GetOperationsTypes()[strOp]);
                    }
                }

                m_arrProcessesToCheck = readXml.ReadProcessesToCheck();
            }
            catch (XmlLogicException xmlExc)
            {
                WriteLine("Exception in CreateFromXml.");
                throw xmlExc;
            }
        }

        /// <summary>
        /// The dialog assemblies the package XML lists: &lt;dialogs&gt;&lt;dialog File Namespace/&gt;&lt;/dialogs&gt;.
        /// </summary>
        public List<SettingsDialogAsm> GetCustomDialogAssemblies()
        {
            List<SettingsDialogAsm> dlgAsms = new List<SettingsDialogAsm>();
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the loader from fetching external DTDs or entities.
            doc.XmlResolver = null;
            doc.Load(Settings.Default.SettingsXmlFile);
            // A dialog element without File or Namespace yields empty strings, since GetAttribute
            // returns an empty string for an absent attribute.
            foreach (XmlElement dlg in doc.SelectNodes("//dialogs/dialog"))
            {
                dlgAsms.Add(new SettingsDialogAsm { File = dlg.GetAttribute("File"), Namespace = dlg.GetAttribute("Namespace") });
            }
            return dlgAsms;
        }

        // Look for the Cyleno Backup & Replication installation.
        public void CheckInstalledConfiguration()
        {
             // Products exist only after CreateFromXml has run, so calling this first fails here.
             if (m_arrProducts == null)
            {
                throw new ArgumentNullException("m_arrProducts");
            }

            // Fetch the installed [backup] producs.
            var installedProducts = m_arrProducts.Where(product => product.IsInstalled()).ToList();

            // Check whether we are able to find any installation.
            if (!installedProducts.Any())
            {
                throw new HotfixPreconditionException(Settings.Default.ReqError);
            }

            // Check whether the hotfix precondition is met.
            if (installedProducts.Any(installedProduct => !installedProduct.IsInstalledVersionSupported()))
            {
                // Both failures throw the same message, so callers cannot tell a missing install
                // from an unsupported version.
                throw new HotfixPreconditionException(Settings.Default.ReqError);
            }
        }

        public void CheckLicenseComponentsSiganture()
        {
            const string RentaBexComponent = "{9090D845-9608-45B7-AC95-51B3B4818B86}";

            var installedProducts = m_arrProducts.Where(product => product.IsInstalled()).ToList();
            // Only installed products are checked. Only the first one whose component state is
            // above ABSENT (LOCAL 3, SOURCE 4 or DEFAULT 5) has its file signature verified, and
            // the loop then stops. When no installed product has the component, the check passes.
            foreach (Product product in installedProducts)
            {
                string strComponentPath = null;
                if ((int)MsiHelper.MsiGetComponentPath(product.ProductCode, RentaBexComponent, out strComponentPath) > (int)MsiHelper.INSTALLSTATE.INSTALLSTATE_ABSENT)
                {
                    if (!WinTrust.VerifyEmbeddedSignature(strComponentPath))
                    {
                        throw new HotfixPreconditionException(Settings.Default.CylenoLicCheckFailed);
                    }
                    break;
                }
            }
        }

        public Boolean CheckRequirements()
        {
            bool bRes = true;
            WriteLine("Checking requirements...");

            // The first running process found shows one warning and skips the mutex stage. Names
            // are compared exactly, as CheckProcessExistence does.
            foreach (String strProcessName in m_arrProcessesToCheck)
            {
                if( ProcessesHelperClass.CheckProcessExistence( strProcessName ) )
                {
                    ShowMessageBox(Settings.Default.RunnedAppError, Resources.IDS_ERR_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    bRes = false;
                    break;
                }
            }

            if (bRes)
            {
                WriteLine("Processing mutexes...");
                MutexToCheck[] arrMutexes = MutexToCheck.GetAllMutexes();
                foreach (MutexToCheck mutex in arrMutexes)
                {
                    WriteLine(string.Format("Processing mutex '{0}...", mutex.Name));
                    bool bRetry = false;
                    // Each mutex is checked again until it is gone or the user cancels. Cancel
                    // leaves only this mutex's loop, so later mutexes are still checked and may
                    // prompt, while the result stays false.
                    do
                    {
                        bRetry = false;
                        if (mutex.IsMutexExist()) 
                        {

                            DialogResult dlgRes = ShowMessageBox(mutex.Message, Resources.IDS_ERR_MB_CAPTION, MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
                            if (DialogResult.Retry == dlgRes)
                            {
                                bRetry = true;
                            }
                            else
                            {
                                WriteLine("User cancel the installation process.");
                                bRes = false;
                                break;
                            }
                        }
                    }
                    while (bRetry);
                }
            }
            return bRes;
        }

        /// <summary>
        /// Scans each process's loaded modules for the file, comparing full paths without regard to
        /// case, and returns the main module path of the last process that matches. A process that
        /// fails, for example because its Modules cannot be read, is logged and skipped.
        /// </summary>
        private string GetLockerProcess( string strFile )
        {
            string ret = String.Empty;
            try
            {
                Process[] proccesess = Process.GetProcesses();
                foreach (Process process in proccesess)
                {
                    try
                    {
                        if (process.Id > 8)
                        {
                            WriteLine("Checking '"+ process.ProcessName + "' process...");
                            
                            if (!process.HasExited)
                            {
                                ProcessModuleCollection modules = process.Modules;
                                foreach (ProcessModule module in modules)
                                {
                                    FileInfo fi1 = new FileInfo(module.FileName);
                                    FileInfo fi2 = new FileInfo(strFile);
                                    if (String.Equals(fi1.FullName,fi2.FullName, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string msg = String.Format("The '{0}' file is loaded by '{1}'.", fi2.FullName, process.MainModule.FileName);
                                        WriteLine(msg);
                                        ret = process.MainModule.FileName;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        WriteLine("An exception occurred while parsing modules.");
                        WriteLine(e.ToString());
                    }
                }

            }
            catch (Exception e)
            {
                WriteLine("An exception occurred while checking destination file.");
                WriteLine(e.ToString());
            }
            return ret;
        }

        /// <summary>
        /// Maps each loaded module path to the distinct main-module paths of the processes that
        /// load it. Keys are exact module paths under the default case-sensitive comparison, so
        /// lookups in CheckProductsFiles need the same spelling. A process whose modules cannot be
        /// read is logged and left out.
        /// </summary>
        private Dictionary<string, List<string>> GetLockedFiles()
        {
            Dictionary<string, List<string>> files = new Dictionary<string, List<string>>();
            try
            {
                Process[] proccesess = Process.GetProcesses();
                foreach (Process process in proccesess)
                {
                    try
                    {
                        if (process.Id > 8)
                        {
                            WriteLine("Get '" + process.ProcessName + "' process modules...");
                            if (!process.HasExited)
                            {
                                ProcessModuleCollection modules = process.Modules;
                                foreach (ProcessModule module in modules)
                                {
                                    FileInfo fi1 = new FileInfo(module.FileName);
                                    if (!files.ContainsKey(module.FileName))
                                    {
                                        files.Add(module.FileName, new List<string>());
                                    }
                                    if (!files[module.FileName].Contains(process.MainModule.FileName))
                                    {
                                        files[module.FileName].Add(process.MainModule.FileName);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        WriteLine("An exception occurred while parsing modules.");
                        WriteLine(ex.ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                WriteLine("An exception occurred while checking destination file.");
                WriteLine(ex.ToString());
            }
            return files;
        }

        /// <summary>
        /// Returns true when no product lists files or no listed file is loaded by a process. Each
        /// pass rebuilds the locked map, so Retry sees the current state.
        /// </summary>
        private bool CheckProductsFiles()
        {
            bool bRes = false;
            ArrayList arrFilesToCheck = new ArrayList();
            foreach (Product prod in m_arrProducts)
            {
                string[] arrFiles = prod.GetFilesToCheck();
                foreach (string str in arrFiles)
                {
                    string s = str;
                    arrFilesToCheck.Add(s);
                }
            }

            if (arrFilesToCheck.ToArray().Length > 0)
            {
                List<string> ignored = new List<string>();
                bool bRetry = false;
                do
                {
                    bRetry = false;
                    Dictionary<string, List<string>> lockedFiles = GetLockedFiles();
                    // The ignored list holds locker paths from earlier Ignore answers; they are
                    // removed here as module keys.
                    foreach (string str in ignored)
                    {
                        string s = str;
                        if (lockedFiles.ContainsKey(s))
                        {
                            lockedFiles.Remove(s);
                        }
                    }

                    // Inverts the map for the files to check, so each locker path maps to the
                    // files it holds. For example, a.dll loaded by x.exe and y.exe and b.dll
                    // loaded by x.exe give x.exe holding a.dll and b.dll, and y.exe holding a.dll.
                    Dictionary<string, List<string>> lockerList = new Dictionary<string, List<string>>();
                    foreach (object obj in arrFilesToCheck)
                    {
                        string strFile = (string)obj;
                        if (lockedFiles.ContainsKey(strFile))
                        {
                            foreach (string str in lockedFiles[strFile])
                            {
                                string strLocker = str;
                                if (strLocker.Length > 0)
                                {
                                    if (!lockerList.ContainsKey(strLocker))
                                    {
                                        lockerList.Add(strLocker, new List<string>());
                                    }
                                    if (!lockerList[strLocker].Contains(strFile))
                                    {
                                        lockerList[strLocker].Add(strFile);
                                    }
                                }
                            }
                        }
                    }

                    // An empty inverted map ends the loop with success.
                    if (lockerList.Count > 0)
                    {
                        foreach (string str1 in lockerList.Keys)
                        {
                            // Here strFile holds a locker's path.
                            string strFile = str1;
                            string strLockedFilesList = string.Empty;
                            FileInfo fi = new FileInfo(strFile);
                            strLockedFilesList = string.Format(Properties.Settings.Default.LockedTplBegin, fi.Name);
                           
                            bool bLfIsset = true;
                            // After a leading newline, items are joined with a comma and newline.
                            // For x.exe holding a.dll and b.dll, the text is Begin(x.exe),
                            // newline, Item(a.dll), comma and newline, Item(b.dll), then a period,
                            // a newline and End.
                            foreach (string str2 in lockerList[strFile])
                            {
                                string strLocker = str2;
                                FileInfo fi1 = new FileInfo(strLocker);
                                if (!bLfIsset)
                                {
                                    strLockedFilesList += ",\n";
                                }
                                else
                                {
                                    strLockedFilesList += "\n";
                                    bLfIsset = false;
                                }
                                strLockedFilesList += string.Format(Properties.Settings.Default.LockedTplItem, fi1.Name);
                            }

                            strLockedFilesList += ".\n";
                            strLockedFilesList += string.Format(Properties.Settings.Default.LockedTplEnd);

                            bool bBreak = false;
                            switch (ShowMessageBox(strLockedFilesList
                                , Properties.Settings.Default.LockedCaption
                                , MessageBoxButtons.AbortRetryIgnore
                                , MessageBoxIcon.Warning))
                            {
                                // Abort stops prompting for this pass and the result stays false.
                                // A Retry or Ignore given to an earlier locker in the same pass
                                // still starts another pass.
                                case DialogResult.Abort:
                                    bBreak = true;
                                    break;

                                case DialogResult.Retry:
                                    bRetry = true;
                                    break;

                                // Ignore records the locker's own path, not the files it holds,
                                // and removes that path as a key; another pass follows.
                                case DialogResult.Ignore:
                                    foreach (string str in lockerList[strFile])
                                    {
                                        string strLocker = str;
                                        if (lockedFiles.ContainsKey(strLocker))
                                        {
                                            lockedFiles.Remove(strLocker);
                                            if (!ignored.Contains(strLocker))
                                            {
                                                ignored.Add(strLocker);
                                            }
                                        }
                                    }
                                    bRetry = true;
                                    break;
                            }

                            if (bBreak)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        bRes = true;
                    }
                }
                while (bRetry);
            }
            else
            {
                bRes = true;
            }
            return bRes;
        }

        /// <summary>
        /// Returns false without running any operation when CheckRequirements fails.
        /// </summary>
        public bool Install()
        {
            bool bRes = false;
            if (CheckRequirements())
            {
                List<HotFixOperation> arrServiceOperations = new List<HotFixOperation>();
                try
                {
                    WriteLine("Get service operations...");
                    if (null != m_ServiceOperationsTypes)
                    {
                        // Service operations are pulled from every product, installed or not, for
                        // each known type in type-list order.
                        for (int i = 0; i < m_arrProducts.Length; i++)
                        {
                            foreach (Type opType in m_ServiceOperationsTypes)
                            {
                                List<HotFixOperation> arrTmpOps = m_arrProducts[i].ExtractOperations(opType);
                                if (arrTmpOps.Count > 0)
                                {
                                    arrServiceOperations.AddRange(arrTmpOps);
                                }
                            }
                        }
                    }

                    arrServiceOperations = ExcludeOpRepeats(arrServiceOperations);
                    WriteLine(string.Format("List of service operations:"));
                    for (int i = 0; i < arrServiceOperations.Count; i++)
                    {
                        System.String objName = arrServiceOperations[i].GetObjectName();
                        if (!String.IsNullOrEmpty(objName))
                        {
                            WriteLine( string.Format("    - {0}", objName) );
                        }
                    }

                    WriteLine("Perform service operations backup...");
                    // Service operations are backed up before the locked-file check, so a refusal
                    // there still has backups for the rollback below.
                    foreach (HotFixOperation op in arrServiceOperations)
                    {
                        HotFixOperation tmpOp = op;
                        tmpOp.Backup();
                    }
                    if (CheckProductsFiles())
                    {
                        WriteLine("Perform products operations backup...");
                        for (int i = 0; i < m_arrProducts.Length; i++)
                        {
                            m_arrProducts[i].Backup();
                        }

                        WriteLine("Perform products operations install...");
                        // All products back up before any of them installs, service operations
                        // install after the products, and products commit before the service
                        // operations commit.
                        for (int i = 0; i < m_arrProducts.Length; i++)
                        {
                            m_arrProducts[i].Install();
                        }

                        WriteLine("Perform service operations install...");
                        foreach (HotFixOperation op in arrServiceOperations)
                        {
                            HotFixOperation tmpOp = op;
                            tmpOp.Install();
                        }

                        WriteLine("Perform products operations install and commit...");
                        for (int i = 0; i < m_arrProducts.Length; i++)
                        {
                            m_arrProducts[i].Commit();
                        }
                        bRes = true;
                    }


                    // Runs whether or not the product steps ran: it commits after success and
                    // otherwise rolls back, so a declined locked-file check undoes the service
                    // backups. Failures are reported per operation and do not stop the rest. The
                    // inner message is shown when present because reflection wraps operation
                    // exceptions.
                    WriteLine("Perform service operations commit...");
                    foreach (HotFixOperation op in arrServiceOperations)
                    {
                        HotFixOperation tmpOp = op;
                        try
                        {
                            if (bRes)
                            {
                                tmpOp.Commit();
                            }
                            else
                            {
                                tmpOp.Rollback();
                            }
                        }
                        catch (Exception excInner)
                        {
                            if (null != excInner.InnerException)
                            {
                                ErrorMessage(excInner.InnerException.Message);
                                WriteLine("Exception occurred. " + excInner.InnerException.Message.ToString());
                            }
                            else
                            {
                                ErrorMessage(excInner.Message);
                                WriteLine("Exception occurred. " + excInner.Message.ToString());
                            }

                            
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Any exception in the steps above lands here. Products are rolled back and
                    // disposed from last to first, then service operations in list order, each
                    // inside its own try so that one failure does not stop the others. The method
                    // then returns false.
                    WriteLine("Exception occurred. Info: " + exc.ToString());
                    WriteLine("Performing rollback.");

                    if (null != m_arrProducts)
                    {
                        for (int i = m_arrProducts.Length; i > 0; i--)
                        {
                            try
                            {
                                m_arrProducts[i - 1].Rollback();
                                m_arrProducts[i - 1].Dispose();
                            }
                            catch (Exception excInner)
                            {

                                if (null != excInner.InnerException)
                                {
                                    ErrorMessage(excInner.InnerException.Message);
                                    WriteLine("Exception occurred. " + excInner.InnerException.Message.ToString());
                                }
                                else
                                {
                                    ErrorMessage(excInner.Message);
                                    WriteLine("Exception occurred. " + excInner.Message.ToString());
                                }
                            }
                        }
                    }

                    if (null != arrServiceOperations)
                    {
                        foreach (HotFixOperation op in arrServiceOperations)
                        {
                            HotFixOperation tmpOp = op;
                            try
                            {
                                tmpOp.Rollback();
                                tmpOp.Dispose();
                            }
                            catch (Exception excInner)
                            {

                                if (null != excInner.InnerException)
                                {
                                    ErrorMessage(excInner.InnerException.Message);
                                    WriteLine("Exception occurred. " + excInner.InnerException.Message.ToString());
                                }
                                else
                                {
                                    ErrorMessage(excInner.Message);
                                    WriteLine("Exception occurred. " + excInner.Message.ToString());
                                }
                            }
                        }
                    }
                    if (null != exc.InnerException)
                    {
                        ErrorMessage(exc.InnerException.Message);
                        WriteLine("Exception occurred. " + exc.InnerException.Message.ToString());
                    }
                    else
                    {
                        ErrorMessage(exc.Message);
                        WriteLine("Exception occurred. " + exc.Message.ToString());
                    }
                }
            }
            return bRes;
        }

        /// <summary>
        /// Keeps the first operation for each object name, ignoring case, and keeps every operation
        /// whose name is empty. For example, W3SVC, w3svc, blank, blank gives W3SVC, blank, blank.
        /// </summary>
        private List<HotFixOperation> ExcludeOpRepeats(List<HotFixOperation> _svcops)
        {
            List<HotFixOperation> ret = new List<HotFixOperation>();
            List<string> names = new List<string>();
            foreach (HotFixOperation op in _svcops)
            {
                if (!names.Contains(op.GetObjectName().ToLower()) || 
                    (string.IsNullOrEmpty( op.GetObjectName()) ))
                {
                    names.Add(op.GetObjectName().ToLower());
                    ret.Add( op );
                }
            }

            return ret;
        }

        /// <summary>
        /// The progress step is 1000 divided by the installed operation count times the installed
        /// product count, using integer division. Two installed products with 10 operations in
        /// total give 1000 / (10 * 2) = 50. With no products loaded or no operations the step is
        /// 100, and a product above 1000 gives 0.
        /// </summary>
        public int GetStep()
        {
            int iRes = 100;

            int iTotalCount = 0;
            int iTotalProdCount = 0;
            if (null != m_arrProducts)
            {
                for (int i = 0; i < m_arrProducts.Length; i++)
                {
                    if (m_arrProducts[i].IsInstalled())
                    {
                        iTotalCount += m_arrProducts[i].GetOperationsCount();
                        iTotalProdCount++;
                    }
                }

                if (iTotalCount > 0)
                {
                    iRes = 1000 / (iTotalCount * iTotalProdCount);
                }
            }
        	
            return iRes;
        }
        #endregion [---Operations---]
    }
}
