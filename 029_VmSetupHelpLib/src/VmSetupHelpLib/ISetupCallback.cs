using System;
using System.Windows.Forms;

namespace VmSetupHelpLib {
	/// <summary>
	/// Interface for callback in Windows Installer Custom Action rising
	/// </summary>
	public interface ISetupCallback {
		/// <summary>
		/// Set Windows Installer handle
		/// </summary>
		void SetMsiHandle( Int32 handle );
		/// <summary>
		/// Set window handle
		/// </summary>
		void SetWindowHandle( Int32 handle );
		/// <summary>
		/// Returns MSI handle
		/// </summary>
		/// <returns>Handle</returns>
		IntPtr GetMsiHandle();
		/// <summary>
		/// Get installation property
		/// </summary>
		/// <param name="propName">Property name</param>
		/// <returns>Value</returns>
		string GetProperty(string propName);
		/// <summary>
		/// Set installation property
		/// </summary>
		/// <param name="propName">Property name</param>
		/// <param name="propValue">Property value</param>
		void SetProperty(string propName, string propValue);
		/// <summary>
		/// Show error message window to the custom action user
		/// </summary>
		/// <param name="message">Message to show</param>
		void ShowError(string message);
		/// <summary>
		/// Show Question dialog
		/// </summary>
		/// <param name="message">Message</param>
		/// <returns>DialogResult.No or DialogResult.Yes</returns>
		DialogResult ShowQuestion(string message);
		/// <summary>
		/// Show Question dialog
		/// </summary>
		/// <param name="message">Message</param>
		/// <param name="defDR">Default DialogResult</param>
		/// <returns>DialogResult</returns>
		DialogResult ShowQuestion(string message, DialogResult defDR);
		/// <summary>
		/// Show Warning dialog
		/// </summary>
		/// <param name="message">Message</param>
		/// <returns>DialogResult.No or DialogResult.Yes</returns>
		DialogResult ShowWarningQuestion(string message);
		/// <summary>
		/// Show Warning dialog
		/// </summary>
		/// <param name="message">Message</param>
		/// <param name="defDR">Default DialogResult</param>
		/// <returns>DialogResult</returns>
		DialogResult ShowWarningQuestion(string message, DialogResult defDR);
		/// <summary>
		/// Show Error Retry Cancel dialog
		/// </summary>
		/// <param name="message">Message</param>
		/// <returns>DialogResult.Retry or DialogResult.Cancel</returns>
		DialogResult ShowErrorRetryCancel(string message);
		/// <summary>
		/// Show Error Retry Cancel dialog
		/// </summary>
		/// <param name="message">Message</param>
		/// <param name="defDR">Default DialogResult</param>
		/// <returns>DialogResult.Retry or DialogResult.Cancel</returns>
		DialogResult ShowErrorRetryCancel(string message,DialogResult defDR);
		/// <summary>
		/// Show custom Message Box
		/// </summary>
		/// <param name="message">Message</param>
		/// <param name="btns">Buttons to show</param>
		/// <param name="icon">Icon on form</param>
		/// <returns>DialogResult</returns>
		DialogResult ShowMessageBox(string message, MessageBoxButtons btns, MessageBoxIcon icon);
		/// <summary>
		/// Show custom Message Box with default DialogResult
		/// </summary>
		/// <param name="message">Message</param>
		/// <param name="btns">Buttons to show</param>
		/// <param name="icon">Icon on form</param>
		/// <param name="defDR">Default DialogResult</param>
		/// <returns>DialogResult</returns>
		DialogResult ShowMessageBox(string message, MessageBoxButtons btns, MessageBoxIcon icon, DialogResult defDR);
		/// <summary>
		/// Write to log
		/// </summary>
		/// <param name="log">Message to log</param>
		void WriteLog(string log);
	}
}
