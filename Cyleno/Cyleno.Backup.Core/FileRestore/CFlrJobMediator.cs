using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core.Restore;
using Cyleno.Backup.EsxManager;
using Cyleno.Backup.Model;
using Cyleno.Backup.ServerStub;

namespace Cyleno.Backup.EsxManager
{
    public enum FileSystemType
    {
        File,
        Folder
    }

    /// <summary>An entry of the mounted guest file system.</summary>
    public class ESXFileSystemInfo
    {
        public string Name { get; set; }
        /// <summary>Path relative to the mount root.</summary>
        public string Path { get; set; }
        public FileSystemType Type { get; set; }
        public long Size { get; set; }
        public DateTime Modified { get; set; }
    }
}

namespace Cyleno.Backup.Core.Restore
{
    /// <summary>Lists the guest file system the helper appliance has mounted.</summary>
    public class CFlrFileCommander
    {
        private readonly string _root;

        public CFlrFileCommander(string root)
        {
            _root = root;
        }

        public List<ESXFileSystemInfo> GetContent(string relativePath)
        {
            var dir = new DirectoryInfo(Path.Combine(_root, relativePath ?? string.Empty));
            return dir.GetFileSystemInfos().Select(i => new ESXFileSystemInfo
            {
                Name = i.Name,
                Path = Path.Combine(relativePath ?? string.Empty, i.Name),
                Type = i is DirectoryInfo ? FileSystemType.Folder : FileSystemType.File,
                Size = i is FileInfo f ? f.Length : 0,
                Modified = i.LastWriteTime
            }).ToList();
        }
    }
}

namespace Cyleno.Backup.Core.Restore.Linux
{
    public class CFlrProgressEventArgs : EventArgs
    {
        public CFlrProgressEventArgs(string message)
        {
            Message = message;
        }
        public string Message { get; }
    }

    public class CFlrCompletedEventArgs : EventArgs
    {
        public Exception Error { get; private set; }

        public static CFlrCompletedEventArgs Create4Success() => new CFlrCompletedEventArgs();

        public static CFlrCompletedEventArgs Create4Error(Exception ex) => new CFlrCompletedEventArgs { Error = ex };
    }

    public class FlrSessionEventArgs : EventArgs
    {
        public FlrSessionEventArgs(Guid sessionId)
        {
            SessionId = sessionId;
        }
        public Guid SessionId { get; }
    }

    public class CFLRReadyEventArgs : EventArgs
    {
        public CFlrFileCommander FileCommander { get; set; }
        public string TmpFLRHost { get; set; }
        public string Mapping { get; set; }
        public List<ESXFileSystemInfo> Content { get; set; }
        public CRestoreSessionUid RestoreSessionUid { get; set; }
        /// <summary>Restores the given entries (paths relative to the mount) to the VM's original location.</summary>
        public Action<IEnumerable<string>> RestoreToOriginalHandler { get; set; }
        /// <summary>Tells the appliance the user is still working, so it isn't stopped.</summary>
        public Action UpdateActivityAction { get; set; }
    }

    /// <summary>
    /// Joins the UI side of a guest file restore with the worker that runs it. The UI enables
    /// init and waits until the worker reports the mount ready (or fails); the worker waits for
    /// that enable, reports progress and readiness, then waits until the UI enables finish; the UI
    /// then waits for the worker to stop and takes its error, if any.
    /// </summary>
    public class CFlrJobMediator : IDisposable
    {
        public delegate void FlrProgressHandler(CFlrProgressEventArgs eventArgs);
        public delegate void FlrInitDoneHandler(CFLRReadyEventArgs eventArgs);
        public delegate void FlrCompletedHandler(CFlrCompletedEventArgs eventArgs);

        public event FlrProgressHandler FlrProgressEvent;
        public event FlrInitDoneHandler FlrInitDoneEvent;
        public event FlrCompletedHandler FlrCompletedEvent;
        public event EventHandler<FlrSessionEventArgs> FlrSessionCreated;

        private readonly ManualResetEvent _initEnabled = new ManualResetEvent(false);
        private readonly ManualResetEvent _initDoneOrCompleted = new ManualResetEvent(false);
        private readonly ManualResetEvent _finishEnabled = new ManualResetEvent(false);
        private readonly ManualResetEvent _stopped = new ManualResetEvent(false);
        private CFlrCompletedEventArgs _completed;
        private readonly object _sync = new object();
        private bool _disposed;

        private CFlrJobMediator(CLinuxFlrSpec spec, IFlrCredentailsResolver credsResolver)
        {
            FlrSpec = spec;
            CredsResolver = credsResolver;
        }

        public static CFlrJobMediator CreateWithCredsResolver(CLinuxFlrSpec spec, IFlrCredentailsResolver credsResolver)
        {
            return new CFlrJobMediator(spec, credsResolver);
        }

        public CLinuxFlrSpec FlrSpec { get; }
        public IFlrCredentailsResolver CredsResolver { get; }
        public CFLRReadyEventArgs FLRReadyEventArgs { get; private set; }

        /// <summary>True once the mount is ready or the worker has ended.</summary>
        public bool IsInitFinished => _initDoneOrCompleted.WaitOne(0);

        // UI side
        public void EnableInit() => _initEnabled.Set();

        /// <summary>Waits for the mount; throws the worker's error when it ended without one.</summary>
        public void WaitForInitDone()
        {
            _initDoneOrCompleted.WaitOne();
            if (FLRReadyEventArgs == null)
                CheckForFLRException();
        }

        public void EnableFinish() => _finishEnabled.Set();

        public void WaitForStop() => _stopped.WaitOne();

        public void CheckForFLRException()
        {
            if (_completed?.Error != null)
                throw new Exception(_completed.Error.Message, _completed.Error);
        }

        // Worker side
        public void WaitForInitEnabled() => _initEnabled.WaitOne();

        public void WaitForFinishEnabled() => _finishEnabled.WaitOne();

        public void OnFlrSessionCreated(FlrSessionEventArgs e) => FlrSessionCreated?.Invoke(this, e);

        public void OnFLRInitProgress(string message)
        {
            Log.Message("[FLR] {0}", message);
            FlrProgressEvent?.Invoke(new CFlrProgressEventArgs(message));
        }

        // Handlers run before the signal, so none runs after the UI side has moved on.
        public void OnFLRInitDone(CFLRReadyEventArgs e)
        {
            FLRReadyEventArgs = e;
            FlrInitDoneEvent?.Invoke(e);
            _initDoneOrCompleted.Set();
        }

        /// <summary>A report after Dispose (the worker can report once more) finds the UI side gone and is dropped.</summary>
        public void OnFLRCompleted(CFlrCompletedEventArgs e)
        {
            lock (_sync)
            {
                if (_disposed)
                    return;
                _completed = e;
                try
                {
                    FlrCompletedEvent?.Invoke(e);
                }
                finally
                {
                    _initDoneOrCompleted.Set();
                    _stopped.Set();
                }
            }
        }

        /// <summary>
        /// Releases a worker still waiting for the UI, waits until it has stopped and closes the
        /// events once no completion is under way.
        /// </summary>
        public void Dispose()
        {
            _initEnabled.Set();
            _finishEnabled.Set();
            _stopped.WaitOne();
            lock (_sync)
            {
                _disposed = true;
                _initEnabled.Close();
                _initDoneOrCompleted.Close();
                _finishEnabled.Close();
                _stopped.Close();
            }
        }
    }

    /// <summary>
    /// Holds a restore session of the backup server open; the restorer or, at the latest,
    /// disposing ends it, failed when the restore reported an error.
    /// </summary>
    public class CLinuxFlrSessionHolder : IDisposable
    {
        public CLinuxFlrSessionHolder(CBackupServiceSession serviceSession, CRestoreSession session)
        {
            Session = session;
        }

        public CRestoreSession Session { get; }
        public Exception Error { get; set; }

        /// <summary>Ends the session, failed when the restore reported an error.</summary>
        public void EndSession()
        {
            if (Session.State == "Stopped")
                return;
            if (Error != null)
                Session.Record.AddLog("Failed", Error.Message);
            Session.Record.Stop(Error != null);
        }

        public void Dispose()
        {
            EndSession();
        }
    }

    /// <summary>
    /// Runs the interactive part of a guest file restore on the worker: starts the helper
    /// appliance, mounts the restore point, asks for guest credentials when the guest needs them,
    /// hands the mount to the UI and keeps it until the UI is done.
    /// </summary>
    public class CLinInteractiveRestorer : IDisposable
    {
        private readonly CLinuxFlrSessionHolder _holder;
        private readonly CFlrJobMediator _mediator;
        private readonly CRestoreSession _session;

        public CLinInteractiveRestorer(CLinuxFlrSessionHolder holder, CFlrJobMediator mediator, CRestoreSession session)
        {
            _holder = holder;
            _mediator = mediator;
            _session = session;
        }

        public void PrepareAppliance()
        {
            try
            {
                _mediator.WaitForInitEnabled();
                var record = _session.Record;
                _mediator.OnFLRInitProgress("Starting helper appliance on " + _mediator.FlrSpec.ApplianceHostName);
                var root = SBackupServer.Mount(record);
                if (record.Point.NeedsCredentials)
                    RequestCredentials(record);
                _mediator.OnFLRInitProgress("Restore point mounted");

                var commander = new CFlrFileCommander(root);
                _mediator.OnFLRInitDone(new CFLRReadyEventArgs
                {
                    FileCommander = commander,
                    TmpFLRHost = _mediator.FlrSpec.ApplianceHostName,
                    Mapping = root,
                    Content = commander.GetContent(string.Empty),
                    RestoreSessionUid = CRestoreSessionUid.Make(_session.Id),
                    RestoreToOriginalHandler = paths => { foreach (var path in paths) SBackupServer.RestoreToOriginal(record, path); },
                    UpdateActivityAction = () => Log.Message("[FLR] User activity.")
                });
                _mediator.WaitForFinishEnabled();
            }
            catch (Exception ex)
            {
                _holder.Error = ex;
                throw;
            }
        }

        private void RequestCredentials(StubSession record)
        {
            record.AddLog("Warning", "Guest OS credentials are required");
            CDbCredentials creds = new CDbCredentials("root", string.Empty);
            string error = "Specify credentials to access the guest OS of " + record.Point.Vm.Name;
            do
            {
                if (_mediator.CredsResolver == null || !_mediator.CredsResolver.Request(ref creds, ref error))
                    throw new OperationCanceledException("Guest OS credentials were not provided.");
                error = "Logon to the guest OS of " + record.Point.Vm.Name + " failed: unknown user name or bad password.";
            }
            while (!SBackupServer.LogonGuest(record, creds.UserName, creds.Password));
            record.AddLog("Success", "Guest OS credentials accepted for " + creds.UserName);
        }

        /// <summary>Stops the appliance and ends the session before the worker reports completion.</summary>
        public void Dispose()
        {
            _session.Record.AddLog("Success", "Helper appliance stopped");
            _holder.EndSession();
        }
    }
}
