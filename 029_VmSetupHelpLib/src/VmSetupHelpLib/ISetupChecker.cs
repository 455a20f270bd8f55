namespace VmSetupHelpLib {
	/// <summary>
	/// Checking operation conditions. Using before main action for removing wrong using of extension
	/// </summary>
	public interface ISetupChecker {
		/// <summary>
		/// Set Callback for using Windows Installer API
		/// </summary>
		/// <param name="callback">ISetupCallback instance</param>
		void SetCallback(ISetupCallback callback);
		/// <summary>
		/// Check conditions
		/// </summary>
		/// <returns>True in conditions are OK, False if conditions are incorrect</returns>
		bool Check();
	}
}
