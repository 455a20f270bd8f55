/*
 * Ensures a shortcut file exists during a hotfix, plus a variant that depends on a license
 * property. Init resolves folder macros in the path and subscribes three handlers to the base
 * class's backup, install and rollback events. Backup records whether the shortcut is missing.
 * Install creates it only in that case, and rollback deletes it only if this step had to create
 * it, so a shortcut that existed beforehand is left alone. The variant reads a license property
 * first and subscribes nothing when that property is "No".
 */
using ShortcutOperation;
using System;

namespace HotFix
{
    // Modifies shortcuts
    public class ShortcutOperation : HotFixOperation
    {
        private string _shortcutPath;
        private string _shortcutName;
        private string _targetPath;
        private string _arguments;
        /// <summary>
        /// Set only by BackupOp and false until then, so if install runs without a prior backup it
        /// just logs that the shortcut exists.
        /// </summary>
        private bool _needCreate;

        /// <summary>
        /// Passes an empty argument string to Init. Because Init is virtual, a subclass override
        /// runs here, from inside the base constructor.
        /// </summary>
        public ShortcutOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string shortcutPath, string shortcutName, string targetPath)
        {
            Init(logFunc, progEventFunc, shortcutPath, shortcutName, targetPath, String.Empty);
        }

        public ShortcutOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string shortcutPath, string shortcutName, string targetPath, string arguments)
        {
            Init(logFunc, progEventFunc, shortcutPath, shortcutName, targetPath, arguments);
        }
        protected virtual void Init(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string shortcutPath, string shortcutName, string targetPath, string arguments)
        {
            WriteLine = logFunc;
            status = progEventFunc;

            _needCreate = false;

            _shortcutPath = OpenMacro(shortcutPath);
            _shortcutName = shortcutName;
            _targetPath = targetPath;
            _arguments = arguments;

            // The handlers are added to the base events, not assigned. If this Init is never
            // reached, as in the subclass's "No" case, the operation does nothing in any phase.
            BackupOperation += BackupOp;
            InstallOperation += InstallOp;
            RollbackOperation += RollbackOp;
        }

        private void BackupOp()
        {
            _needCreate = !Shortcut.Exists(_shortcutPath, _shortcutName);
        }

        private void InstallOp()
        {
            if (_needCreate)
            {
                WriteLine(String.Format("Creating shortcut '{0}' on '{1}'...", _shortcutName, _shortcutPath));
                Shortcut.Create(_shortcutPath, _shortcutName, _targetPath, _arguments);
            }
            else
            {
                WriteLine(String.Format("Shortcut '{0}' exists on '{1}'.", _shortcutName, _shortcutPath));
            }
        }

        private void RollbackOp()
        {
            // Both conditions are needed: a shortcut that predated the hotfix is kept, and one
            // that is already gone is not deleted again.
            if (_needCreate && Shortcut.Exists(_shortcutPath, _shortcutName))
            {
                WriteLine(String.Format("Deleting shortcut '{0}' on '{1}'...", _shortcutName, _shortcutPath));
                Shortcut.Delete(_shortcutPath, _shortcutName);
            }
            else
            {
                WriteLine(String.Format("Shortcut '{0}' on '{1}' won't be deleted.", _shortcutName, _shortcutPath));
            }
        }


        /// <summary>
        /// Only the two exact uppercase tokens are replaced, because Replace is case-sensitive. For
        /// example, "%DESKTOP%\Tools" becomes the user's desktop folder followed by \Tools, while
        /// "%desktop%" stays literal.
        /// </summary>
        string OpenMacro(string path)
        {
            path = path.Replace("%DESKTOP%", Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            path = path.Replace("%COMMONSTARTMENU%", Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu));

            return path;
        }

        /// <summary>
        /// Returns the runtime type's full name, so a subclass instance reports
        /// HotFix.VbrShortcutOperation.
        /// </summary>
        public override string GetTypeString()
        {
            return this.GetType().ToString();
        }
    }

    public class VbrShortcutOperation : ShortcutOperation
    {
        private const string LicenseRegistryKey = "SOFTWARE\\Cyleno\\Cyleno Backup and Replication\\license";
        private const string LicenseRegistryValue = "Lic1";
        private const string LicenseProductName = "Cyleno Backup and Replication";

        private const string LicenseCCProperty = "Cloud Connect Provider";
        private const string LicenseCCPropertyValueNo = "No";

        public VbrShortcutOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string shortcutPath, string shortcutName, string targetPath) : 
            base(logFunc, progEventFunc, shortcutPath, shortcutName, targetPath, String.Empty)
        {
        }

        public VbrShortcutOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string shortcutPath, string shortcutName, string targetPath, string arguments) : 
            base(logFunc, progEventFunc, shortcutPath, shortcutName, targetPath, arguments)
        {
        }
        /// <summary>
        /// Runs from the base constructor. It sets the delegates itself because the license lookup
        /// logs before base.Init would set them. When the property equals "No" in any casing,
        /// base.Init is skipped, so the paths stay unset and no handlers are subscribed.
        /// </summary>
        protected override void Init(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string shortcutPath, string shortcutName, string targetPath, string arguments)
        {
            WriteLine = logFunc;
            status = progEventFunc;
            string ccLicenseValue = GetLicenseCCValue();

            if (!ccLicenseValue.Equals(LicenseCCPropertyValueNo, StringComparison.CurrentCultureIgnoreCase))
            {
                base.Init(logFunc, progEventFunc, shortcutPath, shortcutName, targetPath, arguments);
            }
            else
            {
                WriteLine(String.Format("Skip creating shortcut '{0}' on '{1}'...", shortcutName, shortcutPath));
            }
        }

        /// <summary>
        /// Starts from "No", so an exception or a missing product license suppresses the shortcut.
        /// Any other returned value, including an empty string, lets the shortcut be created.
        /// </summary>
        string GetLicenseCCValue()
        {
            string ccLicenseValue = LicenseCCPropertyValueNo;

            try
            {

                WriteLine("Reading license properties...");

                RentaBexLib.IRentaBexManager licenseManager = new RentaBexLib.RentaBexManager();
                // Opens the license store at the registry key and value above, passing false for
                // i_ForCurrentUser.
                RentaBexLib.IRentaBexStore store = licenseManager.OpenFromRegistry(false, LicenseRegistryKey, LicenseRegistryValue);
                RentaBexLib.IRentaBex license = store.GetLicenseForProduct(LicenseProductName);

                if (license != null)
                {
                    ccLicenseValue = license.GetPropertyStr(LicenseCCProperty);
                    WriteLine(String.Format("{0} property is '{1}'.", LicenseCCProperty, ccLicenseValue));
                }
            }
            catch (Exception e)
            {
                // Only the message is logged, and the default "No" is then returned.
                WriteLine(String.Format("Error. {0}", e.Message));
            }

            return ccLicenseValue;
        }
    }
}
