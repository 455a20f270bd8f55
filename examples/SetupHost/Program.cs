// Example: the installer custom-action host's part for the driver setup extension, done once.
// Usage: SetupHost.exe [Name=Value ...]   (session properties; defaults VersionNT64=603 UILevel=2)
//        Component:<name>=<Installed>,<Action>   (component states; default the x64 service Local,Absent)
//        Upgrade:<UpgradeCode>                   (a row of the session's Upgrade table)
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using VmManagedSetupLib;
using VmSetupHelpLib;

namespace SetupHost
{
    class Program
    {
        /// <summary>
        /// One session for both extension instances; LoadExtension gives its handle to each
        /// callback.
        /// </summary>
        static VmMsiSession session = new VmMsiSession();

        static int Main(string[] args)
        {
            // Defaults are set before the arguments are read, so arguments override them.
            session.Properties["VersionNT64"] = "603";
            session.Properties["UILevel"] = "2";
            session.Components["Cyleno.EndPoint.Service.exe_x64"] = new[] { INSTALLSTATE.Local, INSTALLSTATE.Absent };
            DataTable upgrade = new DataTable("Upgrade");
            upgrade.Columns.Add("UpgradeCode");
            session.Database.Tables["Upgrade"] = upgrade;
            foreach (string arg in args)
            {
                // Split at the first '=' only, so values may contain '='.
                string[] pair = arg.Split(new[] { '=' }, 2);
                if (arg.StartsWith("Component:"))
                {
                    string[] states = pair[1].Split(',');
                    // "Component:Svc=Local,Absent": Substring(10) drops "Component:" and leaves
                    // "Svc"; the states are Local and Absent.
                    session.Components[pair[0].Substring(10)] = new[] { Parse(states[0]), Parse(states[1]) };
                }
                else if (arg.StartsWith("Upgrade:"))
                    upgrade.Rows.Add(arg.Substring(8));
                else
                    session.Properties[pair[0]] = pair.Length > 1 ? pair[1] : "";
            }

            string log = Path.Combine(Environment.GetEnvironmentVariable("WINAPI_STUB_ROOT") ?? "/tmp/winapi-stub", "msi.log");
            // Lines already in the log are counted so only this run's lines are printed.
            int logLines = File.Exists(log) ? File.ReadAllLines(log).Length : 0;

            // Immediate phase: Collect, then save the extension's data.
            ISetupExtension2 extension = LoadExtension();
            extension.Collect();
            VmSerializator serializator = new VmSerializator();
            extension.Serialize(serializator);
            byte[] data;
            int count = serializator.GetBytes(out data);
            Console.WriteLine("Serialized: {0} bytes", count);

            // Deferred phase: a new instance loads the data and removes.
            extension = LoadExtension();
            serializator = new VmSerializator();
            serializator.SetBytes(data);
            serializator.SetMode(true);
            extension.Serialize(serializator);
            int result = extension.ExecuteRemove();
            extension.Commit();
            extension.CleanUp();

            Console.WriteLine("Log:");
            // The log must exist by now, or ReadAllLines throws.
            foreach (string line in File.ReadAllLines(log).Skip(logLines))
                Console.WriteLine("  " + line);
            // The result is printed, not returned; the exit code is always 0.
            Console.WriteLine("ExecuteRemove result: {0}", result);
            session.Close();
            return 0;
        }

        static ISetupExtension2 LoadExtension()
        {
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Assembly assembly = Assembly.LoadFrom(Path.Combine(dir, "Cyleno.EndPoint.DriverSetup.dll"));
            // The first type implementing ISetupExtension2; First throws if there is none.
            Type type = assembly.GetTypes().First(t => typeof(ISetupExtension2).IsAssignableFrom(t));
            // true allows a non-public parameterless constructor.
            ISetupExtension2 extension = (ISetupExtension2)Activator.CreateInstance(type, true);
            VmCallback callback = new VmCallback();
            callback.SetMsiHandle(session.Handle);
            extension.SetCallback(callback);
            return extension;
        }

        static INSTALLSTATE Parse(string state)
        {
            // Case-sensitive INSTALLSTATE names such as Local or Absent; an unknown name throws
            // ArgumentException.
            return (INSTALLSTATE)Enum.Parse(typeof(INSTALLSTATE), state);
        }
    }
}
