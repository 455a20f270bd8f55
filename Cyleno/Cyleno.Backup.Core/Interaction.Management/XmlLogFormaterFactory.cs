namespace Cyleno.Backup.Interaction.Management
{
    /// <summary>Which log a logger reads: the formats of the product's session logs.</summary>
    public sealed class XmlLogFormater
    {
        public readonly string Name;

        internal XmlLogFormater(string name)
        {
            Name = name;
        }
    }

    public static class XmlLogFormaterFactory
    {
        public static readonly XmlLogFormater BaseTaskSession = new XmlLogFormater("BaseTaskSession");
    }
}
