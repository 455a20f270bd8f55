using Cyleno.Backup.Core;

namespace Cyleno.Endpoint.Tray.Core
{
    /// <summary>The updater of the endpoint agent.</summary>
    public sealed class ProductUpdater
    {
        private readonly EndpointServicesController m_controller;

        internal ProductUpdater(EndpointServicesController controller)
        {
            m_controller = controller;
        }

        /// <summary>
        /// Each method forwards to the agent. It throws InvalidOperationException when the service
        /// is not running, with any creation error as the inner exception.
        /// </summary>
        public void CheckForUpdates()
        {
            m_controller.Agent.CheckForUpdates();
        }

        public void StartUpdateDownload(CProductUpdateInfo updateInfo)
        {
            m_controller.Agent.StartUpdateDownload(updateInfo);
        }

        public EProductUpdateState GetDownloadingState()
        {
            return m_controller.Agent.GetDownloadingState();
        }

        public string ProvideUpdatePath(CProductUpdateInfo updateInfo)
        {
            return m_controller.Agent.ProvideUpdatePath(updateInfo);
        }
    }
}
