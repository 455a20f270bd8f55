using Cyleno.Backup.Core;

namespace Cyleno.Endpoint.Tray.Core
{
    /// <summary>What the endpoint agent service answers to its clients.</summary>
    public interface IEndpointAgent
    {
        /// <summary>
        /// The controller checks this before every call the tray makes through it.
        /// </summary>
        bool IsRunning { get; }

        string GetOption(string name);
        /// <summary>
        /// The value comes before the name in this signature.
        /// </summary>
        void SetOption(string value, string name, string userName);

        void CheckForUpdates();
        void StartUpdateDownload(CProductUpdateInfo updateInfo);
        EProductUpdateState GetDownloadingState();
        string ProvideUpdatePath(CProductUpdateInfo updateInfo);

        void StartJob(System.Guid jobId, CEpBackupSpec spec);
        void StopJob(System.Guid jobId);
    }
}
