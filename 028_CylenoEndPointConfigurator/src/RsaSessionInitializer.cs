/*
 * Creates a new 4096-bit RSA key pair for a session and splits it. The public half is serialized
 * with RSAHelper and returned base64-encoded in the output data under "Key". The private half is
 * serialized the same way, encrypted with the CurrentUser data-protection scope, and written to a
 * file chosen from the execution id. The stop handle is checked before each of these steps, so a
 * stop request can end the run between them.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Annotations;

namespace Cyleno.EndPoint.Configurator
{
	internal sealed class RsaSessionInitializer : IPerformer
	{
		private readonly LogScope Log = LogScope.TypePrefix<RsaSessionInitializer>();

		private readonly ExecutionManager _executionManager;

		private readonly InitializeRsaSessionExecutionArgs _executionArgs;

		public RsaSessionInitializer([NotNull] ExecutionManager executionManager)
		{
			Log.Message("Initialization.");
			_executionManager = Exceptions.CheckArgumentNullException(executionManager, "executionManager");
			// Parameters must be InitializeRsaSessionExecutionArgs, or the cast throws
			// InvalidCastException at construction.
			_executionArgs = (InitializeRsaSessionExecutionArgs)_executionManager.Parameters;
		}

		public void Perform()
		{
			Log.Message("Performing...");
			_executionManager.CheckStopHandle();
			using (RSACryptoServiceProvider rSACryptoServiceProvider = new RSACryptoServiceProvider(4096))
			{
				// One buffer serves both exports; SerializeKey empties it each time, so the public
				// key never shares bytes with the private one.
				using (MemoryStream buff = new MemoryStream(1024))
				{
					ReturnPublicKey(rSACryptoServiceProvider, buff);
					// This runs after the public key is already in the output data, so a failure
					// here still leaves the "Key" value set.
					StorePrivateKey(rSACryptoServiceProvider, buff);
				}
			}
			Log.Message("Operation completed successfully.");
		}

		private void ReturnPublicKey(RSACryptoServiceProvider rsa, MemoryStream buff)
		{
			_executionManager.CheckStopHandle();
			byte[] value = SerializeKey(rsa.ExportParameters(includePrivateParameters: false), buff);
			_executionManager.OutputData.SetString("Key", Convert.ToBase64String(value));
		}

		private void StorePrivateKey(RSACryptoServiceProvider rsa, MemoryStream buff)
		{
			_executionManager.CheckStopHandle();
			byte[] stream = SerializeKey(rsa.ExportParameters(includePrivateParameters: true), buff);
			using (ProtectedDataEncryptor protectedDataEncryptor = new ProtectedDataEncryptor(DataProtectionScope.CurrentUser))
			{
				stream = protectedDataEncryptor.Encrypt(stream);
			}
			FileExecutionOutput fileExecutionOutput = SpecialPaths.ProvideRsaPrivateKeyOutput(_executionArgs.Id);
			fileExecutionOutput.WriteData(stream);
		}

		private static byte[] SerializeKey(RSAParameters key, MemoryStream buff)
		{
			// Resetting the length discards the previous key's bytes, because ToArray copies
			// everything up to the length and a shorter second write would otherwise leave old
			// data at the end.
			buff.SetLength(0L);
			RSAHelper.WriteKeyToStream(buff, ref key);
			return buff.ToArray();
		}
	}
}
