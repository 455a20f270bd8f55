using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace HotFix
{
    /// <summary>
    /// Does what RegAsm.exe does for one assembly. It is created inside a separate AppDomain, so
    /// the assembly it loads is released when that domain is unloaded. Errors are returned, never
    /// thrown.
    /// </summary>
    public class AssemblyRegistrator : MarshalByRefObject, IDisposable
    {
        private bool m_bCodeBase;
        private RegistrationServices m_regServices;

        public void Init(bool bCodeBase)
        {
            m_bCodeBase = bCodeBase;
            m_regServices = new RegistrationServices();
        }

        public bool RegisterAssembly(String strFilePath)
        {
            try
            {
                Assembly asm = Assembly.LoadFrom(strFilePath);
                return m_regServices.RegisterAssembly(asm, m_bCodeBase ? AssemblyRegistrationFlags.SetCodeBase : AssemblyRegistrationFlags.None);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UnRegisterAssembly(String strFilePath, out String strText)
        {
            strText = String.Empty;
            try
            {
                return m_regServices.UnregisterAssembly(Assembly.LoadFrom(strFilePath));
            }
            catch (Exception ex)
            {
                strText = ex.Message;
                return false;
            }
        }

        public void Dispose()
        {
            m_regServices = null;
        }
    }
}
