namespace VmSetupHelpLib {
	/// <summary>
	/// Setup MSI extension. Using in custom action wizard.
	/// </summary>
	public interface ISetupExtension2 {
		/// <summary>
		/// Set MSI Callback
		/// </summary>
		void SetCallback(ISetupCallback callback);
		/// <summary>
		/// Collect data
		/// </summary>
		/// <returns>MSI custom action result</returns>
		int   Collect();
		/// <summary>
		/// Execute install action
		/// </summary>
		/// <returns>MSI custom action result</returns>
		int	ExecuteInstall();
		/// <summary>
		/// Execute remove action
		/// </summary>
		/// <returns>MSI custom action result</returns>
		int	ExecuteRemove();
		/// <summary>
		/// Commit action
		/// </summary>
		void	Commit();
		/// <summary>
		/// Rollback install
		/// </summary>
		/// <returns>MSI custom action result</returns>
		int	RollbackInstall();
		/// <summary>
		/// Rollback remove
		/// </summary>
		/// <returns>MSI custom action result</returns>
		int	RollbackRemove();
		/// <summary>
		/// Serialize object
		/// </summary>
		void	Serialize(VmSerializator serial);
		/// <summary>
		/// Cleanup operation
		/// </summary>
		void	CleanUp();
	}
}
