/*
 * Arguments for the download-update mode, carrying an optional version read from the next
 * command-line argument.
 */
using System;

namespace Cyleno.EndPoint.Configurator {
    internal sealed class DownloadUpdateExecutionArgs : ExecutionArgs {
        public readonly Version Version;

        internal DownloadUpdateExecutionArgs(Version version) : base(ExecutionMode.DownloadUpdate) {
            Version = version;
        }

        public static DownloadUpdateExecutionArgs Parse(ExecutionCommandLine commandLine) {
            Version version = null;
            string rawVersion = commandLine.TryGetNextArgument();
            // A missing or empty argument leaves Version null, while a malformed one such as "abc"
            // makes Version.Parse throw.
            if(!string.IsNullOrEmpty(rawVersion))
                version = Version.Parse(rawVersion);
            return new DownloadUpdateExecutionArgs(version);
        }
    }
}
