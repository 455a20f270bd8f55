using Cyleno.Endpoint.Tray.Core;

namespace Cyleno.Backup.Core
{
    /// <summary>Global options of the endpoint product, as the endpoint agent keeps them.</summary>
    public sealed class SOptions
    {
        public static readonly SOptions Instance = new SOptions();

        public bool DisableBackupOverMeteredConnection
        {
            get
            {
                // The option is read from the agent on every get and never cached.
                using (var controller = new EndpointServicesController())
                {
                    string value = controller.EndpointManagement.GetOption("DisableBackupOverMeteredConnection");
                    // A missing or empty option reads as false. Text other than true or false, in
                    // any case, makes bool.Parse throw.
                    return !string.IsNullOrEmpty(value) && bool.Parse(value);
                }
            }
        }
    }
}
