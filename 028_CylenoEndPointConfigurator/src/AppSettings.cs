/*
 * Carries the endpoint's application options between a live options object and an XML element
 * named RootTag. Every field is nullable, and null stands for "not specified": FromEndpointOptions
 * captures a snapshot, ToXmlData serializes it, FromXmlData reads back whichever tags are present,
 * and ToEndpointOptions writes only the non-null values onto a live options object. Because of
 * that last rule, a settings document can carry just a few options and apply them without
 * resetting the rest.
 */
using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.Model;
using Cyleno.Endpoint.Tray.Core;

namespace Cyleno.EndPoint.Configurator
{
    public sealed class AppSettings
    {
        /// <summary>
        /// Public because the loader builds its COutputXmlData with this root name, so writer and
        /// reader must agree on it.
        /// </summary>
        public const String RootTag = "AppSettings";

        /// <summary>
        /// These strings are the XML element names in saved documents; renaming one means existing
        /// files lose that setting on read, because FromXmlData then finds no tag and leaves the
        /// field null.
        /// </summary>
        private const String IsAutoCheckUpdatesTag                = "IsAutoCheckUpdates";
        private const String DisableScheduledBackupsOptionTag     = "DisableScheduledBackupsOption";
        private const String DisableNotificationsOptionTag        = "DisableNotificationsOption";
        private const String PauseBackupWhenSystemBusyOptionTag   = "PauseBackupWhenSystemBusyOption";
        private const String ShowBackupDurationOptionTag          = "ShowBackupDurationOption";
        private const String IsRegisteredStorageDevicesEnabledTag = "IsRegisteredStorageDevicesEnabled";
        private const String DisableBackupOverMeteredConnectionTag= "DisableBackupOverMeteredConnection";
        private const String IsReadOnlyModeTag                    = "IsReadOnlyMode";
        private const String IsRMMProviderModeTag                 = "IsRMMProviderMode";
        private const String LastChekForUpdatesTag                = "LastChekForUpdates";

        /// <summary>
        /// Null means the value was absent in the source, not false; ToEndpointOptions relies on
        /// that to skip options that were never given.
        /// </summary>
        public Boolean? IsAutoCheckUpdates;
        public Boolean? DisableScheduledBackupsOption;
        public Boolean? DisableNotificationsOption;
        public Boolean? PauseBackupWhenSystemBusyOption;
        public Boolean? ShowBackupDurationOption;
        public Boolean? IsRegisteredStorageDevicesEnabled;
        public Boolean? DisableBackupOverMeteredConnection;
        public Boolean? IsReadOnlyMode;
        public Boolean? IsRMMProviderMode;
        public DateTime? LastChekForUpdates;

        /// <summary>
        /// Builds a new element named RootTag and passes every field, null or not, to TrySetBool or
        /// TrySetDateTime under its tag.
        /// </summary>
        public CInputXmlData ToXmlData()
        {
            CInputXmlData xmlData = new CInputXmlData(RootTag);

            xmlData.TrySetBool(IsAutoCheckUpdatesTag, IsAutoCheckUpdates);
            xmlData.TrySetBool(DisableScheduledBackupsOptionTag, DisableScheduledBackupsOption);
            xmlData.TrySetBool(DisableNotificationsOptionTag, DisableNotificationsOption);
            xmlData.TrySetBool(PauseBackupWhenSystemBusyOptionTag, PauseBackupWhenSystemBusyOption);
            xmlData.TrySetBool(ShowBackupDurationOptionTag, ShowBackupDurationOption);
            xmlData.TrySetBool(IsRegisteredStorageDevicesEnabledTag, IsRegisteredStorageDevicesEnabled);
            xmlData.TrySetBool(DisableBackupOverMeteredConnectionTag, DisableBackupOverMeteredConnection);
            xmlData.TrySetBool(IsReadOnlyModeTag, IsReadOnlyMode);
            xmlData.TrySetBool(IsRMMProviderModeTag, IsRMMProviderMode);
            xmlData.TrySetDateTime(LastChekForUpdatesTag, LastChekForUpdates);          

            return xmlData;
        }

        /// <summary>
        /// Each lookup passes null as the default, so a tag missing from the document leaves its
        /// field null instead of false or a default date. For example, a document holding only
        /// IsReadOnlyMode set to true yields an object where the other nine fields are null.
        /// </summary>
        public static AppSettings FromXmlData(COutputXmlData outputData)
        {
            AppSettings appSettings = new AppSettings();
            appSettings.IsAutoCheckUpdates = outputData.FindBool(IsAutoCheckUpdatesTag, null);
            appSettings.DisableScheduledBackupsOption = outputData.FindBool(DisableScheduledBackupsOptionTag, null);
            appSettings.DisableNotificationsOption = outputData.FindBool(DisableNotificationsOptionTag, null);
            appSettings.PauseBackupWhenSystemBusyOption = outputData.FindBool(PauseBackupWhenSystemBusyOptionTag, null);
            appSettings.ShowBackupDurationOption = outputData.FindBool(ShowBackupDurationOptionTag, null);
            appSettings.IsRegisteredStorageDevicesEnabled = outputData.FindBool(IsRegisteredStorageDevicesEnabledTag, null);
            appSettings.DisableBackupOverMeteredConnection = outputData.FindBool(DisableBackupOverMeteredConnectionTag, null);
            appSettings.IsReadOnlyMode = outputData.FindBool(IsReadOnlyModeTag, null);
            appSettings.IsRMMProviderMode = outputData.FindBool(IsRMMProviderModeTag, null);
            appSettings.LastChekForUpdates = outputData.FindDateTime(LastChekForUpdatesTag, null);
            return appSettings;
        }

        /// <summary>
        /// Copies all ten options from the given object as they stand; nothing is filtered or
        /// defaulted here, and the source is only read.
        /// </summary>
        public static AppSettings FromEndpointOptions(IEndpointOptions options)
        {
            return new AppSettings()
            {
                IsAutoCheckUpdates = options.IsAutoCheckUpdates,
                DisableScheduledBackupsOption = options.DisableScheduledBackupsOption,
                DisableNotificationsOption = options.DisableNotificationsOption,
                PauseBackupWhenSystemBusyOption = options.PauseBackupWhenSystemBusyOption,
                ShowBackupDurationOption = options.ShowBackupDurationOption,
                IsRegisteredStorageDevicesEnabled = options.IsRegisteredStorageDevicesEnabled,
                DisableBackupOverMeteredConnection = options.DisableBackupOverMeteredConnection,
                IsReadOnlyMode = options.IsReadOnlyMode,
                IsRMMProviderMode = options.IsRMMProviderMode,
                LastChekForUpdates = options.LastChekForUpdates,
            };
        }

        /// <summary>
        /// Assigns only the fields that hold a value and leaves every other option on the target
        /// untouched. In the example above, only IsReadOnlyMode is assigned and the other nine
        /// options keep what the target already had, so the caller must load the target's current
        /// values first.
        /// </summary>
        public void ToEndpointOptions(IEndpointOptions options)
        {
            if (IsAutoCheckUpdates != null)
                options.IsAutoCheckUpdates = IsAutoCheckUpdates.Value;
            if (DisableScheduledBackupsOption != null)
                options.DisableScheduledBackupsOption = DisableScheduledBackupsOption.Value;
            if (DisableNotificationsOption != null)
                options.DisableNotificationsOption = DisableNotificationsOption.Value;
            if (PauseBackupWhenSystemBusyOption != null)
                options.PauseBackupWhenSystemBusyOption = PauseBackupWhenSystemBusyOption.Value;
            if (ShowBackupDurationOption != null)
                options.ShowBackupDurationOption = ShowBackupDurationOption.Value;
            if (IsRegisteredStorageDevicesEnabled != null)
                options.IsRegisteredStorageDevicesEnabled = IsRegisteredStorageDevicesEnabled.Value;
            if (DisableBackupOverMeteredConnection != null)
                options.DisableBackupOverMeteredConnection = DisableBackupOverMeteredConnection.Value;
            if (IsReadOnlyMode != null)
                options.IsReadOnlyMode = IsReadOnlyMode.Value;
            if (IsRMMProviderMode != null)
                options.IsRMMProviderMode = IsRMMProviderMode.Value;
            if (LastChekForUpdates != null)
                options.LastChekForUpdates = LastChekForUpdates.Value;
        }
    }
}
