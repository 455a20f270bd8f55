// Stand-in for System.ServiceProcess.ServiceController, the client of the Windows service control
// manager: Mono's is not implemented on Linux (it throws NotImplementedException and never calls
// advapi32). This one calls advapi32 (on Linux the Windows API stand-in, stubs/winapi, and its
// `services` state file). It is compiled into the assemblies that use it (ServiceOperation.dll,
// CheckActiveOperation.dll) under the framework's own name: a type of the compiled sources wins
// over the imported one of the same name (warning CS0436), so their code, also where it names
// System.ServiceProcess.ServiceController in full, picks it as written. Only the members they call.
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace System.ServiceProcess
{
    public class ServiceController
    {
        private const uint SC_MANAGER_CONNECT = 0x0001;
        private const uint SERVICE_ALL_ACCESS = 0xF01FF;
        private const uint SERVICE_CONTROL_STOP = 1;

        private IntPtr m_scManager;
        private IntPtr m_service;

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        /// <summary>The open service handle; it stays owned by this controller.</summary>
        public SafeHandle ServiceHandle
        {
            get { return new ServiceSafeHandle(Open()); }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                int[] status = new int[9];  // SERVICE_STATUS_PROCESS
                int needed;
                if (!QueryServiceStatusEx(Open(), 0, status, status.Length * 4, out needed))
                {
                    throw Error("Cannot query the status of the {0} service.");
                }
                return (ServiceControllerStatus)status[1];
            }
        }

        /// <summary>Nothing to do: Status is read anew each time.</summary>
        public void Refresh()
        {
        }

        public void Start()
        {
            if (!StartService(Open(), 0, IntPtr.Zero))
            {
                throw Error("Cannot start the {0} service.");
            }
        }

        public void Stop()
        {
            int[] status = new int[7];  // SERVICE_STATUS
            if (!ControlService(Open(), SERVICE_CONTROL_STOP, status))
            {
                throw Error("Cannot stop the {0} service.");
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.UtcNow >= end)
                {
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(250);
            }
        }

        public void Close()
        {
            if (m_service != IntPtr.Zero)
            {
                CloseServiceHandle(m_service);
            }
            if (m_scManager != IntPtr.Zero)
            {
                CloseServiceHandle(m_scManager);
            }
            m_service = m_scManager = IntPtr.Zero;
        }

        private IntPtr Open()
        {
            if (m_scManager == IntPtr.Zero)
            {
                m_scManager = OpenSCManager(null, null, SC_MANAGER_CONNECT);
                if (m_scManager == IntPtr.Zero)
                {
                    throw Error("Cannot open the service control manager for {0}.");
                }
            }
            if (m_service == IntPtr.Zero)
            {
                m_service = OpenService(m_scManager, ServiceName, SERVICE_ALL_ACCESS);
                if (m_service == IntPtr.Zero)
                {
                    throw Error("Cannot open the {0} service.");
                }
            }
            return m_service;
        }

        /// <summary>The framework's error: InvalidOperationException around the last Win32 error.</summary>
        private InvalidOperationException Error(string format)
        {
            return new InvalidOperationException(string.Format(format, ServiceName), new Win32Exception(Marshal.GetLastWin32Error()));
        }

        private sealed class ServiceSafeHandle : SafeHandleZeroOrMinusOneIsInvalid
        {
            public ServiceSafeHandle(IntPtr handle) : base(false)
            {
                SetHandle(handle);
            }

            protected override bool ReleaseHandle()
            {
                return true;
            }
        }

        [DllImport("advapi32.dll", EntryPoint = "OpenSCManagerW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr OpenSCManager(string machineName, string databaseName, uint access);

        [DllImport("advapi32.dll", EntryPoint = "OpenServiceW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr OpenService(IntPtr scManager, string serviceName, uint access);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool QueryServiceStatusEx(IntPtr service, int infoLevel, int[] buffer, int bufferSize, out int bytesNeeded);

        [DllImport("advapi32.dll", EntryPoint = "StartServiceW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool StartService(IntPtr service, int argc, IntPtr argv);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool ControlService(IntPtr service, uint control, int[] status);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CloseServiceHandle(IntPtr handle);
    }
}
