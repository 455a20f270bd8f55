using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using VmManagedSetupLib;
using VmSetupHelpLib;
using Xunit;

namespace Security.Tests.Setup
{
    /// <summary>
    /// Tests that set WINAPI_STUB_ROOT (the Windows API stand-in's state folder) run one at a time.
    /// </summary>
    [CollectionDefinition("WinApiState", DisableParallelization = true)]
    public class WinApiStateCollection
    {
    }

    [Collection("WinApiState")]
    public class SetupExtensionTests : IDisposable
    {
        private const string Service = "Cyleno.EndPoint.Service.exe_x64";
        private const string ServicesKey = @"SYSTEM\CurrentControlSet\services";
        /// <summary>
        /// A fresh root per instance; Dispose deletes it.
        /// </summary>
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "setup-tests-" + Guid.NewGuid().ToString("N"));
        private readonly VmMsiSession m_session = new VmMsiSession();

        public SetupExtensionTests()
        {
            Directory.CreateDirectory(m_root);
            Environment.SetEnvironmentVariable("WINAPI_STUB_ROOT", m_root);
            // Collect_UnknownComponent_ShowsErrorAndThrows removes this property to make the
            // component lookup fail.
            m_session.Properties["VersionNT64"] = "603";
            m_session.Properties["UILevel"] = "2";
            DataTable upgrade = new DataTable("Upgrade");
            upgrade.Columns.Add("UpgradeCode");
            // An empty Upgrade table; Install_OrUpgrade_LeavesDevicesAlone adds the one row that
            // makes its second run an upgrade.
            m_session.Database.Tables["Upgrade"] = upgrade;
        }

        public void Dispose()
        {
            m_session.Close();
            Directory.Delete(m_root, true);
        }

        private ISetupExtension2 Load()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Assembly assembly = Assembly.LoadFrom(Path.Combine(dir, "Cyleno.EndPoint.DriverSetup.dll"));
            Type type = assembly.GetTypes().First(t => typeof(ISetupExtension2).IsAssignableFrom(t));
            // true allows a non-public constructor.
            ISetupExtension2 extension = (ISetupExtension2)Activator.CreateInstance(type, true);
            VmCallback callback = new VmCallback();
            // Binding the callback to m_session's handle sends properties, component states and
            // log lines through this session.
            callback.SetMsiHandle(m_session.Handle);
            extension.SetCallback(callback);
            return extension;
        }

        /// <summary>
        /// The host's two phases: Collect and save, then a new instance loads the data and removes.
        /// </summary>
        private int RunHost()
        {
            ISetupExtension2 extension = Load();
            extension.Collect();
            VmSerializator serializator = new VmSerializator();
            extension.Serialize(serializator);
            byte[] data;
            // These bytes are the only state carried from the Collect instance to the remove
            // instance.
            serializator.GetBytes(out data);

            extension = Load();
            serializator = new VmSerializator();
            serializator.SetBytes(data);
            // After SetMode(true), the same Serialize call loads the saved data instead of writing
            // it.
            serializator.SetMode(true);
            extension.Serialize(serializator);
            return extension.ExecuteRemove();
        }

        private void State(string file, params string[] lines)
        {
            File.WriteAllLines(Path.Combine(m_root, file), lines);
        }

        private string[] Read(string file)
        {
            return File.ReadAllLines(Path.Combine(m_root, file));
        }

        [Fact]
        public void Uninstall_RemovesDriverDevicePackageAndServiceKey()
        {
            // Local then Absent marks the component for removal, so ExecuteRemove takes the
            // uninstall path; Absent then Local takes the install path.
            m_session.Components[Service] = new[] { INSTALLSTATE.Local, INSTALLSTATE.Absent };
            // Each line is instance id|hardware id|INF; only the CylenoVirtualVolume device and
            // its oem7.inf must go, while the ROOT\Disk entry with oem3.inf must stay.
            State("devices", @"ROOT\CYLENOVIRTUALVOLUME\0000|ROOT\CylenoVirtualVolume|oem7.inf", @"ROOT\DISK\0000|ROOT\Disk|oem3.inf");
            State("infs", "oem7.inf", "oem3.inf");
            Registry.LocalMachine.CreateSubKey(ServicesKey + @"\CylenoVirtualVolume").Close();

            Assert.Equal(0, RunHost());

            Assert.Equal(new[] { @"ROOT\DISK\0000|ROOT\Disk|oem3.inf" }, Read("devices"));
            Assert.Equal(new[] { "oem3.inf" }, Read("infs"));
            Assert.Null(Registry.LocalMachine.OpenSubKey(ServicesKey + @"\CylenoVirtualVolume"));
            string[] log = Read("msi.log");
            Assert.Contains("Database action: Uninstall.", log);
            Assert.Contains("1 device(s) has been removed.", log);
            Assert.Contains("Subkey was successfully deleted.", log);
        }

        [Fact]
        public void Uninstall_DriverPackageError_IsLoggedAndServiceKeyStillRemoved()
        {
            m_session.Components[Service] = new[] { INSTALLSTATE.Local, INSTALLSTATE.Absent };
            // No "infs" file is written, so removing the driver package fails, yet the result is
            // still 0.
            State("devices", @"ROOT\CYLENOVIRTUALVOLUME\0000|ROOT\CylenoVirtualVolume|oem7.inf");
            Registry.LocalMachine.CreateSubKey(ServicesKey + @"\CylenoVirtualVolume").Close();

            Assert.Equal(0, RunHost());

            string[] log = Read("msi.log");
            Assert.Contains(log, line => line.StartsWith("Error has occured: "));
            Assert.DoesNotContain(log, line => line.Contains("device(s)"));
            Assert.Null(Registry.LocalMachine.OpenSubKey(ServicesKey + @"\CylenoVirtualVolume"));
        }

        [Fact]
        public void Remove_ReportsRebootAndMissingDevice()
        {
            m_session.Components[Service] = new[] { INSTALLSTATE.Local, INSTALLSTATE.Absent };
            m_session.Properties["UPGRADINGPRODUCTCODE"] = "{5B1D3A3C-0000-4000-8000-000000000001}";
            // The trailing "reboot" marks a device that needs a restart, which turns the result
            // into 3010 with both devices counted.
            State("devices", @"ROOT\CYLENOVIRTUALVOLUME\0000|ROOT\CylenoVirtualVolume|oem7.inf",
                  @"ROOT\CYLENOVIRTUALVOLUME\0001|ROOT\CylenoVirtualVolume|oem7.inf|reboot");
            State("infs", "oem7.inf");

            Assert.Equal(3010, RunHost());
            Assert.Empty(Read("devices"));
            Assert.Empty(Read("infs"));
            // The second run finds no devices left and returns 0.
            Assert.Equal(0, RunHost());

            string[] log = Read("msi.log");
            Assert.Contains("Database action: Upgrading.", log);
            Assert.Contains("The 2 device(s) are ready to be removed. To remove the devices, reboot the system.", log);
            Assert.Contains("No devices were removed.", log);
        }

        [Fact]
        public void Install_OrUpgrade_LeavesDevicesAlone()
        {
            m_session.Components[Service] = new[] { INSTALLSTATE.Absent, INSTALLSTATE.Local };
            m_session.Database.Tables["Upgrade"].Rows.Add("{7D1B7E3F-0000-4000-8000-000000000002}");
            State("devices", @"ROOT\CYLENOVIRTUALVOLUME\0000|ROOT\CylenoVirtualVolume|oem7.inf");
            State("infs", "oem7.inf");

            Assert.Equal(0, RunHost());
            // This product's upgrade code matches the Upgrade row, so the second run is an upgrade
            // rather than an install.
            State("products", "{5B1D3A3C-0000-4000-8000-000000000001}|{7D1B7E3F-0000-4000-8000-000000000002}|VersionString=1.0");
            Assert.Equal(0, RunHost());

            string[] log = Read("msi.log");
            Assert.Contains("Setup action is not supported (Action=Install)", log);
            Assert.Contains("Setup action is not supported (Action=Upgrade)", log);
            // Neither run touched the device.
            Assert.Single(Read("devices"));
        }

        [Fact]
        public void Collect_UnknownComponent_ShowsErrorAndThrows()
        {
            m_session.Properties.Remove("VersionNT64");
            m_session.Components[Service] = new[] { INSTALLSTATE.Local, INSTALLSTATE.Absent };

            Exception error = Assert.Throws<Exception>(() => Load().Collect());

            Assert.Equal("Error during getting component state: '1607'.", error.Message);
            // The prompt is logged with its flags and the reply it got.
            Assert.Contains("MessageBox(0x03000010): Error during getting component state: '1607'. -> 1", Read("msi.log"));
        }

        [Fact]
        public void SerializedData_DoesNotLoadOnAnotherMachine()
        {
            m_session.Components[Service] = new[] { INSTALLSTATE.Local, INSTALLSTATE.Absent };
            ISetupExtension2 extension = Load();
            extension.Collect();
            VmSerializator serializator = new VmSerializator();
            extension.Serialize(serializator);
            byte[] data;
            serializator.GetBytes(out data);

            // Without the key, decryption fails as it would on another machine, so SetBytes throws
            // before any data is loaded.
            File.Delete(Path.Combine(m_root, "dpapi.key"));

            Exception error = Assert.Throws<Exception>(() => new VmSerializator().SetBytes(data));
            Assert.Equal("DPAPI was unable to decrypt data.", error.Message);
        }
    }
}
