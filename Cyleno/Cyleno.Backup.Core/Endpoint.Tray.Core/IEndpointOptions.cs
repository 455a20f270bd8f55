using System;

namespace Cyleno.Endpoint.Tray.Core
{
    /// <summary>
    /// In EndpointOptionsService the setters store each option in the agent at once. The getters
    /// return the values last loaded or set.
    /// </summary>
    public interface IEndpointOptions
    {
        bool IsAutoCheckUpdates { get; set; }
        bool DisableScheduledBackupsOption { get; set; }
        bool DisableNotificationsOption { get; set; }
        bool PauseBackupWhenSystemBusyOption { get; set; }
        bool ShowBackupDurationOption { get; set; }
        bool IsRegisteredStorageDevicesEnabled { get; set; }
        bool DisableBackupOverMeteredConnection { get; set; }
        bool IsReadOnlyMode { get; set; }
        bool IsRMMProviderMode { get; set; }
        DateTime LastChekForUpdates { get; set; }
    }
}
