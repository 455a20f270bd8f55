/*
 * Holds the host, port and credentials for reaching a backup service, and reports whether enough
 * is set to connect. Default targets the local machine as the current Windows user, with the port
 * taken from the registry.
 */
using System;
using Microsoft.Win32;

namespace Cyleno.Backup.FileRestore
{
	[Serializable]
	public class CServiceConnectionSpec
	{
		/// <summary>
		/// A call with six arguments binds here rather than to the optional-parameter overload, and
		/// ClientType is fixed at 1.
		/// </summary>
		public CServiceConnectionSpec(string hostName, int port, string userName, string domainName, string password, bool logAsCurrent)
		{
			DomainName = domainName;
			LogAsCurrent = logAsCurrent;
			Password = password;
			UserName = userName;
			Port = port;
			HostName = hostName;
		    ClientType = 1;
		}

        public CServiceConnectionSpec(string hostName, int port, string userName, string domainName, string password, bool logAsCurrent, int clientType = 1)
        {
            DomainName = domainName;
            LogAsCurrent = logAsCurrent;
            Password = password;
            UserName = userName;
            Port = port;
            HostName = hostName;
            ClientType = clientType;
        }

		public bool ReadyForConnection
		{
			get
			{
				// Domain is not checked. Example: host "srv", port 9392, empty password,
				// LogAsCurrent true gives true.
				return (!String.IsNullOrEmpty(HostName)) &&
										(Port != 0) &&
										((!String.IsNullOrEmpty(UserName) && !String.IsNullOrEmpty(Password)) ||
										LogAsCurrent);
			}
		}

		public string HostName { get; private set; }

		public int Port { get; private set; }

		public string UserName { get; private set; }

		public string DomainName { get; private set; }

		public string Password { get; set; }

		public bool LogAsCurrent { get; private set; }

	    public int ClientType { get; set; }

		public static CServiceConnectionSpec Default
		{
			// An empty password with LogAsCurrent true keeps Default ready whenever the port is
			// nonzero.
			get { return new CServiceConnectionSpec("localhost", DefaultPort, Environment.UserName, Environment.UserDomainName, String.Empty, true); }
		}

		private static int DefaultPort
		{
			get
			{
				// Stays 9392 when the key or value is absent, or when opening or converting
				// throws.
				int defaultPort = 9392;
				try
				{
					RegistryKey vBRkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Cyleno\Cyleno Backup and Replication\", false);
					if (vBRkey != null)
					{
						defaultPort = Convert.ToInt32(vBRkey.GetValue("BackupServerPort", defaultPort));
					}
				}
				catch (Exception)
				{ }

				return defaultPort;
			}
		}

		public override string ToString()
		{
			return HostName;
		}
	}
}
