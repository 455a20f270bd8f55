/*
 * Finalizes an upgrade by loading an installer type from a launcher library in the installation
 * root and calling its Install and, conditionally, Commit methods. The constructor wires the
 * commit step to ExecuteConsoleUpdater and leaves backup and install as NOP. When a finalizer
 * config setting is present, the constructor also takes a machine-wide named mutex held in a
 * static field. At commit time the updater starts an STA thread that closes that mutex, creates a
 * separate AppDomain rooted at the install folder, builds the installer there and passes it a
 * remotable state dictionary. An exception from that thread is carried back and rethrown on the
 * calling thread.
 */
using System;

namespace VBRConsoleUpdateOperation
{
    #region Dependencies

    using System.Collections;

    /// <summary>
    /// Hashtable-backed IDictionary that derives from MarshalByRefObject, so when it is handed to
    /// an installer living in another AppDomain it crosses as a proxy. Reads and writes made there
    /// go to this same Hashtable rather than to a copy.
    /// </summary>
    public class InstallerStates : MarshalByRefObject, IDictionary
    {
        private readonly Hashtable _container;

        public InstallerStates()
        {
            _container = new Hashtable();
        }

        public void Add(object key, object value)
        {
            _container.Add(key, value);
        }

        public void Clear()
        {
            _container.Clear();
        }

        public bool Contains(object key)
        {
            return _container.Contains(key);
        }

        public IDictionaryEnumerator GetEnumerator()
        {
            return _container.GetEnumerator();
        }

        public bool IsFixedSize
        {
            get { return _container.IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { return _container.IsReadOnly; }
        }

        public ICollection Keys
        {
            get { return _container.Keys; }
        }

        public void Remove(object key)
        {
            _container.Remove(key);
        }

        public ICollection Values
        {
            get { return _container.Values; }
        }

        public object this[object key]
        {
            get { return _container[key]; }
            set { _container[key] = value; }
        }

        public void CopyTo(Array array, int index)
        {
            _container.CopyTo(array, index);
        }

        public int Count
        {
            get { return _container.Count; }
        }

        public bool IsSynchronized
        {
            get { return _container.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return _container.SyncRoot; }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _container.GetEnumerator();
        }

        /// <summary>
        /// A null lease means the remoting lifetime service never expires this object, so the proxy
        /// held by the other AppDomain stays valid however long Install or Commit runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// Owns one child AppDomain for its lifetime; disposing or finalizing unloads it together with
    /// every assembly loaded into it.
    /// </summary>
    internal class AppDomainHolder : IDisposable
    {
        private AppDomain _domain;

        public AppDomainHolder(string domainName, string rootFolder)
        {
            AppDomainSetup domainSetup = new AppDomainSetup();

            // Setting ApplicationBase to the install root lets the child domain resolve the
            // launcher library's dependencies from that folder.
            domainSetup.ApplicationBase = rootFolder;
            domainSetup.LoaderOptimization = LoaderOptimization.MultiDomain;

            _domain = AppDomain.CreateDomain(domainName, null, domainSetup);
        }

        public T CreateInstance<T>(string assemblyName, string typeName) where T : class
        {
            // Loads the assembly from the given file path inside the child domain and returns a
            // proxy; the "as" cast yields null instead of throwing if the result is not a T.
            return _domain.CreateInstanceFromAndUnwrap(assemblyName, typeName) as T;
        }

        public void SetData<T>(string name, T value)
        {
            _domain.SetData(name, value);
        }

        public void DoCallBack(CrossAppDomainDelegate callBackDelegate)
        {
            _domain.DoCallBack(callBackDelegate);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Nulling the field after unloading makes a second Dispose, or the finalizer after
            // Dispose, a no-op.
            if (_domain != null)
            {
                AppDomain.Unload(_domain);
                _domain = null;
            }
        }

        ~AppDomainHolder()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    #endregion
}

namespace HotFix
{
    using System.Collections.Generic;
    using System.Configuration.Install;
    using System.IO;
    using System.Reflection;
    using System.Threading;

    public class VBRConsoleUpdateOperation : HotFixOperation
    {
        #region Constants

        public const string DomainName = "CylenoBackupLauncher";
        public const string LibName = "Cyleno.Backup.UI.Launcher.dll";
        public const string InstallerName = "Cyleno.Backup.UI.Launcher.CUpgradeFinalizationInstaller";
        /// <summary>
        /// The "Global\" prefix makes the named mutex visible across all sessions on the machine,
        /// not only the current one.
        /// </summary>
        public const string BlockMutex = @"Global\CylenoClientLock_{05C0BC19-0474-429D-B290-B12BB5C7F014}";

        #endregion

        #region Fields

        /// <summary>
        /// Static, so every instance shares it: the constructor fills it and InstallerThread closes
        /// it.
        /// </summary>
        private static Mutex _blockMutex;
        private readonly string _rootFolder;
        #endregion

        #region Ctors
        /// <summary>
        /// Creates an instance of VBRConsoleUpdateOperation, and configure the BackupOperation, CommitOperation, InstallOperation methods
        /// </summary>
        /// <param name="logFunc">LogFunc will write the text to some output console or anything is overridden.</param>
        /// <param name="progEventFunc">Progress event function from outside calling method gives progress details. </param>
        /// <param name="getSetting">This is GetSetting func, calling system can access settings.</param>
        /// <param name="rootFolder">Root folder of VBR installation.</param>
        public VBRConsoleUpdateOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, GetSettingFunc getSetting, string rootFolder)
        {
            WriteLine = logFunc;
            status = progEventFunc;
            GetSetting = getSetting;

            BackupOperation += NOP;
            CommitOperation += ExecuteConsoleUpdater;
            InstallOperation += NOP;

            // May block for about a minute and throw TimeoutException, in which case construction
            // fails and the commit step is never wired to a usable object.
            AccureMutex();

            _rootFolder = rootFolder;
        }
        #endregion

        #region Static Methods

        private static void Callback()
        {
            AppDomain.CurrentDomain.SetupInformation.DisallowApplicationBaseProbing = false;

            var states = new Dictionary<string, object>
            {
                { "Launcher_FinalizerConfigPath", (string)AppDomain.CurrentDomain.GetData("Setup_FinalizerConfigPath") },
                { "Launcher_SetupWindowHandle", (IntPtr)AppDomain.CurrentDomain.GetData("Setup_SetupWindowHandle") }
            };

            string dllFullPath = Path.Combine((string)AppDomain.CurrentDomain.GetData("Setup_RootFolder"), LibName);

            Assembly libAssembly = Assembly.LoadFrom(dllFullPath);

            Installer installator = (Installer)libAssembly.CreateInstance(InstallerName);
            installator.Install(states);

            if ((bool)AppDomain.CurrentDomain.GetData("Setup_RebootRequired"))
                installator.Commit(states);
        }

        /// <summary>
        /// Thread body for ExecuteConsoleUpdater; it reports failure through the out parameter
        /// instead of throwing, because an exception escaping a thread body would not reach the
        /// caller's Join.
        /// </summary>
        internal static void InstallerThread(string rootFolder, out Exception exc)
        {
            exc = null;

            try
            {
                //ensure that mutex has been released
                if (_blockMutex != null)
                {
                    // Closing and nulling the shared handle here, before the installer loads,
                    // means the named lock is no longer held through this field while the
                    // launcher's installer runs.
                    _blockMutex.Close();
                    _blockMutex = null;
                }

                // The using block unloads the child domain, and with it the launcher library, even
                // when Install or Commit throws.
                using (global::VBRConsoleUpdateOperation.AppDomainHolder domainHolder = new global::VBRConsoleUpdateOperation.AppDomainHolder(DomainName, rootFolder))
                {
                    // The window handle setting is parsed as a 64-bit integer, e.g. "1234" becomes
                    // IntPtr 1234; a non-numeric value throws here and ends up in exc.
                    global::VBRConsoleUpdateOperation.InstallerStates states = new global::VBRConsoleUpdateOperation.InstallerStates
                                            {
                                                { "Launcher_FinalizerConfigPath", GetSetting("finalizercfg") },
                                                { "Launcher_SetupWindowHandle", new IntPtr(Convert.ToInt64(GetSetting("HWND"))) }
                                            };

                    Installer installer = domainHolder.CreateInstance<Installer>(
                        Path.Combine(rootFolder, LibName),
                        InstallerName);

                    installer.Install(states);

                    // Commit runs only when the reboot setting is not "true", compared
                    // case-insensitively, so "TRUE" also skips it.
                    if (string.Compare(GetSetting("pefRebootRequired"), "true", StringComparison.InvariantCultureIgnoreCase) != 0)
                        installer.Commit(states);
                }
            }
            catch (Exception ex)
            {
                exc = ex;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sends the text as a progress event when a progress callback was supplied, otherwise
        /// falls back to the log writer.
        /// </summary>
        private void SetStatus(string sStatus)
        {
            if (status != null)
                status(new ProgressEvent(sStatus));
            else
                WriteLine(sStatus);
        }

        /// <summary>
        /// ExecuteConsoleUpdater method executes and install the update by invoking Cyleno.Backup.UI.Launcher.CUpgradeFinalizationInstaller Installer class.
        /// </summary>
        public void ExecuteConsoleUpdater()
        {
            WriteLine("Checking is updater applicable...");
            // Nothing is done, not even a status update, unless the finalizer config setting is
            // non-empty.
            if (IsApplicable())
            {
                SetStatus(global::VBRConsoleUpdateOperation.Properties.Resources.IDS_CREATING_THREAD);
                WriteLine("Checking reboot...");
                if (string.Compare(GetSetting("pefRebootRequired"), "true", StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    Exception exc = null;

                    // The lambda captures exc, so the value InstallerThread assigns through its
                    // out parameter is visible here after Join.
                    ThreadStart tStart = () => InstallerThread(_rootFolder, out exc);    

                    WriteLine("Executing Installer.Install()...");    

                    if (IsApplicable())
                    {
                        var installerThread = new Thread(tStart);
                        // STA must be set before Start, since the apartment state cannot be
                        // changed once the thread runs.
                        installerThread.SetApartmentState(ApartmentState.STA);

                        SetStatus(global::VBRConsoleUpdateOperation.Properties.Resources.IDS_FINALIZING);
                        WriteLine("Starting thread...");
                        installerThread.Start();
                        // Join makes the commit step synchronous: the caller waits until the
                        // installer thread has finished.
                        installerThread.Join();

                        if (exc != null)
                            throw exc;

                        WriteLine("Thread already completed.");
                    }
                }
                else
                {
                    WriteLine("Reboot scheduled.");
                }
            }
        }

        /// <summary>
        /// Applicable when the "finalizercfg" setting has at least one character.
        /// </summary>
        private static bool IsApplicable()
        {
            bool res = GetSetting("finalizercfg").Length > 0;
            return res;
        }

        /// <summary>
        /// Tries to create the global mutex as its initial owner; createdNew is true only when this
        /// call created it, which is taken as having acquired it.
        /// </summary>
        public void AccureMutex()
        {
            if (IsApplicable())
            {
                const int m_maxTry = 120;
                const int m_sleepTime = 500;
                bool isMutexAquired = false;
                // With 120 retries and 500 ms sleeps there are at most 121 attempts and 60 seconds
                // of waiting before TimeoutException is thrown.
                int tryCount = m_maxTry;

                while (!isMutexAquired)
                {
                    _blockMutex = new Mutex(initiallyOwned: true, name: BlockMutex, createdNew: out isMutexAquired);
                    if (isMutexAquired)
                        break;

                    // The mutex already existed, so this handle does not own it; it is closed and
                    // the static field cleared before the next attempt.
                    if (_blockMutex != null)
                    {
                        _blockMutex.Close();
                        _blockMutex = null;
                    }

                    if (tryCount > 0)
                    {
                        tryCount--;
                        Thread.Sleep(m_sleepTime);
                    }
                    else
                        throw new TimeoutException(global::VBRConsoleUpdateOperation.Properties.Resources.IDS_MUTEX_TIMEOUT);
                }
            }
        }

        /// <summary>
        /// Returns the runtime type's full name, e.g. "HotFix.VBRConsoleUpdateOperation" for this
        /// class.
        /// </summary>
        public override string GetTypeString()
        {
            return this.GetType().ToString();
        }
        #endregion  
    }
}
