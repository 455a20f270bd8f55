/*
 * Entry point of the endpoint configuration tool. Main parses the output target and the mode
 * arguments, then runs the matching performer under an ExecutionManager that shares a Ctrl+C stop
 * event and the Data element. It assembles an ExecutionResult XML holding the product version, the
 * data, any warnings or errors, and the exit code. That XML is written in the finally block, so it
 * is produced on success and on failure whenever the output was parsed.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Cyleno.Backup.Core;
using Cyleno.Backup.Common;
using Cyleno.Backup.DBManager;
using Cyleno.EndPoint.Common;

namespace Cyleno.EndPoint.Configurator {
    internal sealed class Program {
        private static ManualResetEvent GetStopHandle() {
            ManualResetEvent stopEvent = new ManualResetEvent(false);
            // Cancelling the event args keeps Ctrl+C from ending the process. The key press only
            // signals the stop event, which performers such as ConfigurationBackuper check between
            // steps.
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e) {e.Cancel = true; stopEvent.Set();};
            return stopEvent;
        }

        private static string GetVersionSafe() {
            try {
                var productVersionResolver = new CProductVersionResolver(SProduct.Instance,
                    new CLocalProductUpdateDataProvider(CDBManager.Instance));
                Version version = productVersionResolver.ResolveInstalledVersion();
                return version.ToString();
            } catch (Exception e) {
                Log.Exception(e, "Failed to get assembly version.");
                // A failure here leaves Version empty instead of aborting the run.
                return string.Empty;
            }
        }

        [MTAThread]
        private static int Main(string[] rawCommandLine) {
            // RSA key containers created in this process use the user store rather than the
            // machine store.
            RSACryptoServiceProvider.UseMachineKeyStore = false;
            CEpProductHelper.InitProduct();

            // Prepare for run
            var executionResult = new CInputXmlData("ExecutionResult");
            executionResult.SetString("Version", GetVersionSafe());
            var data = new CInputXmlData("Data");
            ExecutionOutput output = null;
            try {
                CDebugHelper.TryDebug();
                LogFactory.InitializeComponentLog("Config.ExportImport.log");
                Log.Options.ShiftOnlyOnStartup = true;
                Log.Message("------- Cyleno Endpoint Configuration Started -------");

                // Force console encoding as UTF-8
                var encoding = new UTF8Encoding(false);
                Console.InputEncoding = encoding;
                Console.OutputEncoding = encoding;

                var commandLine = new ExecutionCommandLine(rawCommandLine);
                // The output is parsed before the mode arguments, so a later argument error can
                // still be written to it. If this parse throws, output stays null and nothing is
                // written.
                output = ExecutionOutput.Parse(commandLine);
                ExecutionArgs args = ExecutionArgs.Parse(commandLine);
                ManualResetEvent stopHandle = GetStopHandle();

                // Do work
                Exception[] warnings;
                using (var managementContext = new ExecutionManager(args, stopHandle, data)) {
                    Perform(managementContext);
                    warnings = managementContext.Warnings;
                }
                executionResult.InjectChild(data);

                // Query result
                int exitCode = 0;
                // Any warning turns exit code 0 into 2 and lists each warning with its inner
                // exceptions.
                if (!warnings.IsNullOrEmpty()) {
                    exitCode = 2;
                    var warningsData = new CInputXmlData("Warnings");
                    foreach (Exception warning in warnings)
                        GetExceptionData(warning, warningsData);
                    executionResult.InjectChild(warningsData);
                }
                executionResult.SetInt32("ExitCode", exitCode);
                return exitCode;
            } catch (Exception exception) {
                // The exit code comes from the deepest ExecutionError found, while the Errors
                // element lists the whole original exception chain.
                var epEx = exception.GetPrimeExecutionError();
                Log.Exception(epEx);
                var errorsData = new CInputXmlData("Errors");
                GetExceptionData(exception, errorsData);
                executionResult.InjectChild(errorsData);
                executionResult.SetInt32("ExitCode", (int)epEx.ExecutionResult);
                return (int)epEx.ExecutionResult;
            } finally {
                // A failed save ends the process inside WriteOutput, with the save-failure code in
                // place of the value being returned.
                WriteOutput(output, executionResult);
                CDBManager.CloseAll();
                SDisposables.Release();
                Log.Message("------- Cyleno Endpoint Configuration Stopped -------");
            }
        }

        private static void WriteOutput(ExecutionOutput output, CInputXmlData executionResult) {
            if (output == null)
                return;
            Log.Message("Saving configuration file...");
            try {
                output.WriteText(executionResult.Serial());
            } catch (Exception exception) {
                var epEx = ExecutionError.FailedToSaveConfig(exception);
                Log.Exception(epEx);
                Environment.Exit((int)epEx.ExecutionResult);
            }
            Log.Message("Configuration file successfully saved.");
        }

        private static void GetExceptionData(Exception ex, CInputXmlData parent) {
            // Each exception in an InnerException chain becomes a sibling element under parent, in
            // outer-to-inner order. The inner exceptions of an aggregate instead become children
            // of the aggregate's own element.
            while (ex != null) {
                var data = new CInputXmlData("Exception");
                data.SetString("Type", ex.GetType().ToString());
                data.SetString("Message", ex.Message);
                var aggregated = ex as AggregateException;
                if (aggregated != null) {
                    foreach (Exception innerEx in aggregated.InnerExceptions)
                        GetExceptionData(innerEx, data);
                    ex = null;
                } else {
                    ex = ex.InnerException;
                }
                parent.InjectChild(data);
            }
        }

        private static void Perform(ExecutionManager manager) {
            try {
                IPerformer performer = manager.GetPerformer();
                performer.Perform();
            } catch (Exception e) {
                // Every performer failure, including a failure to obtain the performer, is
                // rethrown as FailedToPerform.
                throw ExecutionError.FailedToPerform(e);
            }
        }
    }
}
