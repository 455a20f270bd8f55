using Cyleno.Backup.Common;

namespace Cyleno.Backup.Model
{
    /// <summary>
    /// All fields are readonly and fixed at construction. Port is a ushort, so 0–65535.
    /// </summary>
    public sealed class CForeignServerConnectionParams
    {
        public readonly string ConnPoint;
        public readonly ushort Port;
        public readonly CCredentials Creds;

        public CForeignServerConnectionParams(string connPoint, ushort port, CCredentials creds)
        {
            ConnPoint = connPoint;
            Port = port;
            Creds = creds;
        }
    }
}
