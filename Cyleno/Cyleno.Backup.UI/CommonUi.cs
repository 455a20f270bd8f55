using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Backup.Common;
using Cyleno.Backup.Common.Wizard;

namespace Cyleno.Backup.UI.Common
{
    /// <summary>A wizard page control that refreshes when its page is shown.</summary>
    public interface IWizardPageView
    {
        void UpdateView();
    }

    /// <summary>A wizard page control that checks its input before the wizard moves on.</summary>
    public interface IWizardPageValidator
    {
        bool Validate(out string error);
    }

    public static class CWizardPageHelper
    {
        /// <summary>Asks each validating control of the page; the first failure is shown.</summary>
        public static bool Validate(Control page)
        {
            foreach (var validator in page.Controls.OfType<IWizardPageValidator>())
            {
                if (!validator.Validate(out var error))
                {
                    if (!string.IsNullOrEmpty(error))
                        Informer.Error(error);
                    return false;
                }
            }
            return true;
        }

        public static void UpdateView(WizardPage page)
        {
            foreach (var view in page.Controls.OfType<IWizardPageView>())
                view.UpdateView();
        }

        /// <summary>Runs the command; an exception is shown, not passed on.</summary>
        public static void SafeCommandExecute(Action command)
        {
            try
            {
                command();
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex);
            }
        }
    }

    /// <summary>Shows the wait cursor until disposed.</summary>
    public sealed class CWaitCursor : IDisposable
    {
        private readonly Cursor _old;

        public CWaitCursor(Control control)
        {
            _old = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = _old;
        }
    }

    public static class CUIManager
    {
        /// <summary>The console runs with all its features (no reduced edition here).</summary>
        public static bool IsFullMode => true;
    }

    public class UpdatedOrChangedArgs<T> : EventArgs
    {
        public UpdatedOrChangedArgs(IEnumerable<T> data)
        {
            Data = data;
        }

        public IEnumerable<T> Data { get; }
    }

    /// <summary>
    /// A list view in virtual mode over a list of objects: items are built on demand by
    /// ItemBuilder, in the order Comparer gives.
    /// </summary>
    public class CVirtualListView<T> : ListView
    {
        private List<T> _objects = new List<T>();

        public CVirtualListView()
        {
            VirtualMode = true;
            View = View.Details;
            FullRowSelect = true;
            RetrieveVirtualItem += (s, e) => e.Item = ItemBuilder(_objects[e.ItemIndex]);
        }

        public Func<T, ListViewItem> ItemBuilder { get; set; }
        public Comparison<T> Comparer { get; set; }

        public IReadOnlyList<T> Objects => _objects;

        public void SetObjects(IEnumerable<T> objects)
        {
            SelectedIndices.Clear();
            _objects = objects.ToList();
            if (Comparer != null)
                _objects.Sort(Comparer);
            VirtualListSize = _objects.Count;
            Invalidate();
        }

        public List<T> SelectedObjects => SelectedIndices.Cast<int>().Select(i => _objects[i]).ToList();
    }
}

namespace Cyleno.Backup.UI.Controls
{
    public class DefaultLabel : Label
    {
        public FontStyle FontStyle { get; set; }
        public bool IsBolt { get; set; }
        public bool IsItalic { get; set; }
    }

    public class DefaultButton : Button
    {
    }

    public class DefaultTextBox : TextBox
    {
    }
}
