// Stand-in for the backup server (its database of backups, VMs, restore points, hosts, pools and
// networks, its restore sessions and the helper appliance that mounts a restore point). It reads
// one XML data file: the path in the environment variable CYLENO_BACKUP_SERVER_DATA, else
// BackupServer.xml beside this assembly. A restore point "mounts" by exposing the folder its
// Folder attribute names; its guest OS takes only the account its GuestUser and GuestPassword
// attributes name; restore to original copies files into the VM's OriginalFolder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Cyleno.Backup.ServerStub
{
    public class StubHost
    {
        public Guid Id; public string Name; public string Type; public string Reference;
        public List<string[]> ResourcePools = new List<string[]>(); // name, reference
        public List<string> Networks = new List<string>();
    }

    public class StubPoint
    {
        public Guid Id; public DateTime CreationTime; public string Folder; public bool IsSanSnapshot;
        public bool NeedsCredentials; public string GuestUser; public string GuestPassword; public StubVm Vm;
    }

    public class StubVm
    {
        public Guid Id; public string Name; public string OriginalFolder; public StubBackup Backup;
        public List<StubPoint> Points = new List<StubPoint>();
    }

    public class StubBackup
    {
        public Guid Id; public string Name; public string Platform; public string JobType; public bool IsSan;
        public List<StubVm> Vms = new List<StubVm>();
    }

    public class StubLogRecord
    {
        public DateTime Time; public string Status; public string Title;
    }

    public class StubSession
    {
        public Guid Id; public StubPoint Point; public string Reason; public string Initiator;
        public string State = "Working"; public string Result = "None";
        public List<StubLogRecord> Log = new List<StubLogRecord>();
        public event Action Changed;

        public void AddLog(string status, string title)
        {
            lock (Log)
                Log.Add(new StubLogRecord { Time = DateTime.Now, Status = status, Title = title });
            Changed?.Invoke();
        }

        public void Stop(bool failed)
        {
            State = "Stopped";
            Result = failed ? "Failed" : "Success";
            AddLog(failed ? "Failed" : "Success", failed ? "Restore failed" : "Restore completed");
        }
    }

    public static class SBackupServer
    {
        private static readonly object _lock = new object();
        private static string _path;
        private static List<StubBackup> _backups;
        private static List<StubHost> _hosts;
        private static Guid _applianceHostId;
        private static readonly List<StubSession> _sessions = new List<StubSession>();

        public static string DataFile
        {
            get
            {
                return _path ?? Environment.GetEnvironmentVariable("CYLENO_BACKUP_SERVER_DATA")
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackupServer.xml");
            }
        }

        /// <summary>Loads (or reloads) the data file; null takes the default path.</summary>
        public static void Load(string path)
        {
            lock (_lock)
            {
                _path = path;
                var file = Path.GetFullPath(DataFile);
                var dir = Path.GetDirectoryName(file);
                var root = XDocument.Load(file).Root;
                _hosts = root.Elements("Host").Select(h => new StubHost
                {
                    Id = (Guid)h.Attribute("Id"), Name = (string)h.Attribute("Name"),
                    Type = (string)h.Attribute("Type"), Reference = (string)h.Attribute("Reference"),
                    ResourcePools = h.Elements("ResourcePool").Select(p => new[] { (string)p.Attribute("Name"), (string)p.Attribute("Reference") }).ToList(),
                    Networks = h.Elements("Network").Select(n => (string)n.Attribute("Name")).ToList()
                }).ToList();
                _applianceHostId = (Guid?)root.Element("Appliance")?.Attribute("HostId") ?? Guid.Empty;
                _backups = new List<StubBackup>();
                foreach (var b in root.Elements("Backup"))
                {
                    var backup = new StubBackup
                    {
                        Id = (Guid)b.Attribute("Id"), Name = (string)b.Attribute("Name"), Platform = (string)b.Attribute("Platform"),
                        JobType = (string)b.Attribute("JobType") ?? "Backup", IsSan = (bool?)b.Attribute("IsSan") ?? false
                    };
                    foreach (var v in b.Elements("Vm"))
                    {
                        var vm = new StubVm
                        {
                            Id = (Guid)v.Attribute("Id"), Name = (string)v.Attribute("Name"), Backup = backup,
                            OriginalFolder = Path.Combine(dir, (string)v.Attribute("OriginalFolder"))
                        };
                        vm.Points = v.Elements("Point").Select(p => new StubPoint
                        {
                            Id = (Guid)p.Attribute("Id"), CreationTime = (DateTime)p.Attribute("CreationTime"),
                            Folder = Path.Combine(dir, (string)p.Attribute("Folder")), IsSanSnapshot = (bool?)p.Attribute("SanSnapshot") ?? false,
                            NeedsCredentials = (bool?)p.Attribute("NeedsCredentials") ?? false, Vm = vm,
                            GuestUser = (string)p.Attribute("GuestUser"), GuestPassword = (string)p.Attribute("GuestPassword")
                        }).OrderBy(p => p.CreationTime).ToList();
                        backup.Vms.Add(vm);
                    }
                    _backups.Add(backup);
                }
            }
        }

        private static void EnsureLoaded()
        {
            if (_backups == null)
                Load(_path);
        }

        public static List<StubBackup> Backups { get { EnsureLoaded(); return _backups; } }

        public static List<StubHost> Hosts { get { EnsureLoaded(); return _hosts; } }

        public static StubHost ApplianceHost { get { return Hosts.FirstOrDefault(h => h.Id == _applianceHostId); } }

        public static StubPoint FindPoint(Guid id)
        {
            return Backups.SelectMany(b => b.Vms).SelectMany(v => v.Points).FirstOrDefault(p => p.Id == id);
        }

        public static StubSession FindSession(Guid id)
        {
            lock (_sessions)
                return _sessions.FirstOrDefault(s => s.Id == id);
        }

        public static StubSession CreateSession(Guid pointId, string reason, string initiator)
        {
            var point = FindPoint(pointId) ?? throw new InvalidOperationException("Restore point " + pointId + " was not found.");
            var session = new StubSession { Id = Guid.NewGuid(), Point = point, Reason = reason, Initiator = initiator };
            lock (_sessions)
                _sessions.Add(session);
            session.AddLog("Success", "Restore session created for " + point.Vm.Name + " by " + initiator);
            return session;
        }

        /// <summary>Starts the helper appliance and mounts the point: returns the folder it exposes.</summary>
        public static string Mount(StubSession session)
        {
            session.AddLog("InProgress", "Starting helper appliance");
            if (!Directory.Exists(session.Point.Folder))
            {
                session.AddLog("Failed", "Restore point content was not found: " + session.Point.Folder);
                throw new DirectoryNotFoundException("Failed to mount restore point: folder " + session.Point.Folder + " does not exist.");
            }
            session.AddLog("Success", "Restore point mounted");
            return session.Point.Folder;
        }

        /// <summary>Logs on to the guest OS of the mounted point: true for the account its data names.</summary>
        public static bool LogonGuest(StubSession session, string user, string password)
        {
            return user == session.Point.GuestUser && password == session.Point.GuestPassword;
        }

        /// <summary>Copies a file or folder of the mounted point back to the VM's original folder.</summary>
        public static string RestoreToOriginal(StubSession session, string relativePath)
        {
            var source = Path.Combine(session.Point.Folder, relativePath);
            var target = Path.Combine(session.Point.Vm.OriginalFolder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (Directory.Exists(source))
            {
                foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                {
                    var to = Path.Combine(target, file.Substring(source.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(to));
                    File.Copy(file, to, true);
                }
            }
            else
                File.Copy(source, target, true);
            session.AddLog("Success", "Restored " + relativePath + " to " + target);
            return target;
        }
    }
}
