namespace VmSetupHelpLib {
	/// <summary>
	/// Setup MSI extension. Using in custom action wizard.
	/// </summary>
	public interface ISetupExtension {
		/// <summary>
		/// Set MSI Callback
		/// </summary>
		void SetCallback(ISetupCallback callback);
		/// <summary>
		/// Collect data
		/// </summary>
		void Collect();
		/// <summary>
		/// Execute install action
		/// </summary>
		void ExecuteInstall();
		/// <summary>
		/// Execute remove action
		/// </summary>
		void ExecuteRemove();
		/// <summary>
		/// Commit action
		/// </summary>
		void Commit();
		/// <summary>
		/// Rollback install
		/// </summary>
		void RollbackInstall();
		/// <summary>
		/// Rollback remove
		/// </summary>
		void RollbackRemove();
		/// <summary>
		/// Serialize object
		/// </summary>
		void Serialize(VmSerializator serial);
		/// <summary>
		/// Cleanup operation
		/// </summary>
		void CleanUp();
	}
}
