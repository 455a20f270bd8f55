/*
 * Builds file inputs and outputs for files kept in a fixed configuration folder under the
 * machine-wide application data directory: the last remote configuration as text, and per-id key
 * files as binary. Inputs require that both the folder and the file already exist; outputs create
 * the folder if needed and only build the path.
 */
using System;
using System.IO;
using System.Security;

namespace Cyleno.EndPoint.Configurator
{
    internal static class SpecialPaths
    {
        /// <summary>
        /// Computed once, when the class is first used.
        /// </summary>
        private static readonly String ConfigurationDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Cyleno", "Endpoint", "!Configuration");

        private const String LastRemoteConfigFileName = "LastRemoteConfig.xml";
        private const String RsaPrivateKeyFileName    = "C0D6F150-617D-4392-8545-5A1E6BD93C63.bin";

        public static FileExecutionInput ProvideLastRemoteConfigInput()
        {
            return ProvideConfigurationInput(LastRemoteConfigFileName, ExecutionIOType.Text);
        }

        public static FileExecutionOutput ProvideLastRemoteConfigOutput()
        {
            return ProvideConfigurationOutput(LastRemoteConfigFileName, ExecutionIOType.Text);
        }

        public static FileExecutionInput ProvideRsaPrivateKeyInput(Guid id)
        {
            // The file name is the GUID's default string form plus ".bin", so each id maps to its
            // own file.
            return ProvideConfigurationInput(id + ".bin", ExecutionIOType.Binary);
        }

        public static FileExecutionOutput ProvideRsaPrivateKeyOutput(Guid id)
        {
            return ProvideConfigurationOutput(id + ".bin", ExecutionIOType.Binary);
        }

        private static FileExecutionInput ProvideConfigurationInput(String fileName, ExecutionIOType fileType)
        {
            // A missing folder or file throws here, naming the path, instead of failing later when
            // the file is read.
            if (!Directory.Exists(ConfigurationDirectory))
            {
                throw new DirectoryNotFoundException(ConfigurationDirectory);
            }
            else
            {
                String filePath = Path.Combine(ConfigurationDirectory, fileName);
                
                if (!File.Exists(filePath))
                {
                    throw new FileNotFoundException(filePath);
                }
                else
                {
                    return new FileExecutionInput(filePath) { IOType = fileType };
                }
            }
        }

        public static FileExecutionOutput ProvideConfigurationOutput(String fileName, ExecutionIOType fileType)
        {
            if (!Directory.Exists(ConfigurationDirectory))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(ConfigurationDirectory);
            }

            String filePath = Path.Combine(ConfigurationDirectory, fileName);
            return new FileExecutionOutput(filePath) { IOType = fileType };
        }
    }
}
