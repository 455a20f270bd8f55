/*
 * Reports whether a restart is pending: true when the registry key FileRenameOperations under
 * Session Manager holds any value, and otherwise the RebootRequired answer from SystemInformation;
 * a missing or empty key falls through to that second check.
 */
using HotFix;
using Microsoft.Win32;

namespace HFWizard.Helpers
{
	public class RebootManager
	{
		public static bool IsRebootRequired()
		{
			bool bReboot = false;

			using (RegistryKey lmKey = Registry.LocalMachine.OpenSubKey(Constants.FileRenameOperationsRegPath, false))
			{
				if (null != lmKey)
				{
					bReboot = lmKey.ValueCount > 0;                    
				}
			}
			
			if (!bReboot)
			{
				ISystemInformation si = new SystemInformation() as ISystemInformation;
				if (si != null)
				{
					bReboot = si.RebootRequired;
				}
			}			

			return bReboot;
		}

		private static class Constants
		{
			internal const string FileRenameOperationsRegPath = @"SYSTEM\CurrentControlSet\Control\Session Manager\FileRenameOperations";            
		}
	}
}
