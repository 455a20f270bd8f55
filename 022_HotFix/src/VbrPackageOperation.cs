/*
 * Wraps one MSI package as a hot-fix step. At construction, the helper reports the product name
 * and whether the product is already installed. DetectPackage is subscribed to the install and
 * backup phases and can clear bInstall when the installed version is equal or newer. The commit
 * phase removes the installed product and then installs the package, and both handlers do nothing
 * once bInstall is cleared. Failures and reboot needs are reported as progress events, not
 * exceptions.
 */
using System;
using Cyleno.Update.OperationLib;

namespace HotFix
{
    public class VbrPackageOperation : HotFixOperation
    {
        private readonly string sPackageSrcPath;
        private readonly string sPackageDstFolder;
        private readonly string sProductName;
        private readonly string sErrorMessage;
        private readonly LoggerFunc fnLoggerFunc;
        private readonly ProgressEventFunc fnProgressEventFunc;
        private readonly MsiPackageHelper helper;

        private bool bInstallCompleted = false;
        /// <summary>
        /// Starts true, so both commit handlers act unless DetectPackage has run first and turned
        /// it off.
        /// </summary>
        private bool bInstall = true;
        /// <summary>
        /// Read once from helper.InstalledCount at construction, so later installs or removals are
        /// not seen by DetectPackage.
        /// </summary>
        private readonly bool bInstalled;

        /// <summary>
        /// sDetectProductCode is only passed to the helper, which decides what counts as installed.
        /// </summary>
        public VbrPackageOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string sPackageSrcPath,
            string sPackageDstFolder, string sDetectProductCode)
        {
            logFunc("Creating VBR Package operation instance...");
            fnLoggerFunc = logFunc;
            fnProgressEventFunc = progEventFunc;
            // The same callbacks are also handed to the inherited WriteLine and status members.
            WriteLine = logFunc;
            status = progEventFunc;
            this.sPackageSrcPath = sPackageSrcPath;
            this.sPackageDstFolder = sPackageDstFolder;

            // A multicast delegate calls its handlers in the order they were added, so removal
            // runs before installation whenever CommitOperation is raised.
            CommitOperation += RemovePackage;
            CommitOperation += InstallPackage;
            InstallOperation += DetectPackage;
            BackupOperation += DetectPackage;

            helper = new MsiPackageHelper(fnLoggerFunc, fnProgressEventFunc, this.sPackageSrcPath, sDetectProductCode);
            sProductName = helper.ProductName;
            // With no extra message, the deferred-error text is just the product name.
            sErrorMessage = sProductName;
            bInstalled = helper.InstalledCount != 0;
            logFunc("Creating VBR Package operation completed.");
        }

        public VbrPackageOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string sPackageSrcPath,
            string sPackageDstFolder, string sDetectProductCode, string sErrorMessage)
        {
            logFunc("Creating VBR Package operation instance...");
            fnLoggerFunc = logFunc;
            fnProgressEventFunc = progEventFunc;
            WriteLine = logFunc;
            status = progEventFunc;
            this.sPackageSrcPath = sPackageSrcPath;
            this.sPackageDstFolder = sPackageDstFolder;

            CommitOperation += RemovePackage;
            CommitOperation += InstallPackage;
            InstallOperation += DetectPackage;
            BackupOperation += DetectPackage;

            helper = new MsiPackageHelper(fnLoggerFunc, fnProgressEventFunc, this.sPackageSrcPath, sDetectProductCode);
            sProductName = helper.ProductName;
            // For product "Tool" and message "Retry later", the text is "Tool. ", a newline, then
            // "Retry later".
            this.sErrorMessage = $"{sProductName}. {System.Environment.NewLine}{sErrorMessage}";
            bInstalled = helper.InstalledCount != 0;
            logFunc("Creating VBR Package operation completed.");
        }

        public void DetectPackage()
        {
            fnLoggerFunc($"Starting '{sPackageSrcPath}' package detection...");

            if (bInstalled)
            {
                fnLoggerFunc($"Installed version: '{helper.InstalledVersion.ToString()}'. New version: {helper.Version.ToString()}.");
                // Installed 2.0 against new 2.0 skips installation, while installed 1.9 leaves
                // bInstall true.
                if (helper.InstalledVersion >= helper.Version)
                {
                    bInstall = false;
                    fnLoggerFunc($"Package '{sPackageSrcPath}' won't be installed.");
                }
            }

            fnLoggerFunc($"Detection of '{sPackageSrcPath}' completed.");
        }

        public void InstallPackage()
        {
            if (!bInstall) return;
            fnLoggerFunc($"Starting '{sPackageSrcPath}' installation...");
            var bReboot = false;

            // A failed install does not end the method; it queues a deferred message with
            // sErrorMessage and still honours any reboot request reported through bReboot.
            if (!helper.Install(out bReboot))
            {
                fnLoggerFunc("Installation is not success. Schedule deffered message.");
                fnProgressEventFunc?.Invoke(new ProgressEvent(0, 0, sErrorMessage, ProgressEvent.ProgressEventFlags.OsUpdatePackageDeferredMessage));
            }

            // Without a progress callback, the reboot request and its log line are both skipped.
            if (bReboot && fnProgressEventFunc != null)
            {
                fnLoggerFunc("Schedule reboot.");
                fnProgressEventFunc(new ProgressEvent(ProgressEvent.ProgressEventFlags.OsUpdatePackageNeedsReboot));
            }

            fnLoggerFunc($"Installation of '{sPackageSrcPath}' completed.");
        }

        public void RemovePackage()
        {
            if (!bInstall) return;
            fnLoggerFunc($"Starting {sPackageSrcPath} installation...");
            var bReboot = false;

            // Failure here is only reported, so InstallPackage, the next commit handler, still
            // runs afterwards.
            if (!helper.RemoveInstalled(out bReboot))
            {
                fnLoggerFunc("Installation is not success. Schedule deffered message.");
                fnProgressEventFunc?.Invoke(new ProgressEvent(0, 0, sErrorMessage, ProgressEvent.ProgressEventFlags.OsUpdatePackageDeferredMessage));
            }

            if (bReboot && fnProgressEventFunc != null)
            {
                fnLoggerFunc("Schedule reboot.");
                fnProgressEventFunc(new ProgressEvent(ProgressEvent.ProgressEventFlags.OsUpdatePackageNeedsReboot));
            }

            fnLoggerFunc($"Installation of {sPackageSrcPath} completed.");
        }

        public override string GetTypeString()
        {
            // GetType returns the runtime type, so a subclass reports its own full type name.
            return this.GetType().ToString();
        }
    }
}
