/*
 * Immutable holder for the parsed startup settings of the file restore tool. Most values are
 * stored in read-only fields when it is built and then only read back through properties.
 * ObjectOibs and Oib look up their objects again on every access rather than caching them. LogArgs
 * writes the session and connection settings to the log.
 */
using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.FileRestore
{
    public class CStartupParams
    {
        private readonly Guid _backupId;
        private readonly Guid _oibId;
        private readonly Guid _hierarchyObjId;
        /// <summary>
        /// The constructor always assigns this field, so its initializer has no lasting effect.
        /// </summary>
        private readonly Guid _credentialsId = Guid.Empty;
        private readonly bool _isFreeContext;
        private readonly CRestoreSession _restoreSession;
        private readonly bool _isReplica;
        private readonly EPlatformFlags _platformFlags;
        private readonly string _username;
        private readonly string _domainName;
        private readonly string _backupserver;
        private readonly int _backupServerPort;
        private readonly int _colorTheme;

        public CRestoreSessionUid RestoreSessionUid { get; private set; }
        public bool IsHpSan { get; private set; }
        public Guid CloudSvcProviderId { get; private set; }

        public CStartupParams(CRestoreSession restoreSession, Guid backupId, Guid oibId, Guid hierarchyObjId,
            Guid credId, Guid cloudSvcProviderId, bool isFree, CRestoreSessionUid restoreSessionUid, string username,
            string domainName, string backupserver, int backupServerPort, bool isHpSan = false,
            bool isReplica = false, EPlatformFlags platformFlags = EPlatformFlags.Linux | EPlatformFlags.x86 | EPlatformFlags.x64, int colorTheme = 0 )
        {
            _backupId = backupId;
            _oibId = oibId;
            _hierarchyObjId = hierarchyObjId;
            _credentialsId = credId;
            _isFreeContext = isFree;
            _restoreSession = restoreSession;
            _isReplica = isReplica;
            _platformFlags = platformFlags;

            IsHpSan = isHpSan;
            CloudSvcProviderId = cloudSvcProviderId;
            RestoreSessionUid = restoreSessionUid;

            _username = username;
            _domainName = domainName;
            _backupserver = backupserver;
            _backupServerPort = backupServerPort;
            _colorTheme = colorTheme;
        }

        // Common
        public bool IsFreeContext { get { return _isFreeContext; } }
        public EPlatformFlags Platform { get { return _platformFlags; } }

        public Guid CredentialsId { get { return _credentialsId; } }
        public Guid BackupId { get { return _backupId; } }
        public Guid HierarchyObjId { get { return _hierarchyObjId; } }
        public Guid OibId { get { return _oibId; } }

        /// <summary>
        /// True only when a restore session object was supplied; a session id alone is not enough.
        /// </summary>
        public bool InExistingSession { get { return _restoreSession != null; } }
        public CRestoreSession RestoreSession { get { return _restoreSession; } }
        public bool IsReplica { get { return _isReplica; } }
        public int ColorTheme { get { return _colorTheme; } }
        /// <summary>
        /// Returns null when no backup id was given; otherwise a new lookup runs on every read,
        /// keyed by backup, hierarchy object and cloud provider ids, so callers should keep the
        /// result instead of reading it repeatedly.
        /// </summary>
        public CObjectOibs ObjectOibs { get { return _backupId == Guid.Empty ? null : CObjectOibs.Get(_backupId, _hierarchyObjId, CloudSvcProviderId); } }
        /// <summary>
        /// Returns null for an empty OIB id; otherwise fetches the OIB through the thread-routed
        /// database interceptor on every read.
        /// </summary>
        public COib Oib { get { return _oibId == Guid.Empty ? null : SDbMethodsInterceptorThreadRouter.DbMethodsInterceptorInstance.GetOib(_oibId); } }
        public string BackupServer { get { return _backupserver; } }
        public int BackupServerPort { get { return _backupServerPort; } }
        public string UserName { get { return _username; } }
        public string DomainName { get { return _domainName; } }
        public void LogArgs()
        {
            Log.Message("Startup Arguments:");
            if (_restoreSession != null)
                Log.Message("    Restore session [{0}]", _restoreSession.Id);

            Log.Message("   IsReplica: [{0}]", IsReplica);
            Log.Message("   IsHpSAN: [{0}]", IsHpSan);
            Log.Message("   CloudSvcProviderId: [{0}]", CloudSvcProviderId);

            Log.Message("Connection string:");
            Log.Message("   BackupServer: [{0}]", _backupserver);
            Log.Message("   BackupServerPort: [{0}]", _backupServerPort);
            Log.Message("   User: [{0}\\{1}]", _domainName, _username);
        }
    }
}
