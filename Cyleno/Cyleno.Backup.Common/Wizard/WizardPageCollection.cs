using System;
using System.Collections.ObjectModel;

namespace Cyleno.Backup.Common.Wizard
{
    /// <summary>
    /// The ordered pages of a wizard; the owner is told of every change.
    /// </summary>
    public class WizardPageCollection : Collection<WizardPage>
    {
        /// <summary>
        /// Raised after each insert, removal or replacement, so handlers already see the new Count
        /// and items.
        /// </summary>
        internal event EventHandler Changed;

        protected override void InsertItem(int index, WizardPage item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void SetItem(int index, WizardPage item)
        {
            base.SetItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
