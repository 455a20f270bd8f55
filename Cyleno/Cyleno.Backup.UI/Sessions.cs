using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Backup.Core;
using Cyleno.Backup.Interaction.DataCollector;
using Cyleno.Backup.Interaction.Management.ReportCriteria;
using Cyleno.Backup.UI.Common;
using Cyleno.Backup.UI.Sessions.Restore;

namespace Cyleno.Backup.UI.Sessions.Restore
{
    /// <summary>A restore session as the UI shows it: state, result and log records.</summary>
    public class CRestoreSessionModel : IReportModel
    {
        public CRestoreSessionModel(CRestoreSession session)
        {
            Id = session.Id;
            State = session.State;
            Result = session.Result;
            // Each row holds time, status and title, in the order of SessionLogCtrl's Time, Status
            // and Action columns. "T" is the long time pattern of the current culture.
            Records = session.LogRecords.Select(r => new[] { r.Time.ToString("T"), r.Status, r.Title }).ToList();
        }

        public Guid Id { get; }
        public string State { get; }
        public string Result { get; }
        /// <summary>Time, status and title of each log record.</summary>
        public List<string[]> Records { get; }

        /// <summary>The sessions whose id the criteria name.</summary>
        internal static IEnumerable<CRestoreSession> Find(ReportCriteria criteria)
        {
            // Only expressions on the "id" column count, and their Value must be a Guid or the
            // cast throws. Ids that CRestoreSession.Get does not resolve are dropped. The query
            // runs only when enumerated.
            return criteria.Expressions.Where(e => e.Column == "id").Select(e => CRestoreSession.Get((Guid)e.Value)).Where(s => s != null);
        }
    }
}

namespace Cyleno.Backup.UI.Reports
{
    /// <summary>
    /// Named reporters: each keeps the rows of one report up to date while started and calls its
    /// handler with the rows on every change.
    /// </summary>
    public static class ReportsManager
    {
        private class CReporter
        {
            /// <summary>
            /// Default criteria until SetCriteria replaces them.
            /// </summary>
            public ReportCriteria Criteria = ReportCriteria.Create;
            public Action Notify;
            public List<CRestoreSession> Sessions = new List<CRestoreSession>();
            public bool Started;
        }

        /// <summary>
        /// All access to the dictionary goes through lock(_reporters).
        /// </summary>
        private static readonly Dictionary<string, CReporter> _reporters = new Dictionary<string, CReporter>();

        public static void Create<T>(string name, CBackupServiceSession session, Control owner,
            EventHandler<UpdatedOrChangedArgs<T>> handler, object errorHandler) where T : IReportModel
        {
            var reporter = new CReporter();
            // Notify builds the report afresh on every call and sends it with owner as sender.
            // With a null handler it does nothing.
            reporter.Notify = () => handler?.Invoke(owner, new UpdatedOrChangedArgs<T>(GetReport<T>(name)));
            lock (_reporters)
                _reporters[name] = reporter;
        }

        public static void SetCriteria(string name, ReportCriteria criteria)
        {
            // A started reporter keeps the sessions it already found; new criteria apply at the
            // next start.
            Get(name).Criteria = criteria;
        }

        /// <summary>Starts the reporter unless it runs already.</summary>
        public static void StartOneInstanceOnly(string name)
        {
            var reporter = Get(name);
            if (reporter.Started)
                return;
            reporter.Started = true;
            // The session list is searched again on every start, and each found session gets one
            // Changed subscription.
            reporter.Sessions = CRestoreSessionModel.Find(reporter.Criteria).ToList();
            foreach (var session in reporter.Sessions)
                session.Changed += reporter.Notify;
            // The first notification lets the handler show rows before any session changes.
            reporter.Notify();
        }

        public static void Stop(string name)
        {
            var reporter = Get(name);
            // Unsubscribes from the same list it subscribed to. Sessions is kept, so GetReport
            // still returns their rows.
            foreach (var session in reporter.Sessions)
                session.Changed -= reporter.Notify;
            reporter.Started = false;
        }

        public static IEnumerable<T> GetReport<T>(string name) where T : IReportModel
        {
            // Each row is rebuilt from CRestoreSession.Get for current state. The cast succeeds
            // only when T is CRestoreSessionModel or an interface it implements.
            return Get(name).Sessions.Select(s => (T)(IReportModel)new CRestoreSessionModel(CRestoreSession.Get(s.Id))).ToList();
        }

        private static CReporter Get(string name)
        {
            lock (_reporters)
            {
                // A null name gets the same InvalidOperationException as an unknown one, not
                // TryGetValue's ArgumentNullException.
                if (name == null || !_reporters.TryGetValue(name, out var reporter))
                    throw new InvalidOperationException($"Reporter [{name}] was not created.");
                return reporter;
            }
        }
    }
}

namespace Cyleno.Backup.UI.Common.Sessions
{
    /// <summary>The log of a session: one row per record, with the session's result last.</summary>
    public class SessionLogCtrl : UserControl
    {
        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public SessionLogCtrl()
        {
            _list.Columns.Add("Time", 80);
            _list.Columns.Add("Status", 80);
            _list.Columns.Add("Action", 340);
            Controls.Add(_list);
        }

        public void Update(IReportModel model)
        {
            // Models of other types leave the list unchanged.
            var session = model as CRestoreSessionModel;
            if (session == null)
                return;
            // The list is rebuilt whole between BeginUpdate and EndUpdate, so it redraws once.
            _list.BeginUpdate();
            _list.Items.Clear();
            foreach (var record in session.Records)
                _list.Items.Add(new ListViewItem(record));
            // Only a "Stopped" session gets the closing row: empty time, the result as status, and
            // "Session ended: <result>".
            if (session.State == "Stopped")
                _list.Items.Add(new ListViewItem(new[] { string.Empty, session.Result, "Session ended: " + session.Result }));
            _list.EndUpdate();
        }
    }
}
