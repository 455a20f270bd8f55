/*
 * Builds the restore tool's startup settings from command-line arguments of the form key=value.
 * Each argument is split at its first '=' and the key part is matched by substring against a fixed
 * set of names, so an argument may set more than one setting if its key contains several names.
 * Settings that are never given keep the defaults declared below, and when a key repeats, the last
 * one wins. The collected values are passed once to the CStartupParams constructor.
 */
using System;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;

namespace Cyleno.Backup.FileRestore
{
    static class CCommandLine
    {
        internal static CStartupParams Parse(string[] args)
        {
            CRestoreSession restoreSession = null;
            EPlatformFlags platformFlags = EPlatformFlags.Linux | EPlatformFlags.x86 | EPlatformFlags.x64;
            Guid credid = Guid.Empty;
            bool isFreeContext = true;
            bool isHpSan = false;
            bool isReplica = false;
            Guid cloudSvcProviderId = Guid.Empty;
            Guid backupId = Guid.Empty;
            Guid hierarchyObjId = Guid.Empty;
            Guid oibId = Guid.Empty;
            CRestoreSessionUid sessionId = CRestoreSessionUid.None;
            string server = string.Empty;
            int port = 0;
            string user = string.Empty;
            string domain = string.Empty;
            int colorTheme = 0;

            foreach (string arg in args)
            {
                // The limit of 2 keeps any later '=' characters inside the value, so "VBRUser=a=b"
                // yields the user "a=b".
                var argParts = arg.Split(new []{'='}, 2);

                if (argParts[0].Contains("VBRBackupId"))
                {
                    GuidEx.TryParse(argParts[1], out backupId);
                }

                if (argParts[0].Contains("VBRHierarchyObjId"))
                {
                    GuidEx.TryParse(argParts[1], out hierarchyObjId);
                }

                if (argParts[0].Contains("VBROibId"))
                {
                    GuidEx.TryParse(argParts[1], out oibId);
                }

                if ( argParts[0].Contains( "VBRIsHpSan" ) )
                {
                    // bool.TryParse sets its out value to false when parsing fails, so an
                    // unreadable value clears the flag instead of keeping the earlier value.
                    bool.TryParse( argParts[ 1 ], out isHpSan );
                }

                if ( argParts[0].Contains( "VBRIsReplica" ) )
                {
                    bool.TryParse( argParts[1], out isReplica );
                }
                if (argParts[0].Contains("VBRPlatform"))
                {
                    // Enum.TryParse sets the result to the zero value when parsing fails, so a bad
                    // platform value leaves no flags set rather than the Linux/x86/x64 default.
                    Enum.TryParse(argParts[1], out platformFlags);
                }
                if (argParts[0].Contains("VBRSessionId"))
                {
                    Guid sessionGuid;
                    // The session id and the restore session are only set together, when the value
                    // parses as a GUID; otherwise both keep their "no session" defaults.
                    if (GuidEx.TryParse(argParts[1], out sessionGuid))
                    {
                        sessionId = CRestoreSessionUid.Make(sessionGuid);
                        restoreSession = CRestoreSession.Get(sessionGuid);
                    }
                }

                if (argParts[0].Contains("VBRCredentialsId"))
                {
                    GuidEx.TryParse(argParts[1], out credid);
                }

                if ( argParts[0].Contains("VBRCloudSvcProviderId") )
                {
                    GuidEx.TryParse(argParts[1], out cloudSvcProviderId);
                }

                if ( argParts[ 0 ].Contains( "VBRServer" ) )
                {
                    server = argParts[ 1 ];
                }

                if ( argParts[ 0 ].Contains( "VBRPort" ) )
                {
                    // A value that is not a valid integer leaves the port at 0.
                    int.TryParse( argParts[ 1 ], out port );
                }

                if ( argParts[ 0 ].Contains( "VBRUser" ) )
                {
                    user = argParts[ 1 ];
                }

                if ( argParts[0].Contains( "VBRDomain") )
                {
                    domain = argParts[ 1 ];
                }

                if ( argParts[ 0 ].Contains( "VBRFreeContext" ) )
                {
                    // Defaults to true above, but any value that does not parse as a boolean turns
                    // it into false.
                    bool.TryParse( argParts[ 1 ], out isFreeContext );
                }

                if ( argParts[ 0 ].Contains( "VBRColorTheme" ) )
                {
                    int.TryParse( argParts[ 1 ], out colorTheme );
                }
            }

            return new CStartupParams(restoreSession, backupId, oibId, hierarchyObjId, credid, cloudSvcProviderId,
                isFreeContext,sessionId, user, domain, server, port, isHpSan, isReplica, platformFlags, 
                colorTheme: colorTheme);
        }
    }
}
