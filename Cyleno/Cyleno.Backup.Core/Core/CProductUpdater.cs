using System;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Cyleno.Backup.Core
{
    /// <summary>
    /// Finds the updates of a product in the update source, records them in the product database
    /// and downloads them. The update source is a folder (the environment variable
    /// CYLENO_UPDATE_SOURCE, else the "UpdateSourcePath" setting, else Updates beside the
    /// program) holding one package per update, named by its version ("2.1.0.100.zip").
    /// </summary>
    public sealed class CProductUpdater : IDisposable
    {
        private readonly SProduct m_product;
        private readonly CLocalProductUpdateDataProvider m_dataProvider;

        public readonly CProductVersionResolver VersionResolver;

        /// <summary>When set, an action is offered even if no downloader is there to act on it.</summary>
        public bool IgnoreDowloaderAvailability;

        public CProductUpdater(SProduct product, CLocalProductUpdateDataProvider dataProvider)
        {
            m_product = product;
            m_dataProvider = dataProvider;
            VersionResolver = new CProductVersionResolver(product, dataProvider);
        }

        public static string UpdateSourcePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("CYLENO_UPDATE_SOURCE");
                if (string.IsNullOrEmpty(path))
                    path = ConfigurationManager.AppSettings["UpdateSourcePath"];
                if (string.IsNullOrEmpty(path))
                    path = "Updates";
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            }
        }

        /// <summary>Records every package of the update source newer than the installed version.</summary>
        public void CheckForUpdates()
        {
            string source = UpdateSourcePath;
            if (!Directory.Exists(source))
                return;
            Version installed = VersionResolver.ResolveInstalledVersion();
            CProductUpdateInfo[] known = m_dataProvider.GetProductUpdatesForProduct(m_product.Alias);
            foreach (string file in Directory.GetFiles(source))
            {
                Version version;
                if (!Version.TryParse(Path.GetFileNameWithoutExtension(file), out version) || version <= installed)
                    continue;
                if (known.Any(u => u.Version == version))
                    continue;
                m_dataProvider.AddUpdate(new CProductUpdateInfo
                {
                    Id = Guid.NewGuid(),
                    ProductAlias = m_product.Alias,
                    Version = version,
                    IsUpgrade = version.Major != installed.Major,
                    Url = new Uri(Path.GetFullPath(file)).AbsoluteUri,
                    State = EProductUpdateState.Ready,
                    StateUpdateDate = DateTime.UtcNow,
                });
            }
        }

        /// <summary>The action the newest update newer than the installed version calls for, or null.</summary>
        public CProductUpdateAction AskUserForAction()
        {
            CheckForUpdates();
            Version installed = VersionResolver.ResolveInstalledVersion();
            CProductUpdateInfo update = m_dataProvider.GetProductUpdatesForProduct(m_product.Alias)
                .Where(u => u.Version > installed && u.State != EProductUpdateState.NotAvailable && u.State != EProductUpdateState.Installed)
                .OrderByDescending(u => u.Version)
                .FirstOrDefault();
            if (update == null)
                return null;
            switch (update.State)
            {
                case EProductUpdateState.Downloading:
                    return new CProductUpdateAction(EProductUpdateActionType.WaitAotherProcessDownload, update);
                case EProductUpdateState.Verifying:
                    return new CProductUpdateAction(EProductUpdateActionType.WaitAotherProcessCache, update);
                case EProductUpdateState.Downloaded:
                    return new CProductUpdateAction(File.Exists(update.DownloadedPath)
                        ? EProductUpdateActionType.Install : EProductUpdateActionType.CheckCachedUpdate, update);
                default:
                    return new CProductUpdateAction(EProductUpdateActionType.Download, update);
            }
        }

        /// <summary>Copies the package of an update into the download folder.</summary>
        public void Download(CProductUpdateInfo update, string downloadFolder)
        {
            m_dataProvider.SetState(update, EProductUpdateState.Downloading, null);
            try
            {
                string source = new Uri(update.Url).LocalPath;
                Directory.CreateDirectory(downloadFolder);
                string target = Path.Combine(downloadFolder, Path.GetFileName(source));
                File.Copy(source, target, true);
                m_dataProvider.SetState(update, EProductUpdateState.Verifying, null);
                if (new FileInfo(target).Length != new FileInfo(source).Length)
                {
                    m_dataProvider.SetState(update, EProductUpdateState.Invalid, null);
                    return;
                }
                m_dataProvider.SetState(update, EProductUpdateState.Downloaded, target);
            }
            catch (Exception)
            {
                m_dataProvider.SetState(update, EProductUpdateState.Failed, null);
                throw;
            }
        }

        public void Dispose()
        {
        }
    }
}
