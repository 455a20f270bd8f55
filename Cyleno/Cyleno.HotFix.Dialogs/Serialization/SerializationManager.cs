using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Cyleno.HotFix.Dialogs.Serialization
{
    /// <summary>
    /// Persistent store of installer properties: one XML file in the common application data
    /// folder (Cyleno/Setup/HotFixProperties.xml).
    /// </summary>
    public class SerializationManager
    {
        private static string StorePath
        {
            get
            {
                // CommonApplicationData is machine-wide, so all users share this file.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Cyleno", "Setup", "HotFixProperties.xml");
            }
        }

        public Dictionary<string, string> Read()
        {
            // Throws if the file or folder is missing. Duplicate names throw in ToDictionary. A
            // missing value attribute reads as null.
            return XDocument.Load(StorePath).Root.Elements("property")
                .ToDictionary(e => (string)e.Attribute("name"), e => (string)e.Attribute("value"));
        }

        public void Write(Dictionary<string, string> properties)
        {
            // Save does not create folders, so the tree is made first.
            Directory.CreateDirectory(Path.GetDirectoryName(StorePath));
            new XElement("properties",
                properties.Select(p => new XElement("property", new XAttribute("name", p.Key), new XAttribute("value", p.Value ?? ""))))
                .Save(StorePath);
        }

        public void Clear()
        {
            // No error if the file is missing, but the call throws if the folder is missing.
            File.Delete(StorePath);
        }
    }
}
