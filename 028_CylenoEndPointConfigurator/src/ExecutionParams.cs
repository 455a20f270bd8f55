/*
 * Declares the enums for the configurator's operations, the sources and formats of their input and
 * output, the one special source, and the numeric result codes.
 */
using Cyleno.Backup.Common;

namespace Cyleno.EndPoint.Configurator
{
    enum ExecutionMode
    {
        SaveAppSettings = 1,
        LoadAppSettings = 2,
        SaveConfiguration = 3,
        LoadConfiguration = 4,
        RunBackup = 5,
        StopBackup = 6,
        GetSessionsInfo = 7,
        CollectLogs = 8,
        ResolveVersion = 9,
        DownloadUpdate = 10,
        InitializeRsaSession = 11,
        SetContract = 12,
    }

    enum ExecutionIOKind
    {
        Argument = 1,
        /// <summary>
        /// Standart and Standard share the value 2, so they parse to and compare as the same
        /// member.
        /// </summary>
        Standart = 2,
        Standard = 2,
        Registry = 3,
        File = 4,
    }

    enum ExecutionIOType
    {
        Binary = 1,
        Text = 2,
        Special = 3
    }

    enum ExecutionIOSpecial
    {
        LastRemoteConfig = 1,
    }

    enum ExecutionResult
    {
        /// <summary>
        /// Success is zero, and every other result code is non-zero.
        /// </summary>
        Success = 0,
        UnexpectedError = 1,
        UnexpectedWarning = 2,
        NotSupportedFeature = 3,
        CanceledByUser = 5,
        InvalidExecutionParams = 10,
        FailedToPerform = 20,
        JobNotFound = 30,
        FailedToSaveConfig = 40,
        FailedToLoadConfig = 45,
        InvalidJobConfiguration = 50,
    }
}
