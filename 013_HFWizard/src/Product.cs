using System;
using System.Collections.Generic;
using System.Linq;

namespace HFWizard
{
    using HotFix;

    /// <summary>
    /// An MSI product of the package XML with its components; its operations run component by
    /// component, Rollback in reverse.
    /// </summary>
    class Product : LoggerClass, IDisposable
    {
        private List<Component> m_arrComponents = new List<Component>();
        /// <summary>
        /// An empty list means every installed version is supported.
        /// </summary>
        private string[] m_arrRestrictedVersions = new string[0];
        public ProgressEventFunc status = null;

        public string ProductCode { get; private set; }

        public Product(string strProductCode)
        {
            ProductCode = strProductCode;
        }

        /// <summary>
        /// Versions the hotfix must not be applied to, separated by ';' or ','.
        /// </summary>
        public void SetRestrictedVersions(string strVersions)
        {
            // For example, "8.0; 9.0,,10" gives ["8.0", "9.0", "10"]. Empty entries are dropped
            // and spaces are trimmed.
            m_arrRestrictedVersions = strVersions.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).ToArray();
        }

        public bool IsInstalled()
        {
            // Only INSTALLSTATE_DEFAULT counts. An advertised or absent product reports false.
            return MsiHelper.INSTALLSTATE.INSTALLSTATE_DEFAULT == MsiHelper.MsiQueryProductState(ProductCode);
        }

        public bool IsInstalledVersionSupported()
        {
            string strVersion = MsiHelper.GetProductInfo(ProductCode, "VersionString");
            WriteLine(string.Format("Product {0} version {1}.", ProductCode, strVersion));
            // Exact, case-sensitive match: "9.0" does not restrict "9.0.1". A version that cannot
            // be read is compared as returned.
            return !m_arrRestrictedVersions.Contains(strVersion);
        }

        public void AddMutex(string strName, string strMessage)
        {
            MutexToCheck.AddToPool(strName, strMessage);
        }

        public void AddComponent(Component component)
        {
            m_arrComponents.Add(component);
        }

        /// <summary>
        /// Takes the operations of the given loaded type out of the components and returns them.
        /// </summary>
        public List<HotFixOperation> ExtractOperations(Type opType)
        {
            List<HotFixOperation> arrRes = new List<HotFixOperation>();
            foreach (Component component in m_arrComponents)
            {
                // Operations that are not HotFixOperationInvoker give null here and are never
                // taken.
                arrRes.AddRange(component.Operations.Where(op => (op as HotFixOperationInvoker)?.m_OpType == opType));
                // Taken operations leave their component, so this product's Backup, Install,
                // Commit, Rollback and Dispose no longer run them.
                component.Operations.RemoveAll(op => arrRes.Contains(op));
            }
            return arrRes;
        }

        private IEnumerable<HotFixOperation> Operations
        {
            // Evaluated lazily, so it always reflects the current component lists.
            get { return m_arrComponents.SelectMany(c => c.Operations); }
        }

        public void Backup()
        {
            // ToList takes a snapshot, so an operation that changes a component's list does not
            // break the loop.
            foreach (HotFixOperation op in Operations.ToList())
            {
                op.Backup();
            }
        }

        public void Install()
        {
            foreach (HotFixOperation op in Operations.ToList())
            {
                op.Install();
            }
        }

        public void Commit()
        {
            foreach (HotFixOperation op in Operations.ToList())
            {
                op.Commit();
            }
        }

        public void Rollback()
        {
            // Reverse order, so the last operation installed is undone first.
            foreach (HotFixOperation op in Operations.Reverse().ToList())
            {
                op.Rollback();
            }
        }

        public void Dispose()
        {
            foreach (HotFixOperation op in Operations.ToList())
            {
                op.Dispose();
            }
        }

        public string[] GetFilesToCheck()
        {
            // Operations with no file to check are left out.
            return Operations.Select(op => op.GetFileToCheck()).Where(f => !string.IsNullOrEmpty(f)).ToArray();
        }

        public int GetOperationsCount()
        {
            return Operations.Count();
        }
    }

    class Component
    {
        public List<HotFixOperation> Operations = new List<HotFixOperation>();
        public ProgressEventFunc status = null;

        public string ComponentId { get; private set; }

        public Component(string strComponentId)
        {
            ComponentId = strComponentId;
        }

        public void AddOperation(HotFixOperation op)
        {
            Operations.Add(op);
        }
    }

    class XmlLogicException : ApplicationException
    {
        public XmlLogicException(string message)
            : base(message)
        {
        }
    }

    class ReferenceException : ApplicationException
    {
        public ReferenceException(string message)
            : base(message)
        {
        }
    }
}
