using System.Resources;

namespace HFWizard.Properties
{
    /// <summary>
    /// Strings of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The base name must match the embedded resource name. GetString returns null for a key
        /// the resources lack.
        /// </summary>
        private static readonly ResourceManager resourceMan = new ResourceManager("HFWizard.Properties.Resources", typeof(Resources).Assembly);

        internal static string IDS_ERR_MB_CAPTION
        {
            get { return resourceMan.GetString("IDS_ERR_MB_CAPTION"); }
        }

        internal static string IDS_ERR_MUTEX_EXIST
        {
            get { return resourceMan.GetString("IDS_ERR_MUTEX_EXIST"); }
        }
    }
}
