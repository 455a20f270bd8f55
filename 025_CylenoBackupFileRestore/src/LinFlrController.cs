/*
 * Adapts an ExplorerController for the Linux file-level restore wizard. Most selection, option and
 * validation calls pass straight through to that controller, while the appliance settings are held
 * here in an ILinuxFlrOptions object. Choosing a restore point sets the source storage.
 * LoadApplianceSettings then uses that storage to find stored appliance options and keeps a
 * serialized copy of them, which ResetOptions and RepareOptions use to swap option sets.
 * ComposeFlrSpec combines these settings with the session set by SetRestoreSessionUid into a
 * CLinuxFlrSpec. Most appliance properties read _flrOptions without a null check, so settings must
 * be loaded first.
 */
using System;
using System.Collections.Generic;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.InfrastructureTree;
using Cyleno.Backup.Core.Restore.Linux;
using Cyleno.Backup.Model;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Explorer;
using System.Windows.Forms;

namespace Cyleno.Backup.FileRestore{
	public class LinFlrController : IVEController,IHpSourceController,IApplienceConfigControler
	{

		readonly CViHierarchyHelper helper = new CViHierarchyHelper(LinuxFlrHelper.ViHierarchyCache);
		readonly ExplorerController _controller;

		/// <summary>
		/// Serialized snapshot of the options. LoadApplianceSettings and ResetOptions write it, and
		/// RepareOptions reads it back.
		/// </summary>
		private string _cachedFlrOptions;
		private ILinuxFlrOptions _flrOptions;
	    private CRestoreSessionUid _restoreSessionUid;
	    private Guid _leaseId;
		/// <summary>
		/// Filtered backup list. GetVms builds it on its first call and returns the same list on
		/// later calls, whatever includeAll is.
		/// </summary>
		List<CBackup> _cached;
		CStorage _sourceStorage;
        private EHvGeneration _recommendedHvGeneration = EHvGeneration.Gen1;

        internal LinFlrController(ExplorerController explorerController)
		{
			_controller = explorerController;
		}

		public EPlatformFlags Platform
		{
			get
            {
				return _controller.Platform;
			}
		}

		public CDbBackupJobInfo.ETargetTypeFlags TargetTypeFlags
		{
			get
            {
				return _controller.TargetTypeFlags;
			}
		}

		public List<CBackup> GetVms(bool includeAll)
		{
			if (_cached == null)
			{
				_cached = new List<CBackup>();
			    List<CBackup> cBackups = _controller.GetVms(true);
                foreach (var cBackup in cBackups)
                {
                    // A backup is dropped only when it is cloud-upgraded, has the CloudBackup job
                    // type and is on Nutanix AHV. Failing any one of these three conditions keeps
                    // it.
                    if (!cBackup.IsCloudUpgradedBackup || cBackup.JobType != EDbJobType.CloudBackup ||
                        cBackup.BackupPlatform != EPlatform.NutanixAhv)
                    {
						_cached.Add(cBackup);
                    }
                }
			}
			return _cached;
		}

		public CObjectOibs SelectedVm
		{
			get
			{
				return _controller.SelectedVm;
			}
			set
			{
				_controller.SelectedVm = value;
			}
		}

		public List<COib> RestorePoints
		{
			get
			{
				return _controller.RestorePoints;
			}
		}

		public COib SelectedRestorePoint
		{
			get
			{
				return _controller.SelectedRestorePoint;
			}
			set
			{
				_controller.SelectedRestorePoint = value;
				// A null restore point or a SAN snapshot leaves no source storage. Otherwise the
				// storage is looked up by the point's StorageId, and LoadApplianceSettings later
				// passes it to FindOrEmpty.
				_sourceStorage = value == null || value.IsSanSnapshot() ? null : CStorage.Find(value.StorageId);
			}
		}

	    public Type CacheType
		{
			get
			{
				return typeof(FileExplorerCache);
			}
		}

		public bool RefreshNeeded
		{
			get
			{
				return _controller.RefreshNeeded;
			}
			set
			{
				_controller.RefreshNeeded = value;
			}
		}

		public string VmName
		{
			get
			{
				return _controller.VmName;
			}
		}

		public bool Validate(out string error)
		{
			return _controller.Validate(out error);
		}

		public void SaveOptions()
		{
			_controller.SaveOptions();
		}

		public bool CustomizeOptions()
		{
			return _controller.CustomizeOptions();
		}

		public CHpFlrOptions Options
		{
			get
			{
				return _controller.Options;
			}
		}

        public bool IsSanSnapshot
        {
            get
            {
                return _controller.IsSanSnapshot;
            }
        }

        public Guid CredentialsId
		{
			get
			{
				return _controller.CredentialsId;
			}
			set
			{
				_controller.CredentialsId = value;
			}
		}

		public void LoadOptions()
		{
			_controller.LoadOptions();
		}

		public void SetOwner(LinFlrWizard linFlrWizard)
		{
			_controller.SetOwner((Form)linFlrWizard);
		}

		public CLinuxFlrSpec ComposeFlrSpec(string reason)
		{
			// Needs a selected restore point and loaded settings. The target platform follows the
			// appliance host: an ESX or ESXi host gives Vmware, and any other host gives Hyper-V.
			CLinuxFlrSpec cFlrSettingsSpec = new CLinuxFlrSpec(ApplianceHost.Name, ApplianceHost.Id,
				ApplianceNetworkInfo, ProductionNetworkVlanId,
				 ApplianceResourcePoolRef, _controller.SelectedRestorePoint.Id, reason,
				UseStaticIp, StaticIp, SubnetworkMask, DefaultGateway, StartFtp, _controller.CredentialsId, UseNovell, _restoreSessionUid, _leaseId,
				ApplianceHost.IsEsxOrEsxi() ? EPlatform.Vmware : EPlatform.MicrosoftHyperV);

			return cFlrSettingsSpec;
		}

	    /// <summary>
	    /// Call this before ComposeFlrSpec. Otherwise the spec receives these fields' initial
	    /// values.
	    /// </summary>
	    public void SetRestoreSessionUid(CRestoreSessionUid restoreSessionUid, Guid leaseId)
	    {
	        _restoreSessionUid = restoreSessionUid;
	        _leaseId = leaseId;
	    }

		public CStorage SourceStorage
		{
			get
			{
				return _sourceStorage;
			}
		}

		public CDBHost ApplianceHost
		{
			get
			{
				return _flrOptions.Host;
			}
			set
			{
				_flrOptions.Host = value;
			}
		}

		public bool UseNovell
		{
			get
			{
				return _flrOptions.UseNovellAppliance;
			}
			set
			{
				_flrOptions.UseNovellAppliance = value;
			}
		}


        public EHvGeneration RecommendedGenerationForHvOib
        {
            get
            {
                return _recommendedHvGeneration;
            }

            set
            {
                _recommendedHvGeneration = value;
            }
        }

        public INetInfo ApplianceNetworkInfo
		{
			get
			{
				return _flrOptions.NetInfo;
			}
			set
			{
				_flrOptions.NetInfo = value;
			}
		}

		/// <summary>
		/// Only ViLinuxFlrOptions carry a resource pool. With any other option type the getter
		/// returns an empty string and the setter does nothing. The setter resolves the reference
		/// against the current ApplianceHost, so set the host first.
		/// </summary>
		public string ApplianceResourcePoolRef
		{
			get
			{
				var o = _flrOptions as ViLinuxFlrOptions;
				if (o == null || o.ResourcePool == null)
				{
					return string.Empty;
				}
				return o.ResourcePool.Reference;
			}
			set
			{
				var o = _flrOptions as ViLinuxFlrOptions;
				if (o != null)
				{
					o.ResourcePool = LinuxFlrHelper.GetResourcePool(ApplianceHost, value);
				}
			}
		}

		/// <summary>
		/// The VLAN id comes only from HvLinuxFlrOptions. With any other option type it is 0.
		/// </summary>
		public int ProductionNetworkVlanId
		{
			get
			{
				var o = _flrOptions as HvLinuxFlrOptions;
				if (o == null)
				{
					return 0;
				}
				return o.ProductionNetworkVlanId;
			}
		}

		public bool UseStaticIp
		{
			get
			{
				return _flrOptions.IPProps.UseStaticIp;
			}
			set
			{
				_flrOptions.IPProps.UseStaticIp = value;
			}
		}

		public string StaticIp
		{
			get
			{
				return _flrOptions.IPProps.StaticIp;
			}
			set
			{
				 _flrOptions.IPProps.StaticIp = value;
			}
		}

		public string SubnetworkMask
		{
			get
			{
				return _flrOptions.IPProps.SubnetworkMask;
			}
			set
			{
				_flrOptions.IPProps.SubnetworkMask = value;
			}
		}

		public string DefaultGateway
		{
			get
			{				
				return _flrOptions.IPProps.DefaultGateway;
			}
			set
			{
				_flrOptions.IPProps.DefaultGateway = value;
			}
		}

		public bool StartFtp
		{
			get
			{
				return _flrOptions.IPProps.StartFtp;

			}
			set
			{
				_flrOptions.IPProps.StartFtp = value;
			}
		}

		/// <summary>
		/// Any exception is logged and swallowed. If FindOrEmpty throws, both fields keep their
		/// earlier values, and _flrOptions stays null on a first call. If serialization throws, the
		/// new options are kept but the cached string is not updated.
		/// </summary>
		public void LoadApplianceSettings(ELinuxFlrType type)
		{
			try
			{
				_flrOptions = CLinuxFlrSettingsHelper.FindOrEmpty(type, SourceStorage, LinuxFlrHelper.ViHierarchyCache);
				_cachedFlrOptions = CLinuxFlrSettingsHelper.SerialOptions(_flrOptions, type);
			}
			catch (Exception ex)
			{
				Log.Exception(ex);
			}
		}

        /// <summary>
        /// With no options or no host, this falls back to Vmware.
        /// </summary>
        public EPlatform AppliencePlatform {
            get
            {
                if (_flrOptions == null || ApplianceHost == null) {
                    return EPlatform.Vmware;
                }
                return ApplianceHost.IsEsxOrEsxi() ? EPlatform.Vmware : EPlatform.MicrosoftHyperV;
            }
        }

		public void ResetOptions(ELinuxFlrType newType)
		{
            // Saves the current options under the type opposite to newType. HyperV maps to Vmware,
            // while Vmware or Linux maps to HyperV. The options are then replaced by an empty set
            // of newType.
            _cachedFlrOptions = CLinuxFlrSettingsHelper.SerialOptions(
                _flrOptions, newType == ELinuxFlrType.HyperV ? ELinuxFlrType.Vmware : ELinuxFlrType.HyperV);
			_flrOptions = CLinuxFlrSettingsHelper.GetEmptyOptions(newType);
		}

		/// <summary>
		/// Restores the options saved by the last ResetOptions or LoadApplianceSettings. If
		/// deserialization fails, it falls back to the stored VMware options for the current source
		/// storage.
		/// </summary>
		public void RepareOptions()
		{
			try
			{
				_flrOptions = CLinuxFlrSettingsHelper.UnserialOptions(_cachedFlrOptions);
			}
			catch (Exception )
			{
				_flrOptions = CLinuxFlrSettingsHelper.FindOrEmpty(ELinuxFlrType.Vmware, SourceStorage, LinuxFlrHelper.ViHierarchyCache);
			}
		}

		public bool IsLinuxEndPoint 
		{
			get {
				return SelectedVm != null && SelectedVm.Backup.BackupPlatform == EPlatform.NutanixAhv;
			}
		}

		/// <summary>
		/// No selected VM gives Vmware, Nutanix AHV gives Linux and Hyper-V gives HyperV. Any other
		/// platform gives Vmware.
		/// </summary>
		public ELinuxFlrType FlrType
		{
			get {
				if (SelectedVm == null)
				{
					return ELinuxFlrType.Vmware;
				}

				if (SelectedVm.Backup.BackupPlatform == EPlatform.NutanixAhv)
				{
					return ELinuxFlrType.Linux;
				}
				return  SelectedVm.Backup.BackupPlatform != EPlatform.MicrosoftHyperV ? ELinuxFlrType.Vmware : ELinuxFlrType.HyperV;
			}
		}

		/// <summary>
		/// Saves under the type derived from the selected VM, not the type the options were loaded
		/// or reset with.
		/// </summary>
		public void SaveSettings()
		{
			CLinuxFlrSettingsHelper.Save(_flrOptions, FlrType);
		}

		/// <summary>
		/// Looks the pool up again by its reference to get its display name. It returns empty when
		/// there is no host, no reference or no match.
		/// </summary>
		public string GetResourcePoolName
		{
			get {
				if (ApplianceHost == null || string.IsNullOrEmpty(ApplianceResourcePoolRef))
				{
					return string.Empty;
				}			
				var viItem = LinuxFlrHelper.GetResourcePool(ApplianceHost, ApplianceResourcePoolRef);
				var name = viItem != null ? ((IItem)viItem).Name : string.Empty;
				return name;
			}
		}
	}
}
