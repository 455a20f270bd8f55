/*
 * Owns one application domain with the given root folder as its base. Objects can be created and
 * unwrapped inside it or callbacks run there, and it is unloaded on Dispose or finalization.
 */
using System;

namespace VbrUpgradeSyncOperation
{
    internal class AppDomainHolder : IDisposable
    {
        private AppDomain _domain;

        public AppDomainHolder(string domainName, string rootFolder)
        {
            // ApplicationBase makes the domain resolve assemblies from rootFolder, and MultiDomain
            // lets them load domain-neutral where possible.
            AppDomainSetup _setup = new AppDomainSetup()
            {
                ApplicationBase = rootFolder,
                LoaderOptimization = LoaderOptimization.MultiDomain
            };
            _domain = AppDomain.CreateDomain(domainName, null, _setup);
        }

        public T CreateInstance<T>(string assemblyName, string typeName) where T : class
        {
            // Returns null rather than throwing when the created object is not a T.
            return _domain.CreateInstanceFromAndUnwrap(assemblyName, typeName) as T;
        }

        public void SetData<T>(string name, T value)
        {
            _domain.SetData(name, value);
        }

        public void DoCallBack(CrossAppDomainDelegate callBackDelegate)
        {
            _domain.DoCallBack(callBackDelegate);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_domain != null)
            {
                AppDomain.Unload(_domain);
                // Clearing the field makes a second Dispose do nothing.
                _domain = null;
            }
        }

        ~AppDomainHolder()
        {
            Dispose(false);
        }

        #region Члены IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
