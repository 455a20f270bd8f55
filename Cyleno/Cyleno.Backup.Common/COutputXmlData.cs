using System;
using System.Globalization;
using System.Xml;

namespace Cyleno.Backup.Common
{
    /// <summary>Reads the values that CInputXmlData wrote.</summary>
    public sealed class COutputXmlData
    {
        public readonly XmlElement Root;

        /// <summary>
        /// Wraps an existing element without checking its name.
        /// </summary>
        public COutputXmlData(XmlElement root)
        {
            Root = root;
        }

        /// <summary>Parses xml; its root element must be rootName.</summary>
        public COutputXmlData(string rootName, string xml)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            // LoadXml throws XmlException on malformed text before the root name is checked.
            Root = document.DocumentElement;
            if (Root.Name != rootName)
                throw new FormatException(string.Format("Root element [{0}] expected, [{1}] found.", rootName, Root.Name));
        }

        public COutputXmlData FindChild(string name)
        {
            // The indexer gives the first direct child element of that name; later duplicates are
            // ignored.
            XmlElement element = Root[name];
            return element == null ? null : new COutputXmlData(element);
        }

        private string FindText(string name)
        {
            XmlElement element = Root[name];
            // InnerText joins all nested text. A present but empty element reads as an empty
            // string, not null.
            return element == null ? null : element.InnerText;
        }

        private string GetText(string name)
        {
            string text = FindText(name);
            if (text == null)
                throw new FormatException(string.Format("Element [{0}] not found in [{1}].", name, Root.Name));
            return text;
        }

        /// <summary>
        /// Find* return the default only when the element is missing. Present text that does not
        /// parse throws.
        /// </summary>
        public string FindString(string name, string defaultValue = null)
        {
            return FindText(name) ?? defaultValue;
        }

        public string GetString(string name)
        {
            return GetText(name);
        }

        public bool? FindBool(string name, bool? defaultValue = null)
        {
            string text = FindText(name);
            // bool.Parse accepts "true" or "false" in any case.
            return text == null ? defaultValue : bool.Parse(text);
        }

        public int? FindInt32(string name, int? defaultValue = null)
        {
            string text = FindText(name);
            return text == null ? defaultValue : int.Parse(text, CultureInfo.InvariantCulture);
        }

        public ushort? FindUInt16(string name, ushort? defaultValue = null)
        {
            string text = FindText(name);
            return text == null ? defaultValue : ushort.Parse(text, CultureInfo.InvariantCulture);
        }

        public Guid? FindGuid(string name, Guid? defaultValue = null)
        {
            string text = FindText(name);
            return text == null ? defaultValue : new Guid(text);
        }

        public DateTime? FindDateTime(string name, DateTime? defaultValue = null)
        {
            string text = FindText(name);
            // An exact "O" parse with RoundtripKind restores the Kind written. Any other text
            // throws FormatException.
            return text == null ? defaultValue : DateTime.ParseExact(text, "O", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public byte[] FindBytes(string name, byte[] defaultValue = null)
        {
            string text = FindText(name);
            return text == null ? defaultValue : Convert.FromBase64String(text);
        }

        /// <summary>
        /// Get* throw FormatException when the element is missing. Bad or out-of-range text fails
        /// in the parser.
        /// </summary>
        public int GetInt32(string name)
        {
            return int.Parse(GetText(name), CultureInfo.InvariantCulture);
        }

        public long GetInt64(string name)
        {
            return long.Parse(GetText(name), CultureInfo.InvariantCulture);
        }

        public TimeSpan GetTimeSpan(string name)
        {
            return TimeSpan.ParseExact(GetText(name), "c", CultureInfo.InvariantCulture);
        }
    }
}
