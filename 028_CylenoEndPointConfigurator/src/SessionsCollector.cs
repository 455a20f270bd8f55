/*
 * Builds a SessionsInfo XML element for the job that the arguments name and adds it to the run's
 * output. It first records the next scheduled run, blanked when scheduled backups are disabled or
 * the daily schedule is off. It then lists the restore points of the job's most recent backup in
 * its target repository. Finally it appends one element for each session returned for those
 * points. Cancellation is polled before starting and around each session.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Annotations;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Endpoint.Tray.Core;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class SessionsCollector : IPerformer
    {
        private readonly LogScope Log = LogScope.TypePrefix<SessionsCollector>();

        [NotNull]
        private readonly ExecutionManager _executionManager;

        [NotNull]
        private readonly GetSessionsInfoExecutionArgs _executionArgs;

        public SessionsCollector([NotNull] ExecutionManager executionManager)
        {
            Log.Message("Initialization.");
            _executionManager = executionManager.CheckArgumentNullException("executionManager");

            _executionArgs = (GetSessionsInfoExecutionArgs) _executionManager.Parameters;
        }

        public void Perform()
        {
            Log.Message("Performing...");
            _executionManager.CheckStopHandle();

            var xmlData = new CInputXmlData("SessionsInfo");
            var job = _executionArgs.GetJob();
            // Unlike ConfigurationRestorer, this block has no try/catch around it, so a service or
            // option failure aborts the whole collection.
            using (var servicesController = new EndpointServicesController())
            {
                int i = 0;
                // Up to 15 two-second sleeps, about 30 seconds, before VerifyService is called
                // regardless of the result.
                while (!servicesController.CheckService() && (i++ < 15))
                {
                    Thread.Sleep(2000);
                    Log.Message("Waiting for services...");
                }
                servicesController.VerifyService();

                var optionsManager = new EndpointOptionsService(servicesController, _executionManager.UserName);
                optionsManager.LoadOptions();

                if (optionsManager.DisableScheduledBackupsOption || !job.ScheduleOptions.OptionsDaily.Enabled)
                {
                    job.ScheduleOptions.NextRun = string.Empty;
                }
            }
            xmlData.SetString("NextRunStr", job.ScheduleOptions.NextRun);

            DateTime nextRunDateTime;
            // An empty NextRun fails to parse, so in that case only NextRunStr is written.
            if (DateTime.TryParse(job.ScheduleOptions.NextRun, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out nextRunDateTime))
            {
                xmlData.SetString("NextRun", nextRunDateTime.ToUniversalTime().ToString("O"));
            }

            CPoint[] points = null;
            var targetRepository = job.GetTargetRepository();
            using (var accessor = CRepositoryAccessorFactory.Create(targetRepository))
            {
                // OrderBy followed by LastOrDefault picks the backup with the latest CreationTime
                // among those of this job in this repository, or null when there is none.
                CBackup lastBackup = accessor.DbMethods.GetAllBackups().OrderBy(b => b.CreationTime).LastOrDefault(b => (b.JobId == job.Id) && (b.RepositoryId == targetRepository.Id));
                if (lastBackup != null)
                {
                    // All points are kept for GetJobSessions, while only the ids of points that
                    // pass HasUncorrutpedOibs go into the Points element.
                    points = lastBackup.GetPoints().ToArray();

                    var pointsData = new CInputXmlData("Points");
                    pointsData.SetStrings("Point", points.Where(p => p.HasUncorrutpedOibs()).Select(p => p.Id.ToString()).ToArray());
                    xmlData.InjectChild(pointsData);
                }
            }

            // points is still null here when no matching backup exists.
            var sessions = _executionArgs.GetJobSessions(points);
            foreach (CBackupSessionInfo sessionInfo in sessions)
            {
                _executionManager.CheckStopHandle();

                var sessionData = JobSessionsWmiImitator.Collect(sessionInfo);
                // When Collect returns null, the percentage and task data are skipped, but the
                // null is still passed to InjectChild.
                if (sessionData != null)
                {
                    sessionData.SetInt32("PercentCompleted",
                                         sessionInfo.CompletionPercentage);

                    _executionManager.CheckStopHandle();

                    TaskSessionsWmiImitator.Collect(sessionData, sessionInfo);
                }
                xmlData.InjectChild(sessionData);
            }
            _executionManager.OutputData.InjectChild(xmlData);
        }
    }
}
