/*
 * Works out during MSI setup which action applies to the service component, keeps that choice
 * between setup phases, and on removal uninstalls the virtual volume devices and deletes their
 * services registry key. Collect reads the component's installed and requested states and stores
 * the result in _action. Serialize writes or restores _action so a later phase sees the same
 * choice, and ExecuteRemove acts only when it is Uninstall or Upgrading. The install and rollback
 * entry points only log. SetCallback must run before the other methods, since they all use
 * _callback.
 */
using System.Collections;
using VmManagedSetupLib;
using VmSetupHelpLib;

namespace Cyleno.EndPoint.DriverSetup
{
   /// <summary>
   /// Values start at 1, so Install is 2 and Upgrading is 6. Serialize stores the number, so
   /// reordering members changes what a restored value means. The field's default 0 names no member
   /// and falls to ExecuteRemove's default branch.
   /// </summary>
   internal enum SetupAction
   {
      Unknown = 1,
      Install,
      Upgrade,
      Repair,
      Uninstall,
      Upgrading
   };

   // Custom installer to manage the cyleno driver
   internal class VmDriverSetupExtension : ISetupExtension2
   {
      /// <summary>
      /// DriverInstaller.Uninstall compares this against each present device's hardware IDs,
      /// ignoring case.
      /// </summary>
      private const string CylenoVirtualVolumeHwId = @"ROOT\CylenoVirtualVolume";
      private ISetupCallback _callback = null;
      private SetupAction _action;

      public void CleanUp()
      {
      }

      public int Collect()
      {
         using (VmMsiInstall msi = new VmMsiInstall(_callback.GetMsiHandle()))
         {
            try
            {
               // get component state
               bool x64 = !string.IsNullOrEmpty(_callback.GetProperty("VersionNT64"));
               // The 64-bit component is picked whenever the VersionNT64 property is non-empty.
               string productComponent = x64 ? "Cyleno.EndPoint.Service.exe_x64" : "Cyleno.EndPoint.Service.exe_x86";

               VmManagedSetupLib.INSTALLSTATE currentState, actionState;
               uint returnValue = msi.ComponentState(productComponent, out currentState, out actionState);
               _callback.WriteLog(string.Format("Component '{0}'. Installed: {1}. Action: {2}.", productComponent, currentState, actionState));
               if (0 == returnValue)
               {
                  // Absent to Local is a fresh install or upgrade, Local to Local a repair, and
                  // Local to Absent an uninstall or an upgrade-driven removal. Any other pair
                  // leaves _action as it was.
                  if (INSTALLSTATE.Absent == currentState && INSTALLSTATE.Local == actionState)
                  {
                     if (IsUpgradeMode(msi))
                     {
                        _action = SetupAction.Upgrade;
                        _callback.WriteLog("Database action: Upgrade.");
                     }
                     else
                     {
                        _action = SetupAction.Install;
                        _callback.WriteLog("Database action: Install.");
                     }
                  }
                  else if (INSTALLSTATE.Local == currentState && INSTALLSTATE.Local == actionState)
                  {
                     _action = SetupAction.Repair;
                     _callback.WriteLog("Database action: Repair.");
                  }
                  else if (INSTALLSTATE.Local == currentState && INSTALLSTATE.Absent == actionState)
                  {
                     if (this.IsUpgradingMode())
                     {
                        _action = SetupAction.Upgrading;
                        _callback.WriteLog("Database action: Upgrading.");
                     }
                     else
                     {
                        _action = SetupAction.Uninstall;
                        _callback.WriteLog("Database action: Uninstall.");
                     }
                  }
               }
               else
               {
                  // A nonzero result is shown to the user and then thrown, so no action is
                  // recorded.
                  string message = string.Format("Error during getting component state: '{0}'.", returnValue);
                  _callback.ShowError(message);
                  throw new System.Exception(message);
               }
            }
            finally
            {
               // Runs on success and when the exception above is thrown.
               msi.Dettach();
            }
         }
         return 0;
      }

      private bool IsUpgradeMode(VmMsiInstall msi)
      {
         bool result = false;
         this._callback.WriteLog("Detecting upgrade mode");

         // Upgrade code is not defined via MSI installer properties
         if (string.IsNullOrEmpty(this._callback.GetProperty("Installed")))
         {
            using (VmMsiView view = new VmMsiView(msi.ActiveDatabase, "SELECT DISTINCT `Upgrade`.`UpgradeCode` FROM `Upgrade`", true))
            {
               VmMsiRecord record = null;
               try
               {
                  record = new VmMsiRecord();
                  // Stops at the first upgrade code that has at least one related product
                  // installed; if none has, the result stays false.
                  while (view.Fetch(ref record))
                  {
                     // Getting list of related products, installed in the system.
                     ArrayList InstalledProducts = VmMsiCommon.EnumRelatedProducts(record.GetString(1));
                     if (InstalledProducts.Count > 0)
                     {
                        result = true;
                        break;
                     }
                  }
               }
               finally
               {
                  if (null != record)
                  {
                     record.Dettach();
                     record.Dispose();
                  }
                  view.Dettach();
               }
            }
         }

         return result;
      }

      private bool IsUpgradingMode()
      {
         this._callback.WriteLog("Detecting upgrading mode");
         // MSI sets UPGRADINGPRODUCTCODE when this product is removed as part of another product's
         // upgrade.
         return  !string.IsNullOrEmpty(this._callback.GetProperty("UPGRADINGPRODUCTCODE"));
      }

      public void Commit()
      {

      }

      public int ExecuteInstall()
      {
         // Installation will be performed after successfull service installation
         _callback.WriteLog("Skip action.");
         return 0;
      }

      public int ExecuteRemove()
      {
         int result = 0;
         try
         {
            // Only removal states touch the driver; Install, Upgrade and Repair are logged and
            // skipped.
            switch (this._action)
            {
               case SetupAction.Uninstall:
               case SetupAction.Upgrading:
                  {
                     _callback.WriteLog(string.Format("Performing setup action (Action={0})", this._action));

                     bool rebootNeeded;
                     DriverUninstall(out rebootNeeded);
                     if (rebootNeeded)
                     {
                        // 3010 is the Windows code for success with a reboot required, returned to
                        // the caller instead of 0.
                        result = 3010;
                     }
                     
                     // Runs even when driver removal failed, because DriverUninstall logs its
                     // errors and does not rethrow them.
                     RemoveRegistryEntries();
                  }
                  break;

               default:
                  _callback.WriteLog(string.Format("Setup action is not supported (Action={0})", this._action));
                  break;
            }
         }
         catch (System.Exception ex)
         {
            this._callback.ShowError(ex.Message);
            throw ex;
         }
         return result;
      }

      public int RollbackInstall()
      {
         // Rollback will be performed after successfull rollback of service installation
         _callback.WriteLog("Skip action.");
         return 0;
      }

      public int RollbackRemove()
      {
         _callback.WriteLog("Skip action.");
         return 0;
      }

      public void Serialize(VmSerializator serializer)
      {
         try
         {
            // The value goes through an int by reference, so the same code saves _action and
            // restores it from the serializer.
            int action = (int)this._action;
            serializer.SerializeMember(ref action);
            this._action = (SetupAction)action;
         }
         catch (System.Exception ex)
         {
            throw ex;
         }
      }

      public void SetCallback(ISetupCallback callback)
      {
         this._callback = callback;
      }

      private void DriverUninstall(out bool reboot)
      {
         reboot = false;
         try
         {
            DriverInstaller driverInstaller = new DriverInstaller();
            int count;
            // Removes every present device carrying this hardware ID and then the OEM INF files of
            // their compatible drivers. count and reboot keep their zero and false values unless
            // the device pass returns 0.
            uint result = driverInstaller.Uninstall(CylenoVirtualVolumeHwId, out count, out reboot);
            if (0 == result)
            {
               // For example, count 2 with reboot false logs that 2 devices were removed; with
               // reboot true it asks for a restart.
               if (0 == count)
               {
                  _callback.WriteLog("No devices were removed.");
               }
               else if (!reboot)
               {
                  _callback.WriteLog(string.Format("{0} device(s) has been removed.", count));
               }
               else
               {
                  _callback.WriteLog(string.Format("The {0} device(s) are ready to be removed. To remove the devices, reboot the system.", count));
               }
            }
            else
            {
               // Win32Exception turns the Win32 error number into its system message text.
               string message = new System.ComponentModel.Win32Exception((int)result).Message;
               _callback.WriteLog(string.Format("Error has occured: {0}", message));
            }
         }
         catch (System.Exception ex)
         {
            // Exceptions are only logged, so a driver failure never stops the removal.
            _callback.WriteLog(string.Format("Error has occured: {0}", ex.Message));
         }
      }

      // HACK: Remove Cyleno Virtual Volume registry to allow the system recreate the registry
      // for the affected driver. Workaround for "0x0010000a Code: 3537184778"
      private void RemoveRegistryEntries()
      {
         try
         {
            const string regKeyName = @"SYSTEM\CurrentControlSet\services";
            _callback.WriteLog(string.Format("Opening registry key '{0}'...", regKeyName));

            // Opened writable so the subkey can be deleted; a missing key gives null and nothing
            // is deleted.
            using (Microsoft.Win32.RegistryKey registry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKeyName, true))
            {
               if (null != registry)
               {
                  const string cylenoVirtualVolumeRegKey = @"CylenoVirtualVolume";
                  _callback.WriteLog(string.Format("Deleting subkey '{0}'...", cylenoVirtualVolumeRegKey));

                  // Deletes the key and everything under it; a missing subkey throws, which the
                  // catch below logs.
                  registry.DeleteSubKeyTree(cylenoVirtualVolumeRegKey);

                  _callback.WriteLog(@"Subkey was successfully deleted.");
               }
            }
         }
         catch (System.Exception ex)
         {
            _callback.WriteLog(string.Format("Error has occured: {0}", ex.Message));
         }
      }
   };
}
