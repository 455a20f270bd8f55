using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Model;
using Cyleno.Backup.Model.CFileLevelRestore;
using Cyleno.Backup.ServerStub;

namespace Cyleno.Backup.Core
{
    /// <summary>
    /// File restore services of the backup server session.
    /// </summary>
    public partial class CBackupServiceSession
    {
        /// <summary>
        /// Static, so every session shares one service instance.
        /// </summary>
        private static readonly CFileRestoreManagementService _fileRestoreService = new CFileRestoreManagementService();

        /// <summary>The account the session was opened for.</summary>
        public string Initiator { get; private set; } = Environment.UserName;

        /// <summary>Opens the session with the backup server for this account.</summary>
        public void Connect(string host, int port, string user, string domain)
        {
            Initiator = string.IsNullOrEmpty(domain) ? user : domain + "\\" + user;
            Cyleno.Backup.Common.Log.Message("Connected to backup server [{0}:{1}] as [{2}], data [{3}]", host, port, Initiator, SBackupServer.DataFile);
        }

        public IFileRestoreManagementService GetFileRestoreService() => _fileRestoreService;

        /// <summary>
        /// A new instance is made on each call; it holds no state.
        /// </summary>
        public IHierarchyManagementService GetHierarchyManagementService() => new CHierarchyManagementService();
    }

    public interface IHierarchyManagementService
    {
        IHvHierarchyManagementService GetHvHierarchyManagementService();
    }

    public interface IHvHierarchyManagementService
    {
        int GetCompatibleGenerationForOib(Guid oibId);
    }

    internal class CHierarchyManagementService : IHierarchyManagementService, IHvHierarchyManagementService
    {
        public IHvHierarchyManagementService GetHvHierarchyManagementService() => this;

        /// <summary>
        /// Always returns Gen1, whatever oib id is given.
        /// </summary>
        public int GetCompatibleGenerationForOib(Guid oibId) => (int)EHvGeneration.Gen1;
    }

    /// <summary>
    /// Reads backup objects from the backup server's database.
    /// </summary>
    public partial class SDbMethodsInterceptorThreadRouter
    {
        public static readonly SDbMethodsInterceptorThreadRouter DbMethodsInterceptorInstance = new SDbMethodsInterceptorThreadRouter();

        public COib GetOib(Guid id) => COib.Find(id);
    }

    /// <summary>
    /// A restore session of the backup server with its log.
    /// </summary>
    public class CRestoreSession
    {
        internal readonly StubSession Record;

        private CRestoreSession(StubSession record)
        {
            Record = record;
        }

        public Guid Id => Record.Id;
        public string State => Record.State;
        public string Result => Record.Result;
        /// <summary>
        /// The copy is taken under the lock on the log list, so callers iterate a snapshot, not the
        /// live list.
        /// </summary>
        public List<StubLogRecord> LogRecords { get { lock (Record.Log) return Record.Log.ToList(); } }

        /// <summary>
        /// Handlers attach to the server's session record, not to this wrapper. Remove them to
        /// release them.
        /// </summary>
        public event Action Changed
        {
            add { Record.Changed += value; }
            remove { Record.Changed -= value; }
        }

        public static CRestoreSession Get(Guid id)
        {
            var record = SBackupServer.FindSession(id);
            // Null for an unknown id. CRestoreSessionUid.None looks up Guid.Empty.
            return record == null ? null : new CRestoreSession(record);
        }

        public static CRestoreSession Get(CRestoreSessionUid uid) => Get(uid.Uid);
    }

    public interface IFlrCredentailsResolver
    {
        bool Request(ref CDbCredentials credentials, ref string errorDesc);
    }
}

namespace Cyleno.Backup.Model.CFileLevelRestore
{
    /// <summary>
    /// What the backup server needs to open a file restore session for a restore point.
    /// </summary>
    public class CData
    {
        public CData(Guid restorePointId, string reason, string initiator)
        {
            RestorePointId = restorePointId;
            Reason = reason;
            Initiator = initiator;
        }

        public Guid RestorePointId { get; }
        public string Reason { get; }
        public string Initiator { get; }
    }
}

namespace Cyleno.Backup.Interaction.Management
{
    public interface IFileRestoreManagementService
    {
        CRestoreSessionUid CreateRestoreSession(CData spec, string reason, bool keepLease, out CLeaseUid leaseUid);
    }

    internal class CFileRestoreManagementService : IFileRestoreManagementService
    {
        public CRestoreSessionUid CreateRestoreSession(CData spec, string reason, bool keepLease, out CLeaseUid leaseUid)
        {
            // The lease is Guid.Empty unless keepLease is set; otherwise a fresh Guid is made on
            // every call.
            leaseUid = new CLeaseUid { Uid = keepLease ? Guid.NewGuid() : Guid.Empty };
            // The reason argument, not spec.Reason, goes to the server; the initiator comes from
            // spec.
            return CRestoreSessionUid.Make(SBackupServer.CreateSession(spec.RestorePointId, reason, spec.Initiator).Id);
        }
    }
}
