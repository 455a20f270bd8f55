/*
 * Keeps a static, process-wide list of named mutexes with user messages, which CheckRequirements
 * walks to see whether each mutex is currently open. AddToPool is the way entries enter the list,
 * and ClearPool empties it before each XML read.
 */
using System.Collections.Generic;
using System.Threading;

namespace HFWizard
{
    class MutexToCheck : LoggerClass
    {
        #region [---Fields---]
        private string m_strName;
        private string m_strMessage;
        private static List<MutexToCheck> s_pool = new List<MutexToCheck>();
        #endregion [---Fields---]

        #region [---Properties---]
        public string Name
        {
            get
            {
                return m_strName;
            }
        }

        public string Message
        {
            get
            {
                return m_strMessage;
            }
        }
        #endregion [---Properties---]

        #region [---Constructors---]
        public MutexToCheck()
        {

        }

        public MutexToCheck(string strName, string strMessage)
        {
            m_strName = strName;
            m_strMessage = strMessage;
        }
        #endregion [---Constructors---]

        #region [---Public methods---]
        public static void ClearPool()
        {
            s_pool.Clear();
        }

        public static void AddToPool(string strName, string strMessage)
        {
            AddToPool(new MutexToCheck(strName, strMessage));
        }

        /// <summary>
        /// Entries with an empty name or message are dropped. An existing entry with the same name,
        /// compared case-sensitively, is removed first, so the newest message wins and moves to the
        /// end of the list.
        /// </summary>
        public static void AddToPool(MutexToCheck mutex)
        {
            if (mutex.Name.Length > 0 && mutex.Message.Length > 0)
            {
                foreach (MutexToCheck m in s_pool)
                {
                    if (m.Name == mutex.Name)
                    {
                        s_pool.Remove(m);
                        break;
                    }
                }
                s_pool.Add(mutex);
            }
        }

        /// <summary>
        /// Returns a copy, so callers may iterate while the pool changes.
        /// </summary>
        public static MutexToCheck[] GetAllMutexes()
        {
            return s_pool.ToArray();
        }

        /// <summary>
        /// Existence is tested by opening the mutex by name, and a not-found error means absent. An
        /// opened handle is closed at once, so the check holds no reference; an empty name counts
        /// as absent.
        /// </summary>
        public bool IsMutexExist()
        {
            bool bRes = true;
            if (Name.Length <= 0)
            {
                WriteLine("Warning! Mutex name is empty string!");
                bRes = false;
            }
            else
            {
                WriteLine(string.Format("Checking mutex \"{0}\" existence...", Name));
                Mutex mt = null;
                try
                {
                    mt = Mutex.OpenExisting(Name);
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                    bRes = false;
                    WriteLine(string.Format("Mutex \"{0}\" was not detected.", Name));
                }
                if (null != mt)
                {
                    mt.Close();
                    mt = null;
                }
            }
            return bRes;
        }
        #endregion [---Public methods---]
    }
}
