/*
 * Collects several pieces of the configurator's command-line flow: parsing of the
 * save-configuration arguments, an RSA encryptor and a DES decryptor behind IEncryptor and
 * IDecryptor, the ExecutionError exception that pairs a message with an ExecutionResult code, a
 * file-backed ExecutionOutput, and a performer that reports product versions. The Parse methods
 * consume arguments from a shared ExecutionCommandLine in sequence, so each one reads the
 * positions right after those taken by the previous parser. VersionResolver takes its arguments
 * from ExecutionManager.Parameters and writes its results as XML nodes into
 * ExecutionManager.OutputData. It also sets ExecutionManager.Warnings when an update is pending
 * elsewhere or cannot be validated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Serialization;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Common;
using Cyleno.Backup.DBManager;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Model;
using Cyleno.Backup.WmiServer.Core;
using Cyleno.EndPoint.Common;

namespace Cyleno.EndPoint.Configurator
{
   /// <summary>
   /// Arguments for the save-configuration mode; the only value carried is the encryption type to
   /// use when saving.
   /// </summary>
   internal sealed class SaveConfigurationExecutionArgs : ExecutionArgs
   {
      public readonly CryptType CryptType;

      internal SaveConfigurationExecutionArgs(CryptType cryptType) :
         base(ExecutionMode.SaveConfiguration)
      {
         CryptType = cryptType;
      }

      public static SaveConfigurationExecutionArgs Parse(ExecutionCommandLine commandLine)
      {
         // Passes ExecutionError.InvalidExecutionParam and 0 to TryGetNextInt32. The cast to
         // CryptType does not check that the number names a defined member, so any integer passes
         // through unchanged.
         var cryptType = (CryptType)commandLine.TryGetNextInt32(ExecutionError.InvalidExecutionParam, 0);
         return new SaveConfigurationExecutionArgs(cryptType);
      }
   }

   /// <summary>
   /// Encrypts with an RSA public key that RSAHelper.ReadKeyFromStream parses from raw bytes; the
   /// key is imported once here and reused by every Encrypt call until Dispose.
   /// </summary>
   internal sealed class RSAEncryptor : IEncryptor
   {
      private readonly bool _oaep;
      private readonly System.Security.Cryptography.RSACryptoServiceProvider _provider;

      public RSAEncryptor(byte[] publicKey, int keySize, bool oaep)
      {
         _oaep = oaep;

         var stream = new MemoryStream(publicKey);

         var keyInfo = new System.Security.Cryptography.RSAParameters();
         RSAHelper.ReadKeyFromStream(stream, ref keyInfo);

         // The provider is created with keySize, and ImportParameters then replaces its key with
         // the one read from publicKey.
         _provider = new System.Security.Cryptography.RSACryptoServiceProvider(keySize);
         _provider.ImportParameters(keyInfo);
      }

      public void Dispose()
      {
         _provider.Dispose();
      }

      public byte[] Encrypt(byte[] decryptedData)
      {
         // With _oaep true the provider uses OAEP padding, otherwise PKCS#1 v1.5. Input longer
         // than the key size and padding allow makes the provider throw CryptographicException.
         return _provider.Encrypt(decryptedData, _oaep);
      }

      public CryptType Type { get { return CryptType.RSAFreak; } }
   }

   /// <summary>
   /// Decrypts DES data using a key and IV given as two 64-bit integers; the provider and its
   /// decryptor transform are built once and released together through _disposables.
   /// </summary>
   internal sealed class DesDecryptor : IDecryptor
   {
      private readonly System.Security.Cryptography.ICryptoTransform _decryptionTransform;

      /// <summary>
      /// Uses built-in key and vector constants, so it only decrypts data encrypted with that same
      /// pair.
      /// </summary>
      public static DesDecryptor CreateTemp()
      {
         return new DesDecryptor(12382257655957597175UL, 6596153987748528712UL);
      }

      /// <summary>
      /// Owns the provider and the transform so that one Dispose call releases both; the capacity
      /// of 2 matches those two objects.
      /// </summary>
      private readonly CDisposableList _disposables = new CDisposableList(2, false);

      public DesDecryptor(ulong desKey, ulong desVector)
      {
         // BitConverter.GetBytes yields 8 bytes in machine byte order, which is the DES key and
         // block size.
         var key = BitConverter.GetBytes(desKey);
         var vector = BitConverter.GetBytes(desVector);

         var provider = _disposables.Add(new System.Security.Cryptography.DESCryptoServiceProvider());
         // With zero padding the input must be a multiple of 8 bytes. Decryption does not strip
         // padding, so the result can end with zero bytes that were added during encryption.
         provider.Padding = System.Security.Cryptography.PaddingMode.Zeros;

         _decryptionTransform = _disposables.Add(provider.CreateDecryptor(key, vector));
      }

      public void Dispose()
      {
         _disposables.Dispose();
      }

      public byte[] Decrypt(byte[] encryptedData)
      {
         using (var memoryStream = new MemoryStream(encryptedData))
         using(var decryptedStream = new MemoryStream(1024))
         using (var cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, _decryptionTransform,
                                                            System.Security.Cryptography.CryptoStreamMode.Read))
         {
            // Draining the CryptoStream runs the final block through the shared transform; ToArray
            // then returns only the bytes written, not the 1024-byte initial capacity.
            cryptoStream.CopyTo(decryptedStream);
            return decryptedStream.ToArray();
         }
      }

      public CryptType Type { get { return CryptType.Des; } }
   }

   /// <summary>
   /// Exception carrying an ExecutionResult code next to its message; the static factories fix the
   /// code and wording for each failure kind.
   /// </summary>
   internal sealed class ExecutionError : Exception
   {
      public readonly ExecutionResult ExecutionResult;

      /// <summary>
      /// message is a composite format string filled by string.Format, so literal braces in it must
      /// be doubled or Format throws FormatException.
      /// </summary>
      public ExecutionError(ExecutionResult executionResult, string message, params object[] args) :
         base(string.Format(message, args))
      {
         ExecutionResult = executionResult;
      }

      public ExecutionError(ExecutionResult executionResult, Exception innerException, string message, params object[] args) :
         base(string.Format(message, args), innerException)
      {
         ExecutionResult = executionResult;
      }

      /// <summary>
      /// Key for ExecutionResult in serialized data; the serialization constructor and
      /// GetObjectData must both use it.
      /// </summary>
      private const string ExitCodeTag = "ExitCode";
      public ExecutionError(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
         base(info, context)
      {
         // GetInt32 converts the stored enum value back to its integer, which is then cast back to
         // ExecutionResult.
         ExecutionResult = (ExecutionResult)info.GetInt32(ExitCodeTag);
      }

      public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      {
         base.GetObjectData(info, context);
         info.AddValue(ExitCodeTag, ExecutionResult);
      }

      public static ExecutionError UnexpectedError(Exception ex)
      {
         return new ExecutionError(ExecutionResult.UnexpectedError, ex, "Program encountered an unexpected error, see application log for details.");
      }

      public static ExecutionError UnexpectedWarning(string message)
      {
         // message is passed as the argument to "{0}", so braces inside it are copied literally
         // rather than parsed.
         return new ExecutionError(ExecutionResult.UnexpectedWarning, "Warning: {0}", message);
      }

      /// <summary>
      /// A call with only a message binds to the single-string overload above, because C# prefers
      /// the non-params form. This overload runs only when args are given, and then message itself
      /// is the format string.
      /// </summary>
      public static ExecutionError UnexpectedWarning(string message, params object[] args)
      {
         return new ExecutionError(ExecutionResult.UnexpectedWarning, "Warning: " + message, args);
      }

      public static ExecutionError NotSupportedFeature(string message, params object[] args)
      {
         return new ExecutionError(ExecutionResult.NotSupportedFeature, message, args);
      }

      public static ExecutionError CanceledByUser()
      {
         return new ExecutionError(ExecutionResult.CanceledByUser, "Operation was canceled by user.");
      }

      public static ExecutionError NotEnoughCommandLineArguments(int index, int count)
      {
         // index is zero-based and shown plus one; for example index 2 with count 2 yields "3 out
         // of 2 specified", meaning a third argument was requested when only two exist.
         return new ExecutionError(ExecutionResult.InvalidExecutionParams, "Not enough command line arguments: {0} out of {1} specified.", (index + 1), count);
      }

      public static ExecutionError InvalidExecutionMode(ExecutionMode mode)
      {
         return new ExecutionError(ExecutionResult.InvalidExecutionParams, "Invalid execution mode: {0}.", mode);
      }

      public static ExecutionError InvalidExecutionMode(Exception ex, string mode)
      {
         return new ExecutionError(ExecutionResult.InvalidExecutionParams, ex, "Invalid execution mode: {0}.", mode);
      }

      public static ExecutionError InvalidExecutionIOType(ExecutionIOKind kind)
      {
         return new ExecutionError(ExecutionResult.InvalidExecutionParams, "Invalid execution IO kind: {0}.", kind);
      }

      public static ExecutionError InvalidExecutionIOType(Exception ex, string type)
      {
         return new ExecutionError(ExecutionResult.InvalidExecutionParams, ex, "Invalid execution IO type: {0}.", type);
      }

      public static ExecutionError InvalidExecutionIOSpecial(ExecutionIOSpecial special)
      {
         return new ExecutionError(ExecutionResult.InvalidExecutionParams, "Invalid execution IO special: {0}.", special);
      }

      public static ExecutionError InvalidExecutionIOSpecial(Exception ex, string special)
      {
         return new ExecutionError(ExecutionResult.InvalidExecutionParams, ex, "Invalid execution IO special: {0}.", special);
      }

      public static ExecutionError InvalidExecutionParam(Exception ex, string type)
      {
         return new ExecutionError(ExecutionResult.InvalidExecutionParams, ex, "Invalid execution parameter: {0}.", type);
      }

      public static ExecutionError FailedToPerform(Exception ex)
      {
         return new ExecutionError(ExecutionResult.FailedToPerform, ex, "Failed to perform the operation.");
      }

      public static ExecutionError JobNotFound()
      {
         return new ExecutionError(ExecutionResult.JobNotFound, "Endpoint Backup Job not found.");
      }

      public static ExecutionError FailedToSaveConfig(Exception ex)
      {
         return new ExecutionError(ExecutionResult.FailedToSaveConfig, ex, "Failed to save the job config.");
      }

      public static ExecutionError FailedToLoadConfig(Exception ex)
      {
         return new ExecutionError(ExecutionResult.FailedToLoadConfig, ex, "Failed to load the job config.");
      }

      public static ExecutionError FailedToStartJob(string reason)
      {
         return new ExecutionError(ExecutionResult.FailedToLoadConfig, "Failed to start backup: " + reason);
      }

      public static ExecutionError InvalidJobConfiguration(Exception ex)
      {
         return new ExecutionError(ExecutionResult.InvalidJobConfiguration, ex, "Invalid job configuration.");
      }

      public static ExecutionError InvalidJobConfiguration(string message)
      {
         return new ExecutionError(ExecutionResult.InvalidJobConfiguration, "Invalid job configuration: {0}", message);
      }
   }

   /// <summary>
   /// Writes one execution result to the file at FileName. Each write creates a missing parent
   /// directory and then replaces the whole file, so only the last value written remains.
   /// </summary>
   internal sealed class FileExecutionOutput : ExecutionOutput
   {
      public readonly string FileName;

      public FileExecutionOutput(string fileName) :
         base(ExecutionIOKind.File)
      {
         FileName = fileName.CheckArgumentNullOrEmptyException("fileName");
      }

      public static FileExecutionOutput Parse(ExecutionCommandLine commandLine)
      {
         // Consumes exactly one argument, the target path.
         var fileName = commandLine.GetNextArgument();

         return new FileExecutionOutput(fileName);
      }

      protected override void WriteBinaryInt32(int value)
      {
         var parentDir = Directory.GetParent(FileName);
         if (!parentDir.Exists)
         {
            parentDir.Create();
         }

         // File.Create truncates an existing file; BinaryWriter stores the value as 4
         // little-endian bytes.
         using (var writer = new BinaryWriter(File.Create(FileName)))
         {
            writer.Write(value);
         }
      }

      protected override void WriteTextInt32(int value)
      {
         var parentDir = Directory.GetParent(FileName);
         if (!parentDir.Exists)
         {
            parentDir.Create();
         }

         // Invariant culture keeps the digits independent of the machine's locale; for example -5
         // is always written as "-5".
         File.WriteAllText(FileName, value.ToString(CultureInfo.InvariantCulture));
      }

      protected override void WriteBinaryString(string value)
      {
         var parentDir = Directory.GetParent(FileName);
         if (!parentDir.Exists)
         {
            parentDir.Create();
         }

         using (var writer = new BinaryWriter(File.Create(FileName)))
         {
            // BinaryWriter.Write(string) puts a 7-bit encoded length before the UTF-8 bytes; for
            // example "abc" becomes the bytes 0x03, 'a', 'b', 'c'.
            writer.Write(value);
         }
      }

      protected override void WriteAllText(string value)
      {
         var parentDir = Directory.GetParent(FileName);
         if (!parentDir.Exists)
         {
            parentDir.Create();
         }

         File.WriteAllText(FileName, value);
      }

      protected override void WriteDataAsBinary(byte[] data)
      {
         var parentDir = Directory.GetParent(FileName);
         if (!parentDir.Exists)
         {
            parentDir.Create();
         }

         using (var writer = new BinaryWriter(File.Create(FileName)))
         {
            // A 4-byte length comes first, then the raw bytes, so a 3-byte array produces a 7-byte
            // file; a reader must read the length before the payload.
            writer.Write(data.Length);
            writer.Write(data, 0, data.Length);
         }
      }

      protected override void WriteDataAsText(byte[] data)
      {
         var parentDir = Directory.GetParent(FileName);
         if (!parentDir.Exists)
         {
            parentDir.Create();
         }

         // Text form is Base64; for example the bytes 1, 2, 3 are written as "AQID".
         File.WriteAllText(FileName, Convert.ToBase64String(data));
      }
   }

   /// <summary>
   /// Reports the installed product version and any available update as XML nodes in the execution
   /// manager's output.
   /// </summary>
   internal sealed class VersionResolver : IPerformer
   {
      private readonly LogScope Log = LogScope.TypePrefix<VersionResolver>();

      private readonly ExecutionManager _executionManager;
      private readonly ResolveVersionExecutionArgs _executionArgs;

      public VersionResolver(ExecutionManager executionManager)
      {
         Log.Message("Initialization.");

         _executionManager = executionManager.CheckArgumentNullException("executionManager");
         // Parameters must be a ResolveVersionExecutionArgs instance, otherwise the cast throws
         // InvalidCastException at construction.
         _executionArgs = (ResolveVersionExecutionArgs)_executionManager.Parameters;
      }

      public void Perform()
      {
         Log.Message("Performing...");
         // The stop handle is checked before the updater is created and again after the installed
         // version is written, so a stop request is noticed between these steps.
         _executionManager.CheckStopHandle();

         using (var updater = new CProductUpdater(SProduct.Instance, new CLocalProductUpdateDataProvider(CDBManager.Instance)))
         {
            updater.IgnoreDowloaderAvailability = true;

            WriteVersion("Current", updater.VersionResolver.ResolveInstalledVersion());
            _executionManager.CheckStopHandle();

            // A null action means no update step is reported, and only the Current node is
            // written.
            var action = updater.AskUserForAction();
            var warnings = new List<Exception>();
            if (action != null)
            {
               WriteVersion("Update", action.UpdateInfo.Version);

               var updateInfoInput = new CInputXmlData("UpdateInfo");
               updateInfoInput.SetString("Url", action.UpdateInfo.Url);

               // Only the three wait-on-another-process types and CheckCachedUpdate add warnings;
               // any other action type produces just the Update and UpdateInfo nodes.
               switch (action.Type)
               {
                  case EProductUpdateActionType.WaitAotherProcessCache:
                  case EProductUpdateActionType.WaitAotherProcessDownload:
                  case EProductUpdateActionType.WaitAotherProcessInstall:
                     warnings.Add(ExecutionError.UnexpectedWarning("{0} in progress...", action.Type));
                     break;

                  case EProductUpdateActionType.CheckCachedUpdate:
                     warnings.Add(ExecutionError.UnexpectedWarning("Unable to validate the update.", action.Type));
                     break;
               }
               _executionManager.OutputData.InjectChild(updateInfoInput);
            }

            // When there are no warnings the property is left untouched, so any value set earlier
            // on the execution manager is kept.
            if (warnings.Count > 0)
            {
               _executionManager.Warnings = warnings.ToArray();
            }
         }

         Log.Message("Operation completed successfully.");
      }

      /// <summary>
      /// Writes the version twice into one node, as a string and through VersionHelper.ToXmlData. A
      /// null version throws NullReferenceException on ToString.
      /// </summary>
      private void WriteVersion(string nodeName, Version version)
      {
         var xmlNode = new CInputXmlData(nodeName);
         xmlNode.SetString("Version", version.ToString());
         VersionHelper.ToXmlData(version, xmlNode);

         _executionManager.OutputData.InjectChild(xmlNode);
      }
   }
}
