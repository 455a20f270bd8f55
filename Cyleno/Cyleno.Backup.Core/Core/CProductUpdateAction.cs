namespace Cyleno.Backup.Core
{
    /// <summary>What the user is asked to do about an update.</summary>
    public sealed class CProductUpdateAction
    {
        public readonly EProductUpdateActionType Type;
        public readonly CProductUpdateInfo UpdateInfo;

        public CProductUpdateAction(EProductUpdateActionType type, CProductUpdateInfo updateInfo)
        {
            Type = type;
            UpdateInfo = updateInfo;
        }
    }
}
