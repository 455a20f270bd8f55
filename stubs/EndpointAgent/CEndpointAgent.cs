// Stand-in for the endpoint backup agent (the Windows service the tray and the configurator talk
// to). It runs inside the calling process and keeps its state in a data folder: the environment
// variable CYLENO_AGENT_DIR, else the "EndpointAgentDataPath" setting, else EndpointAgent beside
// the program.
//   options.xml    the agent's options (<Options><Option Name=".." User="..">value</Option></Options>)
//   service.state  optional; "Stopped" makes the service answer as not running
//   Downloads/     the update packages it has downloaded from the update source
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.DBManager;
using Cyleno.Endpoint.Tray.Core;

namespace Cyleno.EndpointAgent
{
    public sealed partial class CEndpointAgent : IEndpointAgent
    {
        private readonly string m_dataPath;
        private Guid m_downloadingId;

        public CEndpointAgent()
        {
            string path = Environment.GetEnvironmentVariable("CYLENO_AGENT_DIR");
            if (string.IsNullOrEmpty(path))
                path = ConfigurationManager.AppSettings["EndpointAgentDataPath"];
            if (string.IsNullOrEmpty(path))
                path = "EndpointAgent";
            m_dataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            Directory.CreateDirectory(m_dataPath);
        }

        private string OptionsFile
        {
            get { return Path.Combine(m_dataPath, "options.xml"); }
        }

        public bool IsRunning
        {
            get
            {
                string stateFile = Path.Combine(m_dataPath, "service.state");
                return !File.Exists(stateFile) || File.ReadAllText(stateFile).Trim() != "Stopped";
            }
        }

        private XmlDocument LoadOptions()
        {
            var document = new XmlDocument();
            if (File.Exists(OptionsFile))
                document.Load(OptionsFile);
            else
                document.AppendChild(document.CreateElement("Options"));
            return document;
        }

        private static XmlElement FindOption(XmlDocument document, string name)
        {
            return document.DocumentElement.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.GetAttribute("Name") == name);
        }

        public string GetOption(string name)
        {
            XmlElement option = FindOption(LoadOptions(), name);
            return option == null ? null : option.InnerText;
        }

        public void SetOption(string value, string name, string userName)
        {
            XmlDocument document = LoadOptions();
            XmlElement option = FindOption(document, name);
            if (option == null)
            {
                option = (XmlElement)document.DocumentElement.AppendChild(document.CreateElement("Option"));
                option.SetAttribute("Name", name);
            }
            option.SetAttribute("User", userName);
            option.InnerText = value;
            document.Save(OptionsFile);
            Log.Message("[EndpointAgent] Option [{0}] set by [{1}].", name, userName);
        }

        private static CProductUpdater CreateUpdater()
        {
            return new CProductUpdater(SProduct.Instance, new CLocalProductUpdateDataProvider(CDBManager.Instance));
        }

        public void CheckForUpdates()
        {
            using (CProductUpdater updater = CreateUpdater())
                updater.CheckForUpdates();
        }

        public void StartUpdateDownload(CProductUpdateInfo updateInfo)
        {
            m_downloadingId = updateInfo.Id;
            using (CProductUpdater updater = CreateUpdater())
                updater.Download(updateInfo, Path.Combine(m_dataPath, "Downloads"));
        }

        private CProductUpdateInfo FindUpdate(Guid id)
        {
            return new CLocalProductUpdateDataProvider(CDBManager.Instance)
                .GetProductUpdatesForProduct(SProduct.Instance.Alias).FirstOrDefault(u => u.Id == id);
        }

        public EProductUpdateState GetDownloadingState()
        {
            CProductUpdateInfo update = FindUpdate(m_downloadingId);
            return update == null ? EProductUpdateState.Ready : update.State;
        }

        public string ProvideUpdatePath(CProductUpdateInfo updateInfo)
        {
            CProductUpdateInfo update = FindUpdate(updateInfo.Id);
            if (update == null || update.State != EProductUpdateState.Downloaded)
                throw new InvalidOperationException(string.Format("Update [{0}] is not downloaded.", updateInfo.Version));
            return update.DownloadedPath;
        }
    }
}
