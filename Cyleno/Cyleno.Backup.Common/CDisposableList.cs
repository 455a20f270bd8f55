using System;
using System.Collections.Generic;

namespace Cyleno.Backup.Common
{
    /// <summary>Disposes the objects added to it, last first.</summary>
    public sealed class CDisposableList : IDisposable
    {
        private readonly List<IDisposable> m_items;
        private readonly bool m_ignoreErrors;

        public CDisposableList()
            : this(4, false)
        {
        }

        public CDisposableList(int capacity, bool ignoreErrors)
        {
            // capacity only presizes the list.
            m_items = new List<IDisposable>(capacity);
            m_ignoreErrors = ignoreErrors;
        }

        public T Add<T>(T item) where T : IDisposable
        {
            // Returns the item, so it can be created and registered in one expression.
            lock (m_items)
                m_items.Add(item);
            return item;
        }

        public void Dispose()
        {
            IDisposable[] items;
            lock (m_items)
            {
                // Copied and cleared under the lock, so a second Dispose does nothing. Disposal
                // itself runs outside the lock.
                items = m_items.ToArray();
                m_items.Clear();
            }
            // Last added is disposed first.
            for (int i = items.Length - 1; i >= 0; i--)
            {
                try
                {
                    items[i].Dispose();
                }
                catch (Exception ex)
                {
                    // Without ignoreErrors, the first failure ends the loop and the earlier items
                    // stay undisposed.
                    if (!m_ignoreErrors)
                        throw;
                    Log.Exception(ex);
                }
            }
        }
    }
}
