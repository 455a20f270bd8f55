using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using HotFix;

namespace Cyleno.Update.OperationLib
{
    /// <summary>
    /// One MSI package and the installed products it replaces: reads the package's version and
    /// name, the installed versions of the given product codes (';' separated), installs the
    /// package and removes the installed products through msi.dll.
    /// </summary>
    public class MsiPackageHelper
    {
        private const uint ERROR_SUCCESS = 0;
        private const uint ERROR_SUCCESS_REBOOT_INITIATED = 1641;
        private const uint ERROR_SUCCESS_REBOOT_REQUIRED = 3010;
        /// <summary>
        /// Windows Installer flag: open the package without checking the machine's install state.
        /// </summary>
        private const uint MSIOPENPACKAGEFLAGS_IGNOREMACHINESTATE = 1;
        private const int INSTALLLEVEL_DEFAULT = 0;
        /// <summary>
        /// With INSTALLLEVEL_DEFAULT, MsiConfigureProduct to this state removes the product.
        /// </summary>
        private const int INSTALLSTATE_ABSENT = 2;

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiOpenPackageExW(string packagePath, uint options, out uint hProduct);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiGetProductPropertyW(uint hProduct, string property, StringBuilder value, ref uint len);
        [DllImport("msi.dll")]
        private static extern uint MsiCloseHandle(uint handle);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiGetProductInfoW(string product, string property, StringBuilder value, ref uint len);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiInstallProductW(string packagePath, string commandLine);
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiConfigureProductW(string product, int installLevel, int installState);

        private readonly LoggerFunc _log;
        private readonly ProgressEventFunc _progress;
        private readonly string _msiPath;
        private readonly List<string> _installed = new List<string>();

        public Version Version { get; private set; }
        public Version InstalledVersion { get; private set; }
        public string ProductName { get; private set; }
        public int InstalledCount { get { return _installed.Count; } }

        public MsiPackageHelper(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string msiPath, string productCodes)
        {
            _log = logFunc;
            _progress = progEventFunc;
            _msiPath = msiPath;

            uint hProduct;
            uint res = MsiOpenPackageExW(msiPath, MSIOPENPACKAGEFLAGS_IGNOREMACHINESTATE, out hProduct);
            if (ERROR_SUCCESS != res)
            {
                // The installer's code is carried as ErrorCode.
                throw new ExternalException(string.Format("Cannot open package '{0}'. Error: {1}.", msiPath, res), (int)res);
            }
            try
            {
                // A missing or unparsable ProductVersion becomes 0.0.
                Version = ToVersion(GetString((StringBuilder sb, ref uint len) => MsiGetProductPropertyW(hProduct, "ProductVersion", sb, ref len)));
                ProductName = GetString((StringBuilder sb, ref uint len) => MsiGetProductPropertyW(hProduct, "ProductName", sb, ref len));
            }
            finally
            {
                // The handle is closed even when reading a property throws.
                MsiCloseHandle(hProduct);
            }

            // 0.0 stays when none of the codes is installed.
            InstalledVersion = new Version();
            // Null codes count as none. Empty entries are skipped and codes trimmed: "{A}; ;{B};"
            // gives "{A}", "{B}".
            foreach (string code in (productCodes ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string installed = GetString((StringBuilder sb, ref uint len) => MsiGetProductInfoW(code.Trim(), "VersionString", sb, ref len));
                // Only codes with a VersionString count as installed; an unknown product gives
                // null.
                if (installed != null)
                {
                    _installed.Add(code.Trim());
                    // Keeps the highest version among the installed products.
                    if (ToVersion(installed) > InstalledVersion)
                    {
                        InstalledVersion = ToVersion(installed);
                    }
                }
            }
            _log(string.Format("Package '{0}' {1}: {2} installed product(s) of {3}.", ProductName, Version, _installed.Count, productCodes));
        }

        public bool Install(out bool reboot)
        {
            Report(string.Format("Installing {0}...", ProductName));
            // REBOOT=ReallySuppress stops the installer from restarting. A needed restart comes
            // back through reboot.
            return Succeeded(MsiInstallProductW(_msiPath, "REBOOT=ReallySuppress"), out reboot);
        }

        public bool RemoveInstalled(out bool reboot)
        {
            // Every product is tried even after a failure. The result is false if any removal
            // failed, and reboot is true if any needs it. With none installed: true, no reboot.
            bool result = true;
            reboot = false;
            foreach (string code in _installed)
            {
                Report(string.Format("Removing {0}...", code));
                bool bReboot;
                result &= Succeeded(MsiConfigureProductW(code, INSTALLLEVEL_DEFAULT, INSTALLSTATE_ABSENT), out bReboot);
                reboot |= bReboot;
            }
            return result;
        }

        private bool Succeeded(uint res, out bool reboot)
        {
            _log(string.Format("Windows Installer returned {0}.", res));
            // 3010 (reboot required) and 1641 (reboot initiated) count as success with reboot.
            reboot = ERROR_SUCCESS_REBOOT_REQUIRED == res || ERROR_SUCCESS_REBOOT_INITIATED == res;
            return ERROR_SUCCESS == res || reboot;
        }

        private void Report(string text)
        {
            _log(text);
            if (_progress != null)
            {
                _progress(new ProgressEvent(text));
            }
        }

        private delegate uint StringQuery(StringBuilder sb, ref uint len);

        /// <summary>
        /// The value, or null when msi.dll reports an error (unknown product or property).
        /// </summary>
        private static string GetString(StringQuery query)
        {
            // The buffer gets len + 1 for the terminating null.
            uint len = 256;
            StringBuilder sb = new StringBuilder((int)len + 1);
            uint res = query(sb, ref len);
            // ERROR_MORE_DATA: len now holds the needed length without the null, so ++len leaves
            // room for it.
            if (234 == res)
            {
                sb = new StringBuilder((int)++len);
                res = query(sb, ref len);
            }
            // Any other result gives null.
            return ERROR_SUCCESS == res ? sb.ToString() : null;
        }

        private static Version ToVersion(string value)
        {
            Version v;
            return Version.TryParse(value, out v) ? v : new Version();
        }
    }
}
