using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Core.Restore;
using Cyleno.Backup.EsxManager;

namespace Cyleno.Backup.FileRestore
{
    /// <summary>
    /// Browses the mounted restore point (folders first) and restores the selected entries to the
    /// VM's original location.
    /// </summary>
    public class FileManagerForm : Form
    {
        private readonly CFlrFileCommander _commander;
        private readonly Action<IEnumerable<string>> _restoreToOriginal;
        private readonly Action _updateActivity;
        private readonly TextBox _path = new TextBox { ReadOnly = true, Dock = DockStyle.Top };
        private readonly CLinFlrListView _list = new CLinFlrListView { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly Label _status = new Label { AutoSize = true, Padding = new Padding(0, 6, 20, 0) };
        /// <summary>
        /// Path of the shown folder relative to the mount, empty at the root.
        /// </summary>
        private string _current = string.Empty;

        public FileManagerForm(CFlrFileCommander fileCommander, string tmpFlrHost, string mapping, List<ESXFileSystemInfo> content,
            CRestoreSession session, Action<IEnumerable<string>> restoreToOriginalHandler, Action updateActivityAction)
        {
            _commander = fileCommander;
            _restoreToOriginal = restoreToOriginalHandler;
            _updateActivity = updateActivityAction;
            Text = "{0} at {1} - Backup Browser";
            ClientSize = new Size(640, 420);

            _list.Columns.Add("Name", 300);
            _list.Columns.Add("Size", 100);
            _list.Columns.Add("Modified", 180);
            // Folders show no size. Times use the current culture's short date and time ("g").
            _list.ItemBuilder = i => new ListViewItem(new[] { i.Name, i.IsDirectory() ? string.Empty : i.Size.ToString(), i.Modified.ToString("g") });
            _list.Comparer = Compare;
            // Double-click opens only the first selected item, and only when it is a folder.
            _list.DoubleClick += (s, e) => Open(_list.SelectedObjects.FirstOrDefault());

            var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            var restore = new Button { Text = "Restore", AutoSize = true };
            var up = new Button { Text = "Up" };
            restore.Click += (s, e) => SafeExecute(RestoreSelected);
            // Up goes to the parent of the relative path. A null parent becomes the root.
            up.Click += (s, e) => Navigate(Path.GetDirectoryName(_current) ?? string.Empty);
            // The right-to-left flow puts Close at the right edge, then Restore, Up and the status
            // text leftward.
            _buttons.Controls.AddRange(new Control[] { close, restore, up, _status });
            Controls.Add(_list);
            Controls.Add(_path);
            Controls.Add(_buttons);
            CancelButton = close;

            // Shows host:mapping until the first navigation replaces it with the relative path.
            _path.Text = tmpFlrHost + ":" + mapping;
            _list.SetObjects(content);
        }

        /// <summary>
        /// The TryCompareWithName result is used when it decides. Otherwise names compare
        /// ordinally, ignoring case.
        /// </summary>
        private static int Compare(ESXFileSystemInfo a, ESXFileSystemInfo b)
        {
            int result = 0;
            return SSortHelper.TryCompareWithName(a, b, ref result) ? result : string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The first open file manager, else the first open form: where dialogs of other threads go.</summary>
        public static Form FindForm4SyncInvoke()
        {
            var forms = Application.OpenForms.Cast<Form>().ToList();
            return forms.OfType<FileManagerForm>().FirstOrDefault() ?? forms.FirstOrDefault();
        }

        public void Navigate(string relativePath)
        {
            _updateActivity?.Invoke();
            _current = relativePath;
            // Shown rooted and with forward slashes: "a\b" shows as "/a/b".
            _path.Text = "/" + relativePath.Replace('\\', '/');
            _list.SetObjects(_commander.GetContent(relativePath));
        }

        private void Open(ESXFileSystemInfo info)
        {
            if (info != null && info.IsDirectory())
                Navigate(info.Path);
        }

        /// <summary>Restores the selected entries to the original location.</summary>
        public void RestoreSelected()
        {
            var paths = _list.SelectedObjects.Select(i => i.Path).ToList();
            // With nothing selected there is no restore, no activity report and no status change.
            if (paths.Count == 0)
                return;
            _updateActivity?.Invoke();
            // Exceptions pass to the caller, and the status line is then not updated. The Restore
            // button routes them through SafeExecute.
            _restoreToOriginal(paths);
            _status.Text = string.Format("{0} item(s) restored to the original location.", paths.Count);
        }

        private static void SafeExecute(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // Shows the error and swallows it, so the form stays open.
                CCatcher.Show(ex);
            }
        }
    }
}
