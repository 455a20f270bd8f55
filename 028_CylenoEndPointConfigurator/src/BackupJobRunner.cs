/*
 * Starts the endpoint's backup job once, in one of three ways: a plain start, a standalone full
 * backup to the job's current destination, or a standalone full backup to a different local folder
 * or share. The execution arguments are taken from the ExecutionManager when the object is built.
 * Perform checks the stop handle, fetches the job and refuses to go on if it is already running.
 * StartJob then chooses the path. Parameterized runs read an XML description from the arguments,
 * and non-local destinations are checked against the metered-connection option before every start
 * except the different-destination one.
 */
using System;
using System.IO;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Model;
using Cyleno.EndPoint.Backup;
using Cyleno.EndPoint.Common;

namespace Cyleno.EndPoint.Configurator
{
    internal class BackupJobRunner : IPerformer
    {
        private readonly ExecutionManager _executionManager;
        private readonly RunBackupExecutionArgs _executionArgs;
        private readonly LogScope Log = LogScope.TypePrefix<BackupJobRunner>();

        public BackupJobRunner(ExecutionManager executionManager)
        {
            Log.Message("Initialization.");

            _executionManager = Exceptions.CheckArgumentNullException(executionManager, "executionManager");
            // The manager's Parameters must be a RunBackupExecutionArgs; any other type makes this
            // cast throw InvalidCastException, so the runner cannot be built.
            _executionArgs = (RunBackupExecutionArgs)_executionManager.Parameters;
        }

        public void Perform()
        {
            Log.Message("Performing...");

            _executionManager.CheckStopHandle();

            CBackupJob job = JobFactory.GetBackupJob();

            if (!job.IsRunning)
            {
                Log.Message("Starting endpoint backup job. Job name [{0}], id = {1}", job.Name, job.Id.ToString());

                // The stop handle is checked a second time after the job lookup and logging, so a
                // stop requested during that work is seen before the job is started.
                _executionManager.CheckStopHandle();

                StartJob(job);
            }
            else
            {
                Log.Message("Endpoint backup job has already been started. Job name [{0}], id = {1}", job.Name, job.Id.ToString());

                // An already running job is an error rather than a no-op: nothing is started and
                // the success message below is not logged.
                throw ExecutionError.FailedToStartJob("Endpoint backup job has already been started.");
            }

            Log.Message("Operation completed successfully.");
        }

        private void StartJob(CBackupJob job)
        {
            // Unparameterized runs never read ParameterizedInput; only parameterized runs load and
            // parse the XML.
            if (_executionArgs.IsParameterized)
            {
                StartParameterized(job);
            }
            else
            {
                StartNormal(job);
            }
        }

        private void StartParameterized(CBackupJob job)
        {
            Log.Message("Parameterized start.");
            ParameterizedStartInfo parameterizedStartInfo = LoadParameterizedInfo();
            // A parameterized input that does not ask for a standalone full falls back to the same
            // plain start as an unparameterized run.
            if (parameterizedStartInfo.IsStandaloneFull)
            {
                StartStandaloneFull(job, parameterizedStartInfo);
            }
            else
            {
                StartNormal(job);
            }
        }

        private void StartNormal(CBackupJob job)
        {
            Log.Message("Normal mode.");
            ValidateDestination(job);
            SCylenoBackupService.Instance.Session.GetJobManagementService().StartJob(job.Id);
        }

        private void StartStandaloneFull(CBackupJob job, ParameterizedStartInfo parameterizedStartInfo)
        {
            // The decryptor is built from the input's crypt type and id and is disposed once the
            // chosen start call returns. It is created even when the current destination is kept,
            // where it goes unused.
            using (IDecryptor decryptor = Decryptors.ProvideDecryptor(parameterizedStartInfo.CryptType, parameterizedStartInfo.CryptId))
            {
                if (parameterizedStartInfo.StandaloneFull.ToDifferentTarget)
                {
                    StartStandaloneFullToDifferentDestination(job, decryptor, parameterizedStartInfo.StandaloneFull);
                }
                else
                {
                    StartStandaloneFullToCurrentDestination(job);
                }
            }
        }

        private void StartStandaloneFullToCurrentDestination(CBackupJob job)
        {
            Log.Message("Standalone full to current destination.");
            ValidateDestination(job);
            // Passing null backup parameters leaves the job's own repository as the destination;
            // only the different-target path supplies a CAdHocFullBackupParams.
            var spec = CEpBackupSpec.Create(true, null);

            SCylenoBackupService.Instance.Session.GetJobManagementService().StartJob(job.Id, spec);
        }

        private void StartStandaloneFullToDifferentDestination(CBackupJob job, IDecryptor decryptor, StandaloneFullInfo standaloneFull)
        {
            Log.Message("Standalone full to different destination.");
            CEpBackupSpec spec = PreparearaParameterizedStandaloneFullOptions(job, decryptor, standaloneFull);
            SCylenoBackupService.Instance.Session.GetJobManagementService().StartJob(job.Id, spec);
        }

        private CEpBackupSpec PreparearaParameterizedStandaloneFullOptions(CBackupJob job, IDecryptor decryptor, StandaloneFullInfo standaloneFull)
        {
            TargetInfo targetInfo = standaloneFull.DifferentTarget;
            CAdHocFullBackupParams backupParams;
            // Only Local and Share targets can receive an ad-hoc full backup here; Foreign and any
            // unknown type end in NotSupportedException before a spec is built.
            switch (targetInfo.Type)
            {
                case TargetInfoType.Local:
                    backupParams = GetLocalStandaloneFullOptions(job, (LocalTargetInfo) targetInfo);
                    break;
                case TargetInfoType.Share:
                    backupParams = GetShareStandaloneFullOptions((ShareTargetInfo) targetInfo, decryptor);
                    break;
                case TargetInfoType.Foreign:
                default:
                    throw new NotSupportedException(targetInfo.Type.ToString());
            }

            var spec = CEpBackupSpec.Create(true, backupParams);
            return spec;
        }

        private CAdHocFullBackupParams GetLocalStandaloneFullOptions(CBackupJob job, LocalTargetInfo targetInfo)
        {
            Log.Message("Preparing to backup to the local target [{0}\\{1}].", targetInfo.DriveName, targetInfo.RelativePath);

            // With no relative path, the parameters carry a null target path and no source or
            // target validation is run.
            if (targetInfo.RelativePath == null)
            {
                return new CAdHocFullBackupParams(null, CAdHocFullBackupParams.EBackupRepositoryType.FullBackupFolder);
            }

            // Validate target
            var cache = new CShadowVolumesLayoutCache();
            var validator = new JobConfigurationValidator();

            // Obtain source information
            CObjectInJob objectInJob = CEpBackupJobHelper.GetOij4Job(job.Id);
            // The source side comes from the existing job's disk filter, so the new local target
            // is validated against what that job actually backs up.
            CEpDiskFilter diskFilter = objectInJob.GetEpDiskFilter();
            EEpBackupMode backupMode = diskFilter.BackupMode;
            IItem[] includedItems, excludedItems;
            string[] includeMasks, excludeMasks;
            CEpDiskFilterHelper.ParseDiskFilter(diskFilter, cache.Get(),
                out includedItems, out excludedItems, out includeMasks, out excludeMasks);

            // Obtain target information
            string targetVolumeId = null;
            string driveName = null;
            string relativePath = string.Empty;
            // The three values enter as null, null and empty, and are filled from the target info
            // using the shared layout cache.
            targetInfo.ResolveTargetVolumeInfo(cache, ref targetVolumeId, ref driveName, ref relativePath);
            
            // Validate everything
            validator.ValidateSourceAndLocalTarget(backupMode,
                includedItems, excludedItems, includeMasks, excludeMasks,
                targetVolumeId, cache);
            
            // Generate path and start creating standalone full backup
            string targetPath = CEpRepositoryHelper.GenerateLocalTargetPath(driveName, relativePath);
            return new CAdHocFullBackupParams(targetPath, CAdHocFullBackupParams.EBackupRepositoryType.FullBackupFolder);
        }

        private CAdHocFullBackupParams GetShareStandaloneFullOptions(ShareTargetInfo targetInfo, IDecryptor decryptor)
        {
            Log.Message("Preparing to backup to the share target [{0}].", targetInfo.Path);

            var validator = new JobConfigurationValidator();

            string smbPath = null;
            CCredentials cred = null;
            targetInfo.ResolveTargetVolumeInfo(decryptor, ref smbPath, ref cred);
            // The share and its credentials are validated before anything is stored, so a rejected
            // share leaves no credential record behind.
            validator.ValidateShare(smbPath, cred);

            // Create credentials
            string description = string.Format("[TBD] Created by Configurator at {0} for Share {1}.", DateTime.Now, smbPath);
            // A stored credential record is looked up or created from the decrypted user name and
            // password, and only its Id goes into the backup parameters.
            CDbCredentials dbCred = CDbCredentials.FindOrCreate(cred.UserName, cred.GetPassword(), description, true);

            return new CAdHocFullBackupParams(smbPath, CAdHocFullBackupParams.EBackupRepositoryType.Share, dbCred.Id);
        }

        private ParameterizedStartInfo LoadParameterizedInfo()
        {
            Log.Message("Loading parameterized standalone full data...");
            try
            {
                // Reading and parsing both sit inside the try, so a missing input, bad XML or a
                // failed FromXmlData all surface as a FailedToLoadConfig error wrapping the
                // original exception.
                string xmlDataText = _executionArgs.ParameterizedInput.ReadText();
                Log.Message("Parameterized standalone full data successfully loaded.");

                var xmlData = new COutputXmlData("ParameterizedStartInfo", xmlDataText);
                return ParameterizedStartInfo.FromXmlData(xmlData);
            }
            catch (Exception ex)
            {
                throw ExecutionError.FailedToLoadConfig(ex);
            }
        }

        private void ValidateDestination(CBackupJob job)
        {
            // Local repositories skip all checks; only other repositories are subject to the
            // metered-connection rule.
            CBackupRepository repos = job.GetTargetRepository();
            if (CEpRepositoryHelper.IsLocal(repos))
            {
                // It is local, no verifications
                return;
            }

            // The start is refused only when both hold: the current connection is metered and the
            // global option forbids backup over metered connections.
            if (CWinRTProviderFactory.GetProvider().IsMeteredConnection() && SOptions.Instance.DisableBackupOverMeteredConnection)
            {
                throw ExecutionError.InvalidJobConfiguration("Backup storage device is currently reachable over metered connection only,\r" +
                                                             "\nand you have disabled backup over metered connections.\r" +
                                                             "\nProceeding with backup may incur additional charges from your internet service provider.");
            }
        }
    }
}
