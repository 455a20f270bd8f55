namespace Cyleno.Backup.Model
{
    /// <summary>An item of a backup source: a volume, a folder or a file.</summary>
    public interface IItem
    {
        string Id { get; }
        string Name { get; }
        string Path { get; }
    }
}
