using System;
using System.Runtime.InteropServices;

namespace HotFix
{
    /// <summary>
    /// Owns one Win32 handle and closes it on Dispose; a zero handle means nothing is held, so
    /// Dispose is safe to call repeatedly.
    /// </summary>
    internal class AutoHandle : IDisposable
    {
        #region DllImports
        [DllImport("kernel32", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int CloseHandle(IntPtr handle);
        #endregion

        #region Private Fields
        // Handle value
        private IntPtr _handle = IntPtr.Zero;
        #endregion

        #region Public Properties
        public IntPtr Handle
        {
            get
            {
                return _handle;
            }
            set
            {
                // Setting the property closes any handle already held before storing the new one.
                Attach(value);
            }
        }
        #endregion

        #region Constructors / Destructors
        public AutoHandle()
        {
            _handle = IntPtr.Zero;
        }

        public AutoHandle(IntPtr handle)
        {
            _handle = handle;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Checks if the handle is valid.
        /// </summary>
        /// <remarks>
        /// This method only checks if the handle value is not NULL. It does not actually checks 
        /// if the handle is working.
        /// </remarks>
        public bool IsValid()
        {
            return IntPtr.Zero != _handle;
        }

        public void Dispose()
        {
            if (IntPtr.Zero != _handle)
            {
                // The close result is ignored; the field is cleared either way so the handle is
                // never closed twice.
                CloseHandle(_handle);
                _handle = IntPtr.Zero;
            }
        }

        public void Attach(IntPtr handle)
        {
            // Make sure to release previously held handle
            Dispose();
            _handle = handle;                
        }

        /// <summary>
        /// Gives up ownership without closing; the caller must close the returned handle, and a
        /// later Dispose does nothing.
        /// </summary>
        public IntPtr Dettach()
        {
            IntPtr dettached = _handle;
            _handle = IntPtr.Zero;
            return dettached;
        }
        #endregion        
    }
}
