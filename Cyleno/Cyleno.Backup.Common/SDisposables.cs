using System;

namespace Cyleno.Backup.Common
{
    /// <summary>Objects that live until the process ends; Release disposes them.</summary>
    public static class SDisposables
    {
        private static readonly CDisposableList m_list = new CDisposableList(8, true);

        public static T Add<T>(T item) where T : IDisposable
        {
            return m_list.Add(item);
        }

        public static void Release()
        {
            m_list.Dispose();
        }
    }
}
