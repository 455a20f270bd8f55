using System;
using System.Collections.Generic;
using System.Linq;
using Cyleno.Backup.ServerStub;

namespace Cyleno.Backup.Model
{
    /// <summary>
    /// Platform of a backup. The short names are the same values as the E-names.
    /// </summary>
    public enum EPlatform
    {
        /// <summary>
        /// A switch cannot list both an alias and its E-name, because they are the same value (for
        /// example, Vmware and EVmware are both 0).
        /// </summary>
        EVmware = 0,
        Vmware = EVmware,
        EHyperV = 1,
        MicrosoftHyperV = EHyperV,
        EPhysical = 2,
        ECloud = 3,
        NutanixAhv = 4
    }

    /// <summary>
    /// Each flag is its own bit so flags can be combined; EListPlatforms is 1 | 2 | 4 = 7.
    /// </summary>
    [Flags]
    public enum EPlatformFlags
    {
        EVmware = 1,
        EHyperVEx = 2,
        EPhysical = 4,
        EVmReplica = 8,
        Linux = 16,
        x86 = 32,
        x64 = 64,
        EListPlatforms = EVmware | EHyperVEx | EPhysical
    }

    public struct CRestoreSessionUid
    {
        /// <summary>
        /// This is the default struct, with Uid = Guid.Empty, so it compares equal to
        /// Make(Guid.Empty).
        /// </summary>
        public static readonly CRestoreSessionUid None = new CRestoreSessionUid();

        public Guid Uid { get; private set; }

        public static CRestoreSessionUid Make(Guid uid)
        {
            return new CRestoreSessionUid { Uid = uid };
        }

        /// <summary>
        /// Equality and hashing use only Uid, so two values made from the same Guid are
        /// interchangeable as keys.
        /// </summary>
        public static bool operator ==(CRestoreSessionUid a, CRestoreSessionUid b) => a.Uid == b.Uid;
        public static bool operator !=(CRestoreSessionUid a, CRestoreSessionUid b) => a.Uid != b.Uid;
        public override bool Equals(object obj) => obj is CRestoreSessionUid other && other.Uid == Uid;
        public override int GetHashCode() => Uid.GetHashCode();
        public override string ToString() => Uid.ToString();
    }

    public struct CLeaseUid
    {
        public Guid Uid { get; set; }
    }

    /// <summary>
    /// A restore point (object in backup) of one VM.
    /// </summary>
    public partial class COib
    {
        internal readonly StubPoint Point;

        internal COib(StubPoint point)
        {
            Point = point;
        }

        public Guid Id => Point.Id;
        /// <summary>
        /// The storage is keyed by the point's own id, which is what CStorage.Find looks up.
        /// </summary>
        public Guid StorageId => Point.Id;
        public string VmName => Point.Vm.Name;
        public string DisplayName => Point.Vm.Name;
        public DateTime CreationTime => Point.CreationTime;

        public bool IsSanSnapshot() => Point.IsSanSnapshot;

        /// <summary>
        /// "g" is the current culture's short date plus short time, so the text differs between
        /// machines.
        /// </summary>
        public string FormatCreationTime() => CreationTime.ToString("g");

        public CStorage GetStorage() => CStorage.Find(StorageId);

        internal static COib Find(Guid id)
        {
            // Returns null when the server has no point with this id.
            var point = SBackupServer.FindPoint(id);
            return point == null ? null : new COib(point);
        }
    }

    /// <summary>
    /// One backed-up object (VM) of a backup with its restore points, oldest first.
    /// </summary>
    public partial class CObjectOibs
    {
        internal readonly StubVm Vm;

        internal CObjectOibs(StubVm vm)
        {
            Vm = vm;
            Backup = new CBackup(vm.Backup);
        }

        public CBackup Backup { get; }
        public Guid Id => Vm.Id;
        public string Name => Vm.Name;
        /// <summary>
        /// Each call builds new wrappers, in the order of Vm.Points.
        /// </summary>
        public List<COib> Oibs => Vm.Points.Select(p => new COib(p)).ToList();
        /// <summary>
        /// Null when the VM has no points; otherwise this is the last point, the newest one.
        /// </summary>
        public COib LastOib => Vm.Points.Count == 0 ? null : new COib(Vm.Points.Last());

        /// <summary>The VM of the backup; throws when the backup has no such VM.</summary>
        public static CObjectOibs Get(Guid backupId, Guid hierarchyObjId, Guid cloudSvcProviderId)
        {
            // Takes the first VM with this id across all backups that carry backupId.
            var vm = SBackupServer.Backups.Where(b => b.Id == backupId).SelectMany(b => b.Vms).FirstOrDefault(v => v.Id == hierarchyObjId);
            if (vm == null)
                throw new InvalidOperationException($"Backup [{backupId}] has no object [{hierarchyObjId}].");
            return new CObjectOibs(vm);
        }

        public static List<CObjectOibs> GetByBackup(CBackup backup)
        {
            return backup.StubRecord.Vms.Select(v => new CObjectOibs(v)).ToList();
        }
    }

    /// <summary>
    /// Where a restore point's data lies.
    /// </summary>
    public class CStorage
    {
        public static CStorage Find(Guid id)
        {
            // Null for an unknown point id; the instance carries no data of its own.
            return SBackupServer.FindPoint(id) == null ? null : new CStorage();
        }
    }

    /// <summary>
    /// A host of the backup server's inventory.
    /// </summary>
    [Serializable]
    public partial class CDBHost
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Reference { get; set; }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so "esxi" does not match.
        /// </summary>
        public bool IsEsxOrEsxi() => Type == "ESX" || Type == "ESXi";

        public override string ToString() => Name;

        public static CDBHost Get(Guid id)
        {
            var host = SBackupServer.Hosts.FirstOrDefault(h => h.Id == id);
            // This is a copy of the server's host record; changing it does not change the server's
            // record.
            return host == null ? null : new CDBHost { Id = host.Id, Name = host.Name, Type = host.Type, Reference = host.Reference };
        }

        /// <summary>
        /// Each host is looked up again by id, so hosts sharing an id all get the first match's
        /// data.
        /// </summary>
        public static List<CDBHost> GetAll() => SBackupServer.Hosts.Select(h => Get(h.Id)).ToList();
    }
}
