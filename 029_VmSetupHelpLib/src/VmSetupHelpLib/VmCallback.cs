using System;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using VmManagedSetupLib;

namespace VmSetupHelpLib {
	public class VmCallback : VmSetupHelpLib.ISetupCallback {
		/// <summary>
		/// Handle of MSI installer
		/// </summary>
		protected int m_handle;
		/// <summary>
		/// Handle of window. Used for interacting with user through GUI
		/// </summary>
		protected int m_window;
		/// <summary>
		/// Function for process messages in MSI custom action
		/// </summary>
		/// <param name="hInstall">Handle of MSI</param>
		/// <param name="eMessageType">type of msi message</param>
		/// <param name="hRecord">Record handle</param>
		/// <returns>Message result. Reference to product documentation</returns>
		[DllImport("msi.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = false )]
		static extern private int MsiProcessMessage( IntPtr hInstall, INSTALLMESSAGE eMessageType, IntPtr hRecord);
		/// <summary>
		/// Get MSI handle
		/// </summary>
		public IntPtr Handle {
			get {
				return GetMsiHandle();
			}
		}
		/// <summary>
		/// Get Window handle
		/// </summary>
		public IntPtr Window {
			get {
				return GetWindowHandle();
			}
		}
		/// <summary>
		/// Set MSI handle 
		/// </summary>
		public void SetMsiHandle( Int32 handle ) {
			m_handle = handle;
		}
		/// <summary>
		/// Set Window handle
		/// </summary>
		public void SetWindowHandle( Int32 window ) {
			m_window = window;
		}
		/// <summary>
		/// Get MSI handle
		/// </summary>
		/// <returns>Handle</returns>
		public IntPtr GetMsiHandle() {
			// The stored 32-bit value is widened to a pointer on every call, so SetMsiHandle must
			// be called before any property or message operation.
			return new IntPtr( m_handle );
		}
		/// <summary>
		/// Get MSI Window
		/// </summary>
		/// <returns>Handle of active window</returns>
		public IntPtr GetWindowHandle() {
			return new IntPtr( m_window );
		}
		/// <summary>
		/// Get MSI property
		/// </summary>
		/// <param name="propName">Name of property</param>
		/// <returns>Property value</returns>
		public string GetProperty( string propName ) {
			string result = string.Empty;

			// Dettach runs before Dispose so the wrapper does not close the session handle this
			// object does not own.
			using ( VmManagedSetupLib.VmMsiInstall ms = new VmManagedSetupLib.VmMsiInstall( Handle ) ) {
				try {
					result = ms.GetProperty( propName );
				}
				finally {
					ms.Dettach();
				}
			}
			return result;
		}
		/// <summary>
		/// Set MSI property
		/// </summary>
		/// <param name="propName">Name of property to set</param>
		/// <param name="propValue">Value of property to set</param>
		public void SetProperty( string propName, string propValue ) {
			using ( VmManagedSetupLib.VmMsiInstall installer = new VmManagedSetupLib.VmMsiInstall( Handle ) ) {
				try {
					installer.SetProperty( propName, propValue );
				}
				finally {
					installer.Dettach();
				}
			}
		}
		/// <summary>
		/// Show Installshild. Working in all modes without UI. But not so flexible as property.
		/// </summary>
		/// <param name="msgtype">Type of Installshield messages (MsiBox or something else)</param>
		/// <param name="message">Message for user</param>
		private DialogResult ShowInstallShieldMessageBox(long msgtype, string message) {
			// None doubles as "not shown": any failure, including ProcessMessage throwing on -1,
			// is swallowed and reported as None so callers fall back to their own dialog.
			DialogResult result = DialogResult.None;
			try {
				using ( VmManagedSetupLib.VmMsiRecord record = new VmManagedSetupLib.VmMsiRecord() ) {
					record.Create( 1 );
					record.SetString( 0, message );
					// The MessageBoxButtons and MessageBoxIcon values share the low bits of the
					// installer message and are combined with the user-message type 0x03000000.
					result = (DialogResult)this.ProcessMessage( Handle, (VmManagedSetupLib.INSTALLMESSAGE)(0x03000000 | (Int32)msgtype), record.Handle );
				}
			}
			catch {}
			return result;
		}
		/// <summary>
		/// UILevel 2 is the no-UI level, where no fallback window may be shown.
		/// </summary>
		private bool CheckSilentMode() {
			String uiLevel = GetProperty("UILevel");
			// The check is an exact text match, so an empty or unset property counts as not
			// silent.
			return uiLevel.Equals( "2" );
		}

		/// <summary>
		/// Standard message dialogs
		/// </summary>
		/// <param name="message">Message</param>
		public virtual void ShowError(string message) {
			Int64 msgType = (Int64)MessageBoxIcon.Error; // MsgBox provides message window instead of GUI
			DialogResult result = ShowInstallShieldMessageBox(msgType, message);
			// The fallback dialog appears only when the installer showed nothing and the install
			// is not silent.
			if ( result == DialogResult.None && ( !this.CheckSilentMode() ) ) {
				string productName = GetProperty("ProductName");
				SetupMessageBox.ShowError(Window, message, productName);
			}
		}
		/// <summary>
		/// Show Question dialog
		/// </summary>
		/// <param name="message">Message</param>
		/// <returns>DialogResult</returns>
		public virtual DialogResult ShowQuestion(string message) {
			DialogResult result = DialogResult.None;
			Int64 msgType = (Int64)MessageBoxButtons.YesNo | (Int64)MessageBoxIcon.Question; // MsgBox provides message window instead of GUI
			result = ShowInstallShieldMessageBox(msgType, message);
			// In silent mode the result stays None, which the overloads that take defDR turn into
			// their default.
			if ( result == DialogResult.None && ( !this.CheckSilentMode() ) ) {
				string productName = GetProperty("ProductName");
				result = SetupMessageBox.ShowQuestion(Window, message, productName);
			}
			return result;
		}
		/// <summary>
		/// Show Question dialog with default DialogResult
		/// </summary>
		/// <param name="message">Message to show</param>
		/// <param name="defDR">Default result for returning. Using for support Installshield functionality</param>
		public virtual DialogResult ShowQuestion(string message, DialogResult defDR ) {
			// Only None is replaced; an answer from the installer or the dialog is returned
			// unchanged.
			DialogResult result = ShowQuestion( message );
			if ( result == DialogResult.None ) {
				result = defDR;
			}
			return result;
		}
		/// <summary>
		/// Show Warning dialog
		/// </summary>
		/// <param name="message">Message</param>
		/// <returns>DialogResult</returns>
		public virtual DialogResult ShowWarningQuestion(string message) {
			DialogResult result = DialogResult.None;
			Int64 msgType = (Int64)MessageBoxButtons.YesNo | (Int64)MessageBoxIcon.Warning; // MsgBox provides message window instead of GUI
			result = ShowInstallShieldMessageBox(msgType, message);
			if ( result == DialogResult.None && ( !this.CheckSilentMode() ) ) {
				string productName = GetProperty("ProductName");
				result = SetupMessageBox.ShowWarningQuestion(Window, message, productName);
			}
			return result;
		}
		/// <summary>
		/// Show Warning Question dialog with default DialogResult
		/// </summary>
		/// <param name="message">Message to show</param>
		/// <param name="defDR">Default result for returning. Using for support Installshield functionality</param>
		public virtual DialogResult ShowWarningQuestion(string message, DialogResult defDR ) {
			DialogResult result = ShowWarningQuestion( message );
			if ( result == DialogResult.None ) {
				result = defDR;
			}
			return result;
		}
		/// <summary>
		/// Show Error Retry Cancel dialog
		/// </summary>
		/// <param name="message">Message</param>
		/// <returns>DialogResult</returns>
		public virtual DialogResult ShowErrorRetryCancel(string message) {
			DialogResult result = DialogResult.None;
			Int64 msgType = (Int64)MessageBoxButtons.RetryCancel | (Int64)MessageBoxIcon.Error; // MsgBox provides message window instead of GUI
			result = ShowInstallShieldMessageBox(msgType, message);
			if ( result == DialogResult.None && ( !this.CheckSilentMode() ) ) {
				string productName = GetProperty("ProductName");
				result = SetupMessageBox.ShowErrorRetryCancel(Window, message, productName);
			}
			return result;
		}
		/// <summary>
		/// Show Error Retry Cancel dialog with default DialogResult
		/// </summary>
		/// <param name="message">Message to show</param>
		/// <param name="defDR">Default result for returning. Using for support Installshield functionality</param>
		public virtual DialogResult ShowErrorRetryCancel(string message, DialogResult defDR ) {
			DialogResult result = ShowErrorRetryCancel( message );
			if ( result == DialogResult.None ) {
				result = defDR;
			}
			return result;
		}
		/// <summary>
		/// Show custom Message Box
		/// </summary>
		/// <param name="message">Message</param>
		/// <param name="btns">Buttons to show</param>
		/// <param name="icon">Icon on form</param>
		/// <returns>DialogResult</returns>
		public DialogResult ShowMessageBox(string message, MessageBoxButtons btns, MessageBoxIcon icon) {
			DialogResult result = DialogResult.None;
			Int64 msgButtons = (Int64)btns;
			Int64 msgIcon = (Int64)icon;
			// Example: OKCancel (1) combined with Warning (0x30) gives 0x31.
			Int64 msgType = msgButtons | msgIcon;
			result =  ShowInstallShieldMessageBox(msgType, message);
			if ( result == DialogResult.None && ( !this.CheckSilentMode() ) ) {
				string productName = GetProperty("ProductName");
				result = SetupMessageBox.Show( Window, message, productName, btns, icon);
			}
			return result;
		}
		/// <summary>
		/// Show custom Message Box with default DialogResult
		/// </summary>
		/// <param name="message">Message to show</param>
		/// <param name="btns">Buttons to show</param>
		/// <param name="icon">Icon on form</param>
		/// <param name="defDR">Default result for returning. Using for support Installshield functionality</param>
		public DialogResult ShowMessageBox(string message, MessageBoxButtons btns, MessageBoxIcon icon, DialogResult defDR) {
			DialogResult result = ShowMessageBox( message, btns, icon );
			if ( result == DialogResult.None ) {
				result = defDR;
			}
			return result;
		}

		/// <summary>
		/// Write log line.
		/// </summary>
		public virtual void WriteLog(string log) {
			// The log text goes through the tokenizer before it is sent, so the compiled text is
			// what is written to the log.
			Cyleno.Backup.Tokenizer.TokenLexer lexer = new Cyleno.Backup.Tokenizer.TokenLexer( log );
			Cyleno.Backup.Tokenizer.TokenParser parser = new Cyleno.Backup.Tokenizer.TokenParser( lexer );
			String outLog = Cyleno.Backup.Tokenizer.TokenCompiler.Compile( parser );
			using ( VmManagedSetupLib.VmMsiRecord record = new VmManagedSetupLib.VmMsiRecord() ) {
				record.Create( 1 );
				record.SetString( 0, outLog );
				// Message type 0x04000000 is passed as is with a one-field record whose field 0
				// holds the text.
				ProcessMessage( Handle, (VmManagedSetupLib.INSTALLMESSAGE)0x04000000, record.Handle );
			}
		}
		/// <summary>
		/// Proccess message using callback
		/// </summary>
		/// <returns>Process result</returns>
		private int ProcessMessage( IntPtr hInstall, INSTALLMESSAGE msg, IntPtr hRec) {
			int result = MsiProcessMessage( hInstall, msg, hRec);
			// -1 is treated as an invalid argument and thrown; callers of the dialog helpers catch
			// it and read it as None.
			if (-1 == result) {
				throw new ArgumentException();
			}
			return result;
		}
	}
}
