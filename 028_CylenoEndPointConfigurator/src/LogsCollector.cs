/*
 * Collects the endpoint logs into an archive and reports the archive's path in the output data
 * under OutputArchivePath. In Text mode it first writes a Base64 copy of the archive beside it and
 * reports that copy's path instead. In Binary mode the collected path is returned unchanged.
 */
using System; 
using System.IO;
using System.Text;
using Cyleno.Backup.Common;
using Cyleno.Endpoint.Tray.Core;
namespace Cyleno.EndPoint.Configurator
{
	internal sealed class LogsCollector : IPerformer
	{
		private const string OutputArchivePathTag = "OutputArchivePath";
		private readonly ExecutionManager _executionManager;
		private readonly CollectLogsExecutionArgs _executionArgs;
		private readonly LogScope Log = LogScope.TypePrefix<LogsCollector>();
		public LogsCollector(ExecutionManager executionManager)
		{
			this.Log.Message("Initialization.", new object[0]);
			this._executionManager = Exceptions.CheckArgumentNullException<ExecutionManager>(executionManager, "executionManager");
			this._executionArgs = (CollectLogsExecutionArgs)this._executionManager.Parameters;
		}
		public void Perform()
		{
			this.Log.Message("Performing...", new object[0]);
			this._executionManager.CheckStopHandle();
			string text;
            
            text = CLogCollector.CollectLogs();
            switch (this._executionArgs.ArchiveEncoding)
            {
                case ExecutionIOType.Binary:
                    break;
                case ExecutionIOType.Text:
                    text = this.EncodeArchive(text);
                    break;
                // Any other ExecutionIOType value stops the run with NotSupportedException before
                // anything is written to the output.
                default:
                    throw new NotSupportedException(this._executionArgs.ArchiveEncoding.ToString());
            }
			this._executionManager.CheckStopHandle();
			this._executionManager.OutputData.SetString("OutputArchivePath", text);
			this.Log.Message("Operation completed successfully.", new object[0]);
		}
		private string EncodeArchive(string archivePath)
		{
			// The encoded copy sits beside the archive, so logs.zip becomes logs.zip.base64, and
			// File.Create overwrites an existing file of that name.
			string text = archivePath + ".base64";
			this.Log.Message("Encoding (Base64): {0}", new object[]
			{
				archivePath
			});
			using (FileStream fileStream = File.OpenRead(archivePath))
			{
				using (FileStream fileStream2 = File.Create(text))
				{
					using (StreamWriter streamWriter = new StreamWriter(fileStream2, Encoding.ASCII))
					{
						int count;
						// 3072 is divisible by 3, so each full buffer encodes to a 4096-character
						// line with no padding. Only a shorter read can end with '=' characters.
						byte[] array = new byte[3072];
						while ((count = fileStream.Read(array, 0, array.Length)) > 0)
						{
							string value = Convert.ToBase64String(array, 0, count);
							streamWriter.WriteLine(value);
						}
					}
				}
			}
			this.Log.Message("Encoded.", new object[]
			{
				archivePath
			});
			return text;
		}
	}
}
