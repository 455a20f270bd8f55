// TEMPORARY (flr): members cfgjob's Model files will hold; removed when they land.
using System;
using Cyleno.Backup.ServerStub;

namespace Cyleno.Backup.Model
{
    public partial class CBackup
    {
        public Guid Id => StubRecord.Id;
        public string Name => StubRecord.Name;
        public EDbJobType JobType => (EDbJobType)Enum.Parse(typeof(EDbJobType), StubRecord.JobType);
    }

    public enum EDbJobType
    {
        Backup,
        CloudBackup,
        EHpSanBackupSync
    }

    public partial class CDbBackupJobInfo
    {
        [Flags]
        public enum ETargetTypeFlags
        {
            EJobTarget = 1,
            EBackupSyncTarget = 2,
            ECloudTarget = 4,
            EReplicaTarget = 8,
            EBackupRepoTarget = 16,
            EEndPointTarget = 32
        }
    }

    public partial class CDbCredentials
    {
        public CDbCredentials(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}

namespace Cyleno.Backup.Core
{
    public partial class SCylenoBackupService
    {
        public static readonly SCylenoBackupService Instance = new SCylenoBackupService();
        public CBackupServiceSession Session { get; } = new CBackupServiceSession();
    }

    public partial class CBackupServiceSession
    {
    }
}
