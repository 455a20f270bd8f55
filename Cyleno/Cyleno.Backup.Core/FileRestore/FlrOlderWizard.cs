using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Backup.ServerStub;

// What the older file restore wizard of 025 (FileRestoreWizard, CBrowseBackups,
// CBrowseRestorePoints) reads from the model and the backup server.
namespace Cyleno.Backup.Model
{
    public class COibInfo
    {
        public enum EType
        {
            EViOib,
            EHvOib
        }
    }

    public partial class COib
    {
        public COibInfo.EType Type => Point.Vm.Backup.Platform == EPlatform.EHyperV.ToString() ? COibInfo.EType.EHvOib : COibInfo.EType.EViOib;

        /// <summary>A point whose content the backup server can't find is corrupted.</summary>
        public bool IsCorrupted => !System.IO.Directory.Exists(Point.Folder);

        public Guid ObjectId => Point.Vm.Id;
    }

    public partial class CObjectOibs : IObject
    {
        public IObject Obj => this;

        /// <summary>A VM failed over to its replica can't be restored from.</summary>
        public bool IsFailoved() => false;

        public COib[] GetSortedOibs() => Oibs.OrderByDescending(o => o.CreationTime).ToArray();

        /// <summary>The host the VM runs on: the first inventory host of the backup's platform.</summary>
        public IObject Host => CDBHost.GetAll().FirstOrDefault(h => h.IsEsxOrEsxi() == (Backup.BackupPlatform != EPlatform.EHyperV));
    }

    public partial class CDBHost : IObject
    {
    }

    public partial class CBackup
    {
        public CDbBackupJobInfo Info => new CDbBackupJobInfo { Id = Id, Name = Name, JobType = JobType };

        public CDbBackupJobInfo.ETargetType JobTargetType => StubRecord.IsSan ? CDbBackupJobInfo.ETargetType.EHpSanBackup : CDbBackupJobInfo.ETargetType.EJobTarget;

        /// <summary>Backups of VMs (replicas when isReplica) the backup server offers for Linux file restore.</summary>
        public static CBackup[] GetBaskups4LinFlr(bool isReplica) => isReplica ? new CBackup[0] : GetServerBackups().ToArray();
    }

    public partial class CDbBackupJobInfo
    {
        public enum ETargetType
        {
            EJobTarget,
            EHpSanBackup
        }
    }
}

namespace Cyleno.Backup.Core
{
    /// <summary>Hyper-V VM generation (the older wizard's designer names the long forms).</summary>
    public enum EHvGeneration
    {
        Gen1 = 1,
        Generation1 = Gen1,
        Gen2 = 2,
        Generation2 = Gen2
    }

    public interface IObject
    {
        string Name { get; }
    }

    public partial class SDbMethodsInterceptorThreadRouter
    {
        /// <summary>The backed-up VM with this id, or null.</summary>
        public CObjectOibs FindObject(Guid id)
        {
            var vm = SBackupServer.Backups.SelectMany(b => b.Vms).FirstOrDefault(v => v.Id == id);
            return vm == null ? null : new CObjectOibs(vm);
        }
    }

    /// <summary>Checks the user's rights on the backup server; the stand-in's user holds them all.</summary>
    public static class CAccessChecker
    {
        public static void Init(CRemoteAclPermissions permissions)
        {
        }
    }

    public class CRemoteAclPermissions
    {
        public static readonly CRemoteAclPermissions Instance = new CRemoteAclPermissions();
    }

    public static class CRestoreWizardController
    {
        /// <summary>A Hyper-V restore point mounts only on a Hyper-V host.</summary>
        public static bool CheckHostCompatibilityVmVmfs(CHost host, COib oib, CHierarchyCache cache)
        {
            return oib.Type != COibInfo.EType.EHvOib || !host.Info.IsEsxOrEsxi();
        }
    }

    public class COibViewModelIrRestore
    {
        public COibViewModelIrRestore(COib oib)
        {
            Oib = oib;
        }

        public COib Oib { get; }
    }

    public static class CCommonRestoreSourceValidator
    {
        public static bool ValidateSource(COibViewModelIrRestore source, out string error)
        {
            error = source.Oib.IsCorrupted ? "The restore point is corrupted: its content was not found." : null;
            return error == null;
        }
    }

    public static class CRestoreCredentialsHelper
    {
        /// <summary>The point's storage needs no share credentials here: the id stays as it is.</summary>
        public static bool OibPathCredentialsValidateWithRequest(COib oib, ref Guid credsId)
        {
            return oib.GetStorage() != null;
        }
    }
}
