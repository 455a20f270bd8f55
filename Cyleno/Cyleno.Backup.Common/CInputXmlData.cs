using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// Builds an XML element: one child element per value, text in invariant form, dates in
    /// round-trip "O" form, bytes in base64.
    /// </summary>
    public sealed class CInputXmlData
    {
        public readonly XmlElement Root;

        public CInputXmlData(string rootName)
        {
            var document = new XmlDocument();
            // Each instance owns its document. Nodes from another instance must be imported before
            // they are appended.
            Root = (XmlElement)document.AppendChild(document.CreateElement(rootName));
        }

        public string Serial()
        {
            return Root.OuterXml;
        }

        /// <summary>Appends the child's element; a null child adds nothing.</summary>
        public void InjectChild(CInputXmlData child)
        {
            if (child != null)
                Root.AppendChild(Root.OwnerDocument.ImportNode(child.Root, true));
        }

        /// <summary>Appends the child's element under the name given.</summary>
        public void InjectChild(string name, CInputXmlData child)
        {
            // Only the child's content goes under the new name; its root name and attributes are
            // dropped. Unlike the overload above, a null child is not skipped.
            XmlElement element = Root.OwnerDocument.CreateElement(name);
            foreach (XmlNode node in child.Root.ChildNodes)
                element.AppendChild(Root.OwnerDocument.ImportNode(node, true));
            Root.AppendChild(element);
        }

        public void InjectChilds(IEnumerable<CInputXmlData> children)
        {
            foreach (CInputXmlData child in children)
                InjectChild(child);
        }

        public void SetString(string name, string value)
        {
            XmlElement element = Root.OwnerDocument.CreateElement(name);
            // Null is written as an empty element, which FindString reads back as an empty string,
            // not null.
            element.InnerText = value ?? string.Empty;
            Root.AppendChild(element);
        }

        public void SetStrings(string name, string[] values)
        {
            // Repeats the name once per value. COutputXmlData reads only the first element of a
            // name.
            foreach (string value in values)
                SetString(name, value);
        }

        public void SetInt32(string name, int value)
        {
            SetString(name, value.ToString(CultureInfo.InvariantCulture));
        }

        public void SetUInt16(string name, ushort value)
        {
            SetString(name, value.ToString(CultureInfo.InvariantCulture));
        }

        public void SetInt64(string name, long value)
        {
            SetString(name, value.ToString(CultureInfo.InvariantCulture));
        }

        public void SetBool(string name, bool value)
        {
            // Lowercase text, which bool.Parse on the reading side accepts.
            SetString(name, value ? "true" : "false");
        }

        public void SetGuid(string name, Guid value)
        {
            SetString(name, value.ToString());
        }

        public void SetDateTime(string name, DateTime value)
        {
            // "O" keeps full ticks and Kind, so FindDateTime returns the same value. For example,
            // a UTC time ends in Z.
            SetString(name, value.ToString("O", CultureInfo.InvariantCulture));
        }

        public void SetTimeSpan(string name, TimeSpan value)
        {
            // "c" is the invariant constant form: one day, 2 h, 3 min, 4 s gives "1.02:03:04".
            SetString(name, value.ToString("c", CultureInfo.InvariantCulture));
        }

        public void SetBytes(string name, byte[] value)
        {
            // Convert.ToBase64String throws on a null array.
            SetString(name, Convert.ToBase64String(value));
        }

        /// <summary>
        /// The Try* setters omit the element for null, so the Find* readers return their default.
        /// </summary>
        public void TrySetBool(string name, bool? value)
        {
            if (value != null)
                SetBool(name, value.Value);
        }

        public void TrySetInt32(string name, int? value)
        {
            if (value != null)
                SetInt32(name, value.Value);
        }

        public void TrySetDateTime(string name, DateTime? value)
        {
            if (value != null)
                SetDateTime(name, value.Value);
        }
    }
}
