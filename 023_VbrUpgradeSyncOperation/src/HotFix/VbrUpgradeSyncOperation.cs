/*
 * Runs an upgrade synchronization as a hot-fix step. The constructor wires the commit step to
 * ExecuteSynchronization and the backup and install steps to NOP. ExecuteSynchronization loads the
 * launcher assembly from the root folder into a separate application domain and creates its
 * installer type there. It then calls Install with a state dictionary holding the parsed update
 * component type, and the domain is unloaded afterwards.
 */
using System.IO;
using System.Configuration.Install;
using VbrUpgradeSyncOperation;

namespace HotFix
{
    public class VbrUpgradeSyncOperation : HotFixOperation
    {
        public const string DomainName = "CylenoBackupLauncher";
        public const string LibName = "Cyleno.Backup.UI.Launcher.dll";
        public const string InstallerName = "Cyleno.Backup.UI.Launcher.CUpgradeSynchronizationInstaller";
        private readonly string _rootFolder;
        private readonly int _updateComponentType;

        public VbrUpgradeSyncOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc,
                                                    string rootFolder, string updateComponentType)
        {
            WriteLine = logFunc;
            status = progEventFunc;

            BackupOperation += NOP;
            CommitOperation += ExecuteSynchronization;
            InstallOperation += NOP;

            _rootFolder = rootFolder;
            // int.Parse throws on a null or non-numeric string, so a bad component type fails at
            // construction, before any step runs.
            _updateComponentType = int.Parse(updateComponentType);
        }

        public void ExecuteSynchronization()
        {
            WriteLine("Creating app domain...");

            SetStatus(global::VbrUpgradeSyncOperation.Properties.Resources.IDS_SYNCHRONIZING);

            // The using block unloads the domain whether Install returns or throws.
            using (AppDomainHolder _domainHolder = new AppDomainHolder(DomainName, _rootFolder))
            {
                InstallerStates _states = new InstallerStates() { { "Launcher_UpdateComponentType", _updateComponentType } };

                WriteLine("Creating instance...");
                // If the created object is not an Installer, the as cast yields null and the
                // following Install call throws.
                var _installer = _domainHolder.CreateInstance<Installer>(Path.Combine(_rootFolder, LibName), InstallerName);

                WriteLine("Executing Installer.Install()...");
                _installer.Install(_states);
            }

            WriteLine("Successfully completed.");
        }

        private void SetStatus(string sStatus)
        {
            if (status != null)
                status(new ProgressEvent(sStatus));
            else
                WriteLine(sStatus);
        }
        public override string GetTypeString()
        {
            return GetType().ToString();
        }
    }
}
