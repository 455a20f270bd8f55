using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Cyleno.Backup.Interaction.Management
{
    /// <summary>The records of a task log, kept as XML (one Record element each).</summary>
    public sealed class CTaskLogUpdates
    {
        /// <summary>
        /// This list is public, so records added directly skip the OrdinalId numbering done by Add.
        /// </summary>
        public readonly List<CTaskLogRecord> UpdatedRecords = new List<CTaskLogRecord>();

        public CTaskLogRecord Add(ETaskLogRecordStatus status, string title, string cookie = null)
        {
            // OrdinalId is the count before adding, so records get 0, 1, 2 and so on. Time is
            // local.
            var record = new CTaskLogRecord { OrdinalId = UpdatedRecords.Count, Status = status, Title = title, Cookie = cookie, Time = DateTime.Now };
            UpdatedRecords.Add(record);
            return record;
        }

        public void Serial(XmlElement node)
        {
            foreach (CTaskLogRecord record in UpdatedRecords)
            {
                XmlElement element = node.OwnerDocument.CreateElement("Record");
                // Invariant culture keeps numbers and times parseable by Unserial on any locale.
                element.SetAttribute("OrdinalId", record.OrdinalId.ToString(CultureInfo.InvariantCulture));
                // The status is stored by name and read back with Enum.Parse, so renamed members
                // break stored logs.
                element.SetAttribute("Status", record.Status.ToString());
                // The "O" round-trip format keeps full ticks and Kind; RoundtripKind restores them
                // on reading.
                element.SetAttribute("Time", record.Time.ToString("O", CultureInfo.InvariantCulture));
                // An absent attribute means a null cookie; an empty attribute means an empty
                // string.
                if (record.Cookie != null)
                    element.SetAttribute("Cookie", record.Cookie);
                // InnerText escapes markup, so any title text round-trips.
                element.InnerText = record.Title;
                node.AppendChild(element);
            }
        }

        public string Serial()
        {
            var document = new XmlDocument();
            XmlElement root = (XmlElement)document.AppendChild(document.CreateElement("LogRecords"));
            Serial(root);
            return root.OuterXml;
        }

        public static CTaskLogUpdates Unserial(string xml)
        {
            var updates = new CTaskLogUpdates();
            // Null or empty input gives an empty log rather than an error.
            if (string.IsNullOrEmpty(xml))
                return updates;
            var document = new XmlDocument();
            document.LoadXml(xml);
            // Only direct Record children of the root element are read.
            foreach (XmlElement element in document.DocumentElement.SelectNodes("Record"))
            {
                updates.UpdatedRecords.Add(new CTaskLogRecord
                {
                    OrdinalId = int.Parse(element.GetAttribute("OrdinalId"), CultureInfo.InvariantCulture),
                    Status = (ETaskLogRecordStatus)Enum.Parse(typeof(ETaskLogRecordStatus), element.GetAttribute("Status")),
                    Time = DateTime.ParseExact(element.GetAttribute("Time"), "O", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                    Cookie = element.HasAttribute("Cookie") ? element.GetAttribute("Cookie") : null,
                    Title = element.InnerText
                });
            }
            return updates;
        }
    }
}
