/*
 * Wraps the Windows data protection calls in crypt32.dll so byte arrays can be encrypted and
 * decrypted. The public Encrypt and Decrypt both take their entropy from the same class constant,
 * so data encrypted by one can only be read back by the other. Each operation copies its inputs
 * into unmanaged buffers through InitBLOB, calls the native function, copies the result into a
 * managed array, and frees every buffer in a finally block. Any failure reaches the caller wrapped
 * in two exceptions: an inner message naming the failed step and an outer DPAPI message.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace VmSetupHelpLib {
		/// <summary>
		/// This is a helper class for accessing windows data protection API.
		/// </summary>
	public class VmCryptHelper {
		/// <summary>
		/// Internal entropy key.
		/// </summary>
		private const string s_pcszInternalKey = "<internal-entropy-key>";
		/// <summary>
		/// BLOB structure.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		internal struct DATA_BLOB {
			/// <summary>
			/// cbData is the byte count and pbData points to an unmanaged buffer of that size.
			/// </summary>
			public int cbData;
			public IntPtr pbData;
		}

		/// <summary>
		/// Prompt structure.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
		internal struct CRYPTPROTECT_PROMPTSTRUCT {
			/// <summary>
			/// cbSize must hold the marshaled size of this struct, which InitPrompt fills in before
			/// every call.
			/// </summary>
			public int cbSize;
			public int dwPromptFlags;
			public IntPtr hwndApp;
			public String szPrompt;
		}

		/// <summary>
		/// Enumeration of KeyTypes.
		/// </summary>
		private enum KeyType {
			/// <summary>
			/// Only MachineKey changes behaviour: it adds the local machine flag when encrypting.
			/// </summary>
			UserKey = 1,
			MachineKey = 2
		}

		/// <summary>
		/// Values of dwFlags.
		/// </summary>
		private const int CRYPTPROTECT_UI_FORBIDDEN = 0x1;
		private const int CRYPTPROTECT_LOCAL_MACHINE = 0x4;

		/// <summary>
		/// Declare 'CryptProtectData'.
		/// </summary>
		[DllImport("crypt32.dll", SetLastError=true, CharSet=CharSet.Auto)]
		private static extern bool CryptProtectData(
			ref DATA_BLOB pPlainText,
			String szDescription,
			ref DATA_BLOB pEntropy,
			IntPtr pReserved,
			ref CRYPTPROTECT_PROMPTSTRUCT pPrompt,
			int dwFlags,
			ref DATA_BLOB pCipherText);

		/// <summary>
		/// Declare 'CryptUnprotectData'.
		/// </summary>
		[DllImport("crypt32.dll", SetLastError=true, CharSet=CharSet.Auto)]
		private static extern bool CryptUnprotectData(
			ref DATA_BLOB pCipherText,
			ref String pszDescription,
			ref DATA_BLOB pEntropy,
			IntPtr pReserved ,
			ref CRYPTPROTECT_PROMPTSTRUCT pPrompt,
			int dwFlags,
			ref DATA_BLOB pPlainText);

		/// <summary>
		/// Always uses the machine key, the constant entropy and an empty description.
		/// </summary>
		public static byte[] Encrypt(byte[] plainByteArr) {
			KeyType keyType = KeyType.MachineKey;
			byte[] entropyByteArr = VmByteArrayHelper.GetBytesFromString(s_pcszInternalKey);
			byte[] cipherByteArr = VmCryptHelper.Encrypt(keyType, plainByteArr, entropyByteArr, "");
			return cipherByteArr;
		}

		/// <summary>
		/// The description returned by the native call is read but discarded.
		/// </summary>
		public static byte[] Decrypt(byte[] cipherByteArr) {
			byte[] entropyByteArr = VmByteArrayHelper.GetBytesFromString(s_pcszInternalKey);
			string description;
			byte[] plainByteArr = VmCryptHelper.Decrypt(cipherByteArr, entropyByteArr, out description);
			return plainByteArr;
		}

		/// <summary>
		/// Encrypt Data.
		/// </summary>
		private static byte[] Encrypt(KeyType keyType, byte[] plainTextBytes, byte[] entropyBytes, string description) {
			// Null inputs become empty arrays, so a null plaintext encrypts as zero bytes instead
			// of failing.
			if (plainTextBytes == null) {
				plainTextBytes = new byte[] {};
			}
			if (entropyBytes == null) {
				entropyBytes = new byte[] {};
			}
			if (description == null) {
				description = String.Empty;
			}

			// The blobs start with pbData set to zero, so the finally block frees only the buffers
			// that were actually allocated.
			DATA_BLOB plainTextBlob = new DATA_BLOB();
			DATA_BLOB cipherTextBlob = new DATA_BLOB();
			DATA_BLOB entropyBlob = new DATA_BLOB();
			CRYPTPROTECT_PROMPTSTRUCT prompt = new CRYPTPROTECT_PROMPTSTRUCT();
			InitPrompt(ref prompt);

			// The outer catch also catches the inner wrapped exceptions. For example, a failed
			// plaintext allocation surfaces as "DPAPI was unable to encrypt data." with "Cannot
			// initialize plaintext BLOB." as its inner exception.
			try {
				try {
					InitBLOB(plainTextBytes, ref plainTextBlob);
				}
				catch (Exception e) {
					throw new Exception("Cannot initialize plaintext BLOB.", e);
				}

				try {
					InitBLOB(entropyBytes, ref entropyBlob);
				}
				catch (Exception e) {
					throw new Exception("Cannot initialize entropy BLOB.", e);
				}

				// For MachineKey the flags are 0x1 | 0x4 = 0x5, which forbids any UI and binds the
				// data to the local machine.
				int flags = CRYPTPROTECT_UI_FORBIDDEN;
				if (keyType == KeyType.MachineKey) {
					flags |= CRYPTPROTECT_LOCAL_MACHINE;
				}

				bool success = CryptProtectData(
					ref plainTextBlob,
					description,
					ref entropyBlob,
					IntPtr.Zero,
					ref prompt,
					flags,
					ref cipherTextBlob);

				// The error code can be read here because the import declares SetLastError=true.
				if (!success) {
					int errCode = Marshal.GetLastWin32Error();
					throw new Exception(
						"CryptProtectData failed.",
						new Win32Exception(errCode));
				}

				// The cipher bytes are copied out before the finally block releases the native
				// buffer.
				byte[] cipherBytes = new byte[cipherTextBlob.cbData];
				Marshal.Copy(cipherTextBlob.pbData, cipherBytes, 0, cipherTextBlob.cbData);
				return cipherBytes;
			}
			catch (Exception e) {
				throw new Exception("DPAPI was unable to encrypt data.", e);
			}
			finally {
				if (plainTextBlob.pbData != IntPtr.Zero)
					Marshal.FreeHGlobal(plainTextBlob.pbData);

				if (cipherTextBlob.pbData != IntPtr.Zero)
					Marshal.FreeHGlobal(cipherTextBlob.pbData);

				if (entropyBlob.pbData != IntPtr.Zero)
					Marshal.FreeHGlobal(entropyBlob.pbData);
			}
		}

		/// <summary>
		/// Decrypt Data
		/// </summary>
		private static byte[] Decrypt(byte[] cipherTextBytes, byte[] entropyBytes, out string description) {
			DATA_BLOB plainTextBlob = new DATA_BLOB();
			DATA_BLOB cipherTextBlob = new DATA_BLOB();
			DATA_BLOB entropyBlob = new DATA_BLOB();
			CRYPTPROTECT_PROMPTSTRUCT prompt = new CRYPTPROTECT_PROMPTSTRUCT();
			InitPrompt(ref prompt);

			// The out parameter must be assigned before it is passed by ref to CryptUnprotectData.
			description = String.Empty;

			try {
				try {
					InitBLOB(cipherTextBytes, ref cipherTextBlob);
				}
				catch (Exception e) {
					throw new Exception("Cannot initialize ciphertext BLOB.", e);
				}

				try {
					InitBLOB(entropyBytes, ref entropyBlob);
				}
				catch (Exception e) {
					throw new Exception("Cannot initialize entropy BLOB.", e);
				}

				// Decryption passes only the UI-forbidden flag; the local machine flag is not
				// needed here.
				int flags = CRYPTPROTECT_UI_FORBIDDEN;
				bool success = CryptUnprotectData(
					ref cipherTextBlob,
					ref description,
					ref entropyBlob,
					IntPtr.Zero,
					ref prompt,
					flags,
					ref plainTextBlob);

				if (!success) {
					int errCode = Marshal.GetLastWin32Error();
					throw new Exception( "CryptUnprotectData failed.", new Win32Exception(errCode));
				}

				byte[] plainTextBytes = new byte[plainTextBlob.cbData];
				Marshal.Copy(plainTextBlob.pbData, plainTextBytes, 0, plainTextBlob.cbData);
				return plainTextBytes;
			}
			catch (Exception e) {
				throw new Exception("DPAPI was unable to decrypt data.", e);
			}
			finally {
				if (plainTextBlob.pbData != IntPtr.Zero)
					Marshal.FreeHGlobal(plainTextBlob.pbData);

				if (cipherTextBlob.pbData != IntPtr.Zero)
					Marshal.FreeHGlobal(cipherTextBlob.pbData);

				if (entropyBlob.pbData != IntPtr.Zero)
					Marshal.FreeHGlobal(entropyBlob.pbData);
			}
		}

		/// <summary>
		/// Initialize the byte array.
		/// </summary>
		private static void InitBLOB(byte[] data, ref DATA_BLOB blob) {
			// A null array is treated as empty, giving a blob with cbData 0.
			if (data == null)
				data = new byte[]{};

			// cbData is set only after the allocation check, so a failed allocation leaves the
			// length at 0.
			blob.pbData = Marshal.AllocHGlobal(data.Length);
			if (blob.pbData == IntPtr.Zero) {
				throw new Exception("Unable to allocate data buffer for BLOB structure.");
			}

			blob.cbData = data.Length;
			Marshal.Copy(data, 0, blob.pbData, data.Length);
		}

		/// <summary>
		/// Initialize prompt structure.
		/// </summary>
		private static void InitPrompt(ref CRYPTPROTECT_PROMPTSTRUCT ps) {
			// Sets no prompt flags, no owner window and no prompt text.
			ps.cbSize = Marshal.SizeOf(typeof(CRYPTPROTECT_PROMPTSTRUCT));
			ps.dwPromptFlags = 0;
			ps.hwndApp = NullPtr;
			ps.szPrompt = null;
		}

		/// <summary>
		/// NullPtr
		/// </summary>
		static private IntPtr NullPtr = ((IntPtr) ((int) 0));
	}
}
