using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using Cyleno.Update.OperationLib;

namespace PackageOperation
{
    /// <summary>
    /// Wraps MsiEnumPatchesW to list the patch GUIDs applied to one product, advancing the index
    /// until the API stops reporting success.
    /// </summary>
    class ProductPatchEnumerator
    {
        // details on how to call this API were taken from http://msdn.microsoft.com/en-us/library/aa370578(v=VS.85).aspx
        public enum WINERROR : int
        {
            ERROR_SUCCESS = 0,
            ERROR_MORE_DATA = 234,
            ERROR_NO_MORE_ITEMS = 259, 
            ERROR_UNKNOWN_PRODUCT = 1605,
            ERROR_BAD_CONFIGURATION = 1610,
            ERROR_FUNCTION_NOT_CALLED = 1626
        };

        // max GUID length in String format
        private const int m_GuidLength = 38;

        // retrieves patch GUIDs for all installed patches
        [DllImport("msi.dll", EntryPoint="MsiEnumPatchesW", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private static extern UInt32 MsiEnumPatchesW(String szProductCode, UInt32 dwIndex, [Out] StringBuilder patchBuffer, [Out] StringBuilder transformBuffer, ref UInt32 transformBufferSize);


        // enumerates all product patches
        // On success returns list of GUIDs of patches
        public static List<String> EnumProductPatches(String productCode)
        {
            // Never null: an unknown product or an immediate error yields an empty list.
            List<String> result = new List<String>();
          
            UInt32 res = 0;
            StringBuilder sbPatchGuid = null;
            StringBuilder sbTransformedFilename = null;
            // Size is in characters, not bytes; the API updates it in place through the ref
            // argument.
            UInt32 transformedBufferCharCount = 512;
            UInt32 productIndex = 0;
            bool bBufferTooSmall = false;

            do
            {
                bBufferTooSmall = false;

                // allocate the buffer space
                sbPatchGuid = new StringBuilder(ProductPatchEnumerator.m_GuidLength + 1);
                // EnsureCapacity only guarantees at least this many chars; the +1 leaves room for
                // the terminating null that msi.dll writes after the 38-char braced GUID.
                sbPatchGuid.EnsureCapacity(ProductPatchEnumerator.m_GuidLength + 1);

                sbTransformedFilename = new StringBuilder((int)(transformedBufferCharCount+1));
                sbTransformedFilename.EnsureCapacity((int)(transformedBufferCharCount + 1));

                res = MsiEnumPatchesW(productCode, productIndex, sbPatchGuid, sbTransformedFilename, ref transformedBufferCharCount);

                switch ((WINERROR)res)
                {
                    case WINERROR.ERROR_SUCCESS:
                        result.Add(sbPatchGuid.ToString());                        
                        break;
                    case WINERROR.ERROR_UNKNOWN_PRODUCT: // Product not found - skip
                        break;
                    // The API has written the needed transform-buffer size, without the terminating
                    // null, into transformedBufferCharCount; the index is left unchanged so the same
                    // patch is queried again with a larger buffer.
                    case WINERROR.ERROR_MORE_DATA:
                        bBufferTooSmall = true;                        
                        ++transformedBufferCharCount;
                        res = (UInt32)WINERROR.ERROR_SUCCESS; // keep looping to retry
                        break;
                    case WINERROR.ERROR_NO_MORE_ITEMS: // No more items - break
                        break;
                    case WINERROR.ERROR_BAD_CONFIGURATION:
                        // A bad configuration ends the loop; the code stays non-success, so the
                        // do-while stops.
                        break; 
                    default:
                        break;
                }

                // After a MORE_DATA retry the grown size is reset to 512 here, so each later patch
                // starts again from the default buffer.
                if (!bBufferTooSmall) // increase index only if the buffer was ok
                {
                    // increase the counter
                    ++productIndex;

                    // reset the size of the buffers back to default
                    transformedBufferCharCount = 512;
                }
            }
            while (res == (UInt32)WINERROR.ERROR_SUCCESS);

            return result;
        }
        
    }
}

namespace HotFix
{
    /// <summary>
    /// Installs an executable package placed next to this assembly once the OS range and
    /// applied-patch checks pass.
    /// </summary>
    public class PackageOperation : HotFixOperation
    {
        // reference to logging function
        protected LoggerFunc m_logFunc;                

        // reference to progress bar function
        protected ProgressEventFunc m_progEventFunc;

        // name of the package
        string m_packageName;
        // display name of the package
        string m_displayName;
        // code of the patch
        string m_patchCode;

        HFUtil.OSVersion m_minOSSupported;

        HFUtil.OSVersion m_maxOSSupported;

        // Flag used to make progress bar stepping untill installation complete
        bool m_InstallCompleted = false;

        // identifier of target products
        protected string m_targetProducts;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="logFunc">logging function</param>
        /// <param name="progEventFunc">progress bar function</param>
        /// <param name="packageName">name of the package file</param>
        /// <param name="minOSSupported">Minimal host os version supported by the package</param>
        /// <param name="maxOSSupported">Maximal host os version supported by the package</param>
        /// <param name="displayName">display name of the package</param>
        /// <param name="patchCode">code of the patch</param>
        /// <param name="targetProducts">GUIDs of target products separated with ;</param>
        public PackageOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string packageName, string minOSSupported, string maxOSSupported, string displayName,string patchCode, string targetProducts)
        {
            m_maxOSSupported = HFUtil.OSVersion.LAST_OS_VERSION;
            logFunc("Creating Package operation instance...");

            m_logFunc = logFunc;            
            m_progEventFunc = progEventFunc;
            WriteLine = logFunc;
            status = progEventFunc;
            m_displayName = displayName;
            m_packageName = packageName;
            m_targetProducts = targetProducts;
            m_patchCode = patchCode;
            // Convert.ToInt16 throws on non-numeric text, and a null string gives 0; the result is
            // cast to the enum without range checking.
            m_minOSSupported = (HFUtil.OSVersion)Convert.ToInt16(minOSSupported);
            m_maxOSSupported = (HFUtil.OSVersion)Convert.ToInt16(maxOSSupported);
            // The install runs when the base class raises BackupOperation, not when this object is
            // constructed.
            base.BackupOperation += InstallPackage;

            logFunc("Creating Package operation completed.");
        }

        /// <summary>
        /// Performs install of package
        /// </summary>
        public void InstallPackage()
        {            
            m_logFunc.Invoke(string.Format("Starting {0} installation...", m_packageName));

            if (CheckRequirements())
            {                
                PerformInstallation();
            }
            
            m_logFunc.Invoke(String.Format("Installation of {0} completed.", m_packageName));
        }

        /// <summary>
        /// Check OS Version and MSP is already applied  
        /// </summary>
        /// <returns>true if system supports package and msp is not installed</returns>
        bool CheckRequirements()
        {            
            bool isOK = true;            
            m_logFunc.Invoke("Checking OS Version...");            
            HFUtil.OSVersion ver = HFUtil.GetOSVersion();
            // The range is inclusive at both ends and relies on OSVersion values being ordered by
            // release.
            if (ver >= m_minOSSupported && ver <= m_maxOSSupported)
            {
                m_logFunc.Invoke(string.Format("Current OS is supported, package can be installed.",ver.ToString()));
                
                m_logFunc.Invoke("Checking if patch has been applied before...");
                // Split keeps empty entries, so a trailing ';' or an empty string queries an empty
                // product code. Any target product that already carries the patch blocks the whole
                // install.
                foreach (string targetProduct in m_targetProducts.Split(';'))
                {
                    // Enumerate the installed packages if patch could be installed
                    m_logFunc.Invoke(string.Format("Checking {0} product...", targetProduct));
                    List<string> patches;
                    patches = global::PackageOperation.ProductPatchEnumerator.EnumProductPatches(targetProduct);
                    // The comparison is exact and case-sensitive, so m_patchCode must match the
                    // braced GUID text returned by msi.dll.
                    if (patches.Contains(m_patchCode))
                    {
                        m_logFunc.Invoke(string.Format("Patch has been applied."));
                        isOK = false;
                        break;
                    }
                    m_logFunc.Invoke(string.Format("Product {0} check completed.", targetProduct));                    
                }                
            }
            else
            {
                m_logFunc.Invoke(string.Format("Current OS version is not supported, skipping installation."));
                isOK = false;
            }
            return isOK;
        }

        /// <summary>
        /// Performs install of package
        /// </summary>
        protected virtual void PerformInstallation()
        {
            if (m_progEventFunc != null)
                m_progEventFunc(new ProgressEvent(String.Format("Installing {0}...", m_displayName)));

            try
            {
                // The progress thread stops only once m_InstallCompleted is set in the finally
                // block below, so every path out of the try must reach that block.
                Thread thread = new Thread(StepProgressBar);
                thread.Start();

                using (Process p = new Process())
                {
                    p.StartInfo.FileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), m_packageName);
                    // /q runs the installer without UI, and /norestart leaves any reboot to the
                    // IsRebootNeeded event raised below.
                    p.StartInfo.Arguments = "/q /norestart";
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardOutput = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.Start();
                    p.WaitForExit();
                    m_logFunc.Invoke(String.Format("Installation process competed with code {0}", p.ExitCode.ToString()));
                    // 3010 is the Windows Installer code for success that needs a restart; other
                    // non-zero codes are only logged and not reported as failures.
                    if (3010 == p.ExitCode && m_progEventFunc != null)
                        m_progEventFunc(new ProgressEvent(ProgressEvent.ProgressEventFlags.IsRebootNeeded));
                }
            }
            catch (Exception ex)
            {
                m_logFunc(String.Format("Exeption occured while installing {0}. Error: {1}", m_packageName, ex.Message));    
            }
            finally
            {
                // The flag is a plain field read by another thread with no lock or volatile, so
                // the stepping loop may see the change late.
                m_InstallCompleted = true;
            }
        }

        /// <summary>
        /// Performs stepping progress bar by timeout of 1000 ms
        /// </summary>
        void StepProgressBar()
        {
            if (m_progEventFunc != null)
            {
                // At least one tick is sent after the flag is set, because the loop sleeps before
                // each step and checks only afterwards.
                while (!m_InstallCompleted)
                {
                    Thread.Sleep(1000);
                    m_progEventFunc(new ProgressEvent(true));
                }
            }
        }

        /// <summary>
        /// Returns the type string of the operation
        /// </summary>
        /// <returns></returns>
        public override string GetTypeString()
        {
            return this.GetType().ToString();
        }
    }

    /// <summary>
    /// Installs an MSI package through MsiPackageHelper; it skips the installer when the installed
    /// version equals the package version.
    /// </summary>
    public class MsiPackageOperation : PackageOperation
    {
        private string _errorMessage;
        private readonly string _packageSrcPath;

        public MsiPackageOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string packageSrcPath, string minOSSupported, 
            string maxOSSupported, string displayName, string patchCode, string targetProducts) :
            base(logFunc, progEventFunc, Path.GetFileName(packageSrcPath), minOSSupported, maxOSSupported, displayName, patchCode, targetProducts)
        {
            _packageSrcPath = packageSrcPath;
            // The display name doubles as the text of the deferred failure message.
            _errorMessage = displayName;
        }

        protected override void PerformInstallation()
        {
            var helper = new MsiPackageHelper(m_logFunc, m_progEventFunc, _packageSrcPath, m_targetProducts);

            // This check comes on top of CheckRequirements, which has already run before this
            // override is called.
            if (IsInstalled(helper))
            {
                return;
            }

            m_logFunc.Invoke(string.Format("Starting '{0}' installation...", _packageSrcPath));
            bool needToReboot;
            bool retVal = helper.Install(out needToReboot);

            // A failure is shown to the user later as a deferred message instead of stopping the
            // update, and the reboot check below still runs.
            if (!retVal)
            {
                //if not success we schedule deferred message.
                m_logFunc.Invoke("Installation is not success. Schedule deffered message.");
                if (m_progEventFunc != null)
                    m_progEventFunc.Invoke(new ProgressEvent(0, 0, _errorMessage, ProgressEvent.ProgressEventFlags.ShowDeffered));
            }
            // A reboot is requested whenever the helper reports one, even when the install
            // returned failure.
            if (needToReboot && m_progEventFunc != null)
            {
                m_logFunc.Invoke("Schedule reboot.");
                m_progEventFunc(new ProgressEvent(ProgressEvent.ProgressEventFlags.IsRebootNeeded));
            }
            m_logFunc.Invoke("Installation completes.");
        }

        private bool IsInstalled(MsiPackageHelper helper)
        {
            bool result = false;
            m_logFunc.Invoke(string.Format("Starting '{0}' package detection...", _packageSrcPath));
            m_logFunc.Invoke(string.Format("Installed version: '{0}'. New version: {1}.",
                helper.InstalledVersion.ToString(), helper.Version.ToString()));
            // Uses == on whatever type the helper exposes; a newer installed version counts as not
            // installed, so installation is attempted.
            if (helper.InstalledVersion == helper.Version)
            {
                result = true;
                m_logFunc.Invoke("Package has been already installed.");
            }
            m_logFunc.Invoke("Detection completes.");
            return result;
        }
    }
}
