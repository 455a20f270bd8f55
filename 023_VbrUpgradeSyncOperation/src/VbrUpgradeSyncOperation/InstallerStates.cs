/*
 * Wraps a Hashtable as a dictionary that derives from MarshalByRefObject, so it crosses into
 * another application domain by reference and the callee's reads and writes reach this one
 * instance. Every member forwards to the Hashtable, so its rules apply: Add throws on a duplicate
 * or null key, the indexer overwrites, and a missing key reads as null.
 */
using System;
using System.Collections;

namespace VbrUpgradeSyncOperation
{
    public class InstallerStates : MarshalByRefObject, System.Collections.IDictionary
    {
        private readonly Hashtable _container;

        public InstallerStates()
        {
            _container = new Hashtable();
        }

        #region Члены IDictionary

        public void Add(object key, object value)
        {
            _container.Add(key, value);
        }

        public void Clear()
        {
            _container.Clear();
        }

        public bool Contains(object key)
        {
            return _container.Contains(key);
        }

        public IDictionaryEnumerator GetEnumerator()
        {
            return _container.GetEnumerator();
        }

        public bool IsFixedSize
        {
            get { return _container.IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { return _container.IsReadOnly; }
        }

        public ICollection Keys
        {
            get { return _container.Keys; }
        }

        public void Remove(object key)
        {
            // Removing a key that is not present does nothing.
            _container.Remove(key);
        }

        public ICollection Values
        {
            get { return _container.Values; }
        }

        public object this[object key]
        {
            get { return _container[key]; }
            set { _container[key] = value; }
        }

        #endregion

        #region Члены ICollection

        /// <summary>
        /// Copies the entries as DictionaryEntry values, starting at index.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            _container.CopyTo(array, index);
        }

        public int Count
        {
            get { return _container.Count; }
        }

        public bool IsSynchronized
        {
            get { return _container.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return _container.SyncRoot; }
        }

        #endregion

        #region Члены IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)_container).GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Returning null gives the object an unlimited lease, so a proxy held in another domain
        /// does not expire while the installer uses it.
        /// </summary>
        public override Object InitializeLifetimeService()
        {
            return null;
        }
    }
}
