namespace Cyleno.Backup.Model
{
    /// <summary>A whole volume; its Id is the volume path (\\?\Volume{...}\).</summary>
    public sealed class CVolumeItem : IItem
    {
        public CVolumeItem(CLiveVolumeInfo volume)
        {
            Path = volume.Path.Path;
            Name = volume.DisplayName;
        }

        public string Path { get; private set; }

        public string Name { get; private set; }

        public string Id
        {
            get { return Path; }
        }
    }
}
