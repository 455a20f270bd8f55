using System.Xml;

namespace Cyleno.Backup.Common
{
    public static class XmlExtensions
    {
        /// <summary>
        /// Returns the first child element with that name, appending an empty one when none exists.
        /// </summary>
        public static XmlElement EnsureElementExists(this XmlElement parent, string name)
        {
            XmlElement element = parent[name];
            if (element == null)
                element = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
            return element;
        }
    }
}
