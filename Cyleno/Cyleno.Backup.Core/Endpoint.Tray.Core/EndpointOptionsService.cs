using System;
using System.Globalization;

namespace Cyleno.Endpoint.Tray.Core
{
    /// <summary>
    /// The endpoint options of the agent: LoadOptions reads them, each setter stores its option in
    /// the agent at once, on behalf of the user given.
    /// </summary>
    public sealed class EndpointOptionsService : IEndpointOptions
    {
        private readonly EndpointServicesController m_controller;
        private readonly string m_userName;

        /// <summary>
        /// These are cached values. The getters never call the agent, so they show what LoadOptions
        /// or the last setter saw.
        /// </summary>
        private bool m_isAutoCheckUpdates;
        private bool m_disableScheduledBackups;
        private bool m_disableNotifications;
        private bool m_pauseBackupWhenSystemBusy;
        private bool m_showBackupDuration;
        private bool m_isRegisteredStorageDevicesEnabled;
        private bool m_disableBackupOverMeteredConnection;
        private bool m_isReadOnlyMode;
        private bool m_isRMMProviderMode;
        private DateTime m_lastChekForUpdates;

        public EndpointOptionsService(EndpointServicesController controller, string userName)
        {
            m_controller = controller;
            m_userName = userName;
        }

        public void LoadOptions()
        {
            // Every read goes through the agent and throws when it is not running. An option that
            // fails to parse stops the load, and the fields after it keep their old values.
            m_isAutoCheckUpdates = GetBool("IsAutoCheckUpdates");
            m_disableScheduledBackups = GetBool("DisableScheduledBackups");
            m_disableNotifications = GetBool("DisableNotifications");
            m_pauseBackupWhenSystemBusy = GetBool("PauseBackupWhenSystemBusy");
            m_showBackupDuration = GetBool("ShowBackupDuration");
            m_isRegisteredStorageDevicesEnabled = GetBool("IsRegisteredStorageDevicesEnabled");
            m_disableBackupOverMeteredConnection = GetBool("DisableBackupOverMeteredConnection");
            m_isReadOnlyMode = GetBool("IsReadOnlyMode");
            m_isRMMProviderMode = GetBool("IsRMMProviderMode");
            // This key must match the one the LastChekForUpdates setter writes, spelling included.
            string lastCheck = m_controller.EndpointManagement.GetOption("LastChekForUpdates");
            // An empty value means no check has been recorded and gives DateTime.MinValue. The "O"
            // round-trip format keeps the DateTimeKind, so the value reads back as it was written.
            m_lastChekForUpdates = string.IsNullOrEmpty(lastCheck) ? DateTime.MinValue
                : DateTime.ParseExact(lastCheck, "O", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        private bool GetBool(string name)
        {
            string value = m_controller.EndpointManagement.GetOption(name);
            // An empty or missing value means false. Any text other than True or False, in any
            // case, throws FormatException.
            return !string.IsNullOrEmpty(value) && bool.Parse(value);
        }

        private void Set(string name, string value)
        {
            m_controller.EndpointManagement.SetOption(value, name, m_userName);
        }

        private void SetBool(string name, ref bool field, bool value)
        {
            // The agent is written first, so if it throws, the cached field keeps its old value.
            Set(name, value.ToString());
            field = value;
        }

        public bool IsAutoCheckUpdates
        {
            get { return m_isAutoCheckUpdates; }
            set { SetBool("IsAutoCheckUpdates", ref m_isAutoCheckUpdates, value); }
        }

        public bool DisableScheduledBackupsOption
        {
            get { return m_disableScheduledBackups; }
            set { SetBool("DisableScheduledBackups", ref m_disableScheduledBackups, value); }
        }

        public bool DisableNotificationsOption
        {
            get { return m_disableNotifications; }
            set { SetBool("DisableNotifications", ref m_disableNotifications, value); }
        }

        public bool PauseBackupWhenSystemBusyOption
        {
            get { return m_pauseBackupWhenSystemBusy; }
            set { SetBool("PauseBackupWhenSystemBusy", ref m_pauseBackupWhenSystemBusy, value); }
        }

        public bool ShowBackupDurationOption
        {
            get { return m_showBackupDuration; }
            set { SetBool("ShowBackupDuration", ref m_showBackupDuration, value); }
        }

        public bool IsRegisteredStorageDevicesEnabled
        {
            get { return m_isRegisteredStorageDevicesEnabled; }
            set { SetBool("IsRegisteredStorageDevicesEnabled", ref m_isRegisteredStorageDevicesEnabled, value); }
        }

        public bool DisableBackupOverMeteredConnection
        {
            get { return m_disableBackupOverMeteredConnection; }
            set { SetBool("DisableBackupOverMeteredConnection", ref m_disableBackupOverMeteredConnection, value); }
        }

        public bool IsReadOnlyMode
        {
            get { return m_isReadOnlyMode; }
            set { SetBool("IsReadOnlyMode", ref m_isReadOnlyMode, value); }
        }

        public bool IsRMMProviderMode
        {
            get { return m_isRMMProviderMode; }
            set { SetBool("IsRMMProviderMode", ref m_isRMMProviderMode, value); }
        }

        public DateTime LastChekForUpdates
        {
            get { return m_lastChekForUpdates; }
            set
            {
                // This uses the same store-first order, and the invariant "O" format that
                // LoadOptions parses back.
                Set("LastChekForUpdates", value.ToString("O", CultureInfo.InvariantCulture));
                m_lastChekForUpdates = value;
            }
        }
    }
}
