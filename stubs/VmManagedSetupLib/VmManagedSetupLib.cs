// Stand-in for VmManagedSetupLib, the setup host's managed wrapper of the Windows Installer session.
// The session (properties, component states, database tables) is kept in memory: the host makes one
// with VmMsiSession and hands its handle to the callback. Records are msi.dll records and related
// products come from msi.dll (both from the Windows API stand-in, stubs/winapi).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace VmManagedSetupLib
{
    public enum INSTALLSTATE
    {
        Unknown = -1,
        Absent = 2,
        Local = 3
    }

    /// <summary>
    /// The msi.h message types (0x04000000 info, below it the message boxes); callers cast the values.
    /// </summary>
    public enum INSTALLMESSAGE
    {
    }

    /// <summary>
    /// An installer session as the host holds it; Handle is the MSI handle the host passes on.
    /// </summary>
    public class VmMsiSession
    {
        private static readonly Dictionary<int, VmMsiSession> s_sessions = new Dictionary<int, VmMsiSession>();
        private static int s_nextHandle = 1000;

        public readonly int Handle;
        public readonly Dictionary<string, string> Properties = new Dictionary<string, string>();
        /// <summary>Component name to { installed state, action state }.</summary>
        public readonly Dictionary<string, INSTALLSTATE[]> Components = new Dictionary<string, INSTALLSTATE[]>();
        public readonly VmMsiDatabase Database = new VmMsiDatabase();

        public VmMsiSession()
        {
            lock (s_sessions)
            {
                Handle = s_nextHandle++;
                s_sessions[Handle] = this;
            }
        }

        internal static VmMsiSession Find(IntPtr handle)
        {
            lock (s_sessions)
            {
                VmMsiSession session;
                if (!s_sessions.TryGetValue(handle.ToInt32(), out session))
                    throw new Win32Exception(6); // ERROR_INVALID_HANDLE
                return session;
            }
        }

        public void Close()
        {
            lock (s_sessions)
                s_sessions.Remove(Handle);
        }
    }

    /// <summary>
    /// The session's database: named tables.
    /// </summary>
    public class VmMsiDatabase
    {
        public readonly Dictionary<string, DataTable> Tables = new Dictionary<string, DataTable>();
    }

    public class VmMsiInstall : IDisposable
    {
        private VmMsiSession m_session;
        private bool m_bAttached = true;

        public VmMsiInstall(IntPtr handle)
        {
            m_session = VmMsiSession.Find(handle);
        }

        public string GetProperty(string name)
        {
            string value;
            return m_session.Properties.TryGetValue(name, out value) ? value : string.Empty;
        }

        public void SetProperty(string name, string value)
        {
            m_session.Properties[name] = value;
        }

        /// <summary>
        /// As MsiGetComponentState: 0, or ERROR_UNKNOWN_COMPONENT (1607) with both states Unknown.
        /// </summary>
        public uint ComponentState(string component, out INSTALLSTATE installed, out INSTALLSTATE action)
        {
            INSTALLSTATE[] states;
            if (!m_session.Components.TryGetValue(component, out states))
            {
                installed = action = INSTALLSTATE.Unknown;
                return 1607;
            }
            installed = states[0];
            action = states[1];
            return 0;
        }

        public VmMsiDatabase ActiveDatabase
        {
            get { return m_session.Database; }
        }

        /// <summary>
        /// Lets go of the handle, which then stays open after Dispose.
        /// </summary>
        public void Dettach()
        {
            m_bAttached = false;
        }

        public void Dispose()
        {
            if (m_bAttached)
                m_session.Close();
            m_bAttached = false;
        }
    }

    /// <summary>
    /// A view of "SELECT [DISTINCT] columns FROM table", the query form MSI custom actions use.
    /// </summary>
    public class VmMsiView : IDisposable
    {
        private static readonly Regex s_select = new Regex(@"^\s*SELECT\s+(DISTINCT\s+)?(.+?)\s+FROM\s+`?(\w+)`?\s*$", RegexOptions.IgnoreCase);
        private readonly DataTable m_result;
        private int m_nRow = -1;

        public VmMsiView(VmMsiDatabase db, string sql, bool execute)
        {
            Match match = s_select.Match(sql);
            DataTable table;
            if (!match.Success || !db.Tables.TryGetValue(match.Groups[3].Value, out table))
                throw new Win32Exception(1615); // ERROR_BAD_QUERY_SYNTAX
            string[] columns = match.Groups[2].Value.Split(',')
                .Select(c => c.Trim().Replace("`", "").Split('.').Last()).ToArray();
            m_result = table.DefaultView.ToTable(match.Groups[1].Success, columns);
            if (execute)
                m_nRow = 0;
        }

        /// <summary>
        /// Puts the next row into record (fields 1..n); false after the last row or before execution.
        /// </summary>
        public bool Fetch(ref VmMsiRecord record)
        {
            if (m_nRow < 0 || m_nRow >= m_result.Rows.Count)
                return false;
            if (record == null)
                record = new VmMsiRecord();
            DataRow row = m_result.Rows[m_nRow++];
            record.Create(m_result.Columns.Count);
            for (int i = 0; i < m_result.Columns.Count; i++)
                record.SetString(i + 1, row[i].ToString());
            return true;
        }

        public void Dettach()
        {
            m_nRow = -1;
        }

        public void Dispose()
        {
            m_nRow = -1;
        }
    }

    /// <summary>
    /// An msi.dll record: field 0 is the text or template, fields 1..n the values.
    /// </summary>
    public class VmMsiRecord : IDisposable
    {
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiCreateRecord(uint count);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiRecordSetStringW")]
        private static extern uint MsiRecordSetString(uint record, uint field, string value);
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiRecordGetStringW")]
        private static extern uint MsiRecordGetString(uint record, uint field, StringBuilder value, ref uint length);
        [DllImport("msi.dll")]
        private static extern uint MsiCloseHandle(uint handle);

        private uint m_handle;

        public IntPtr Handle
        {
            get { return new IntPtr(m_handle); }
        }

        public void Create(int count)
        {
            Dispose();
            m_handle = MsiCreateRecord((uint)count);
            if (m_handle == 0)
                throw new Win32Exception(8); // ERROR_NOT_ENOUGH_MEMORY
        }

        public void SetString(int field, string value)
        {
            uint error = MsiRecordSetString(m_handle, (uint)field, value);
            if (error != 0)
                throw new Win32Exception((int)error);
        }

        public string GetString(int field)
        {
            uint length = 0;
            StringBuilder value = new StringBuilder(1);
            uint error = MsiRecordGetString(m_handle, (uint)field, value, ref length);
            if (error == 234) // ERROR_MORE_DATA
            {
                value = new StringBuilder((int)++length);
                error = MsiRecordGetString(m_handle, (uint)field, value, ref length);
            }
            if (error != 0)
                throw new Win32Exception((int)error);
            return value.ToString();
        }

        /// <summary>
        /// Lets go of the record handle without closing it.
        /// </summary>
        public void Dettach()
        {
            m_handle = 0;
        }

        public void Dispose()
        {
            if (m_handle != 0)
                MsiCloseHandle(m_handle);
            m_handle = 0;
        }
    }

    public static class VmMsiCommon
    {
        [DllImport("msi.dll", CharSet = CharSet.Unicode, EntryPoint = "MsiEnumRelatedProductsW")]
        private static extern uint MsiEnumRelatedProducts(string upgradeCode, uint reserved, uint index, StringBuilder productCode);

        /// <summary>
        /// Product codes of the installed products that carry the upgrade code.
        /// </summary>
        public static ArrayList EnumRelatedProducts(string upgradeCode)
        {
            ArrayList products = new ArrayList();
            StringBuilder productCode = new StringBuilder(39);
            for (uint i = 0; MsiEnumRelatedProducts(upgradeCode, 0, i, productCode) == 0; i++)
                products.Add(productCode.ToString());
            return products;
        }
    }
}
