/*
 * Parses and runs a query for the backup job's session records. Parse reads a selector from the
 * command line, and for the Usn and CreationTime selectors it also reads an input source.
 * GetJobSessions later uses the stored selector to choose how sessions are fetched from the
 * database manager. Null entries are dropped from every result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.Core;
using Cyleno.Backup.DBManager;
using Cyleno.Backup.Model;

namespace Cyleno.EndPoint.Configurator
{
    internal sealed class GetSessionsInfoExecutionArgs : ExecutionArgs
    {
        readonly GetSessionsInfoSelector _selector;
        readonly ExecutionInput _inputArg;

        #region Creators

        private GetSessionsInfoExecutionArgs(GetSessionsInfoSelector selector, ExecutionInput inputArg)
            : base(ExecutionMode.GetSessionsInfo)
        {
            _selector = selector;
            _inputArg = inputArg;
        }

        /// <summary>
        /// Only Usn and CreationTime consume a further input argument. Last and Existing leave
        /// _inputArg null, and GetJobSessions never reads it for them.
        /// </summary>
        public static GetSessionsInfoExecutionArgs Parse(ExecutionCommandLine commandLine)
        {
            GetSessionsInfoSelector selector = commandLine.GetNextEnum<GetSessionsInfoSelector>(ExecutionError.InvalidExecutionParam);

            ExecutionInput inputArg = null;
            switch (selector)
            {
                case GetSessionsInfoSelector.Last:
                case GetSessionsInfoSelector.Existing:
                    break;

                case GetSessionsInfoSelector.Usn:
                case GetSessionsInfoSelector.CreationTime:
                    inputArg = ExecutionInput.Parse(commandLine);
                    break;

                default:
                    throw new NotImplementedException(selector.ToString());
            }

            return new GetSessionsInfoExecutionArgs(selector, inputArg);
        }
        #endregion

        public CBackupJob GetJob()
        {
            return JobFactory.GetBackupJob();
        }

        /// <summary>
        /// This is an iterator, so the job lookup, the input read and the database query run only
        /// when the caller enumerates the result. The points argument is used only by the Existing
        /// selector.
        /// </summary>
        public IEnumerable<CBackupSessionInfo> GetJobSessions(CPoint[] points)
        {
            CBackupJob backupJob = JobFactory.GetBackupJob();

            switch (_selector)
            {
                case GetSessionsInfoSelector.Last:
                    // Yields at most one session, or nothing when the job has no last session.
                    var lastSession = backupJob.FindLastSession();
                    if(lastSession != null)
                        yield return lastSession.Info;

                    break;

                case GetSessionsInfoSelector.Usn:
                    long jobUsn = _inputArg.ReadInt64();

                    foreach (CBackupSessionInfo session in CDBManager.Instance.BackupJobsSessions.GetSessionsForJobByUsn(backupJob.Id, jobUsn).Where(js => js != null))
                        yield return session;

                    break;

                case GetSessionsInfoSelector.CreationTime:
                    DateTime creationTime = _inputArg.ReadDateTime();

                    // Converts each session time to UTC before comparing it with the parsed
                    // creation time, and keeps sessions at or after that time.
                    foreach (CBackupSessionInfo session in CDBManager.Instance.BackupJobsSessions.GetSessionsForJob(backupJob.Id)
                        .Where(js => js != null && js.CreationTime.ToUniversalTime() >= creationTime))
                        yield return session;

                    break;

                case GetSessionsInfoSelector.Existing:
                    if(points == null)
                        break;

                    // If points is empty, the minimum stays at DateTime.MaxValue and no real
                    // session passes the filter below.
                    DateTime minCreationTime = DateTime.MaxValue;
                    foreach (CPoint point in points)
                    {
                        if (minCreationTime > point.CreationTime)
                            minCreationTime = point.CreationTime;
                    }

                    // Keeps sessions from the earliest point onward, plus those less than 30
                    // minutes before it. For example, with the earliest point at 10:00, a session
                    // at 9:40 is kept but one at 9:20 is not.
                    foreach (CBackupSessionInfo session in CDBManager.Instance.BackupJobsSessions.GetSessionsForJob(backupJob.Id)
                        .Where(js => js != null && (js.CreationTime >= minCreationTime || Math.Abs((js.CreationTime - minCreationTime).TotalMinutes) < 30)))
                        yield return session;

                    break;
            }
        }

        /// <summary>
        /// Values start at 1, so a parsed 0 matches no member and makes Parse throw
        /// NotImplementedException.
        /// </summary>
        enum GetSessionsInfoSelector
        {
            Last = 1,
            Usn,
            CreationTime,
            Existing,
        }
    }
}
