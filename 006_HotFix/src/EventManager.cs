using System;
using System.Runtime.InteropServices;

namespace HotFix
{
    internal class EventManager : IDisposable
    {
        #region DllImports
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr OpenEvent(int desiredAccess, bool inheritHandle, string name);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool SetEvent(IntPtr hEvent);
        #endregion

        #region Constants

        /// <summary>
        /// Modify state access.
        /// </summary>
        private const int EVENT_MODIFY_STATE = 0x0002;

        #endregion

        #region Private Fields
        /// <summary>
        /// The handle of the Event.
        /// </summary>
        private AutoHandle _handle;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="EventManager"/> class.
        /// </summary>
        public EventManager()
        {
            _handle = null;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Opens an existing event.
        /// </summary>
        public void Open(string eventName)
        {
            // Only modify-state access is requested, which is all SetEvent needs; the event must
            // already exist, since this opens and never creates.
            IntPtr kernelHandle = OpenEvent(EVENT_MODIFY_STATE, true, eventName);
            // The handle is wrapped before the check so Dispose can still run, and the null result
            // stays stored when Open throws.
            _handle = new AutoHandle(kernelHandle);
            if (!_handle.IsValid())
            {
                // Failed to open the event
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
        }

        /// <summary>
        /// Sets the state of the event opened to signaled.
        /// </summary>
        public void SetEvent()
        {
            // Open must have succeeded first; without it _handle is null and this throws
            // NullReferenceException.
            bool success = SetEvent(_handle.Handle);
            if (!success)
            {
                // Failed to set the event
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
        }

        /// <summary>
        /// Releases an event handle.
        /// </summary>
        public void Dispose()
        {
            // Close the event
            _handle.Dispose();
        }
        #endregion

    }
}
