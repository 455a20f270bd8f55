/*
 * Reads one XML configuration file, named at construction, in several forward-only passes. Each
 * pass reopens the file and walks its nodes, tracking which enclosing section it is inside.
 * ReadOperations maps operation type names to assembly paths, and it must run before ReadActions,
 * which turns each operation element into an invoker through that map. ReadActions builds Product
 * objects holding components, mutexes and operations, and keeps only products that match the OS
 * architecture and are installed. ReadProperties and ReadProcessesToCheck collect settings and
 * process names, and a missing file is logged and gives empty results.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System;
using HotFix;
using System.Runtime.InteropServices;
using System.Linq;

using Microsoft.Win32;

namespace HFWizard
{
    using HotFix;

    #region Enums

    /// <summary>
    /// Level of user interaction.
    /// </summary>
    enum WinTrustDataUIChoice : uint
    {
        /// <summary>
        /// Values are passed straight to WinVerifyTrust, so they must keep the numbers the Windows
        /// API expects.
        /// </summary>
        All = 1,
        None = 2,
        NoBad = 3,
        NoGood = 4
    }

    /// <summary>
    /// Types of trust state actions.
    /// </summary>
    enum WinTrustDataStateAction : uint
    {
        /// <summary>
        /// Ignore
        /// </summary>
        Ignore = 0x00000000,
        /// <summary>
        /// Verify
        /// </summary>
        Verify = 0x00000001,
        /// <summary>
        /// Close
        /// </summary>
        Close = 0x00000002,
        /// <summary>
        /// Only used with Silent UI.
        /// </summary>
        AutoCache = 0x00000003,
        /// <summary>
        /// Only used with Silent UI.
        /// </summary>
        AutoCacheFlush = 0x00000004
    }

    /// <summary>
    /// Tells WinVerifyTrust whether the subject is checked for running or for installing.
    /// </summary>
    enum WinTrustDataUIContext : uint
    {
        Execute = 0,
        Install = 1
    }

    /// <summary>
    /// Selects which member of the WinVerifyTrust data union describes the subject, so the value
    /// must match the structure that is filled in.
    /// </summary>
    enum WinTrustDataChoice : uint
    {
        File = 1,
        Catalog = 2,
        Blob = 3,
        Signer = 4,
        Certificate = 5
    }

    /// <summary>
    /// None checks no revocation; WholeChain checks revocation for every certificate in the chain.
    /// </summary>
    enum WinTrustDataRevocationChecks : uint
    {
        None = 0x00000000,
        WholeChain = 0x00000001
    }

    /// <summary>
    /// Members are single bits, so several can be combined with a bitwise OR in one provider-flags
    /// value.
    /// </summary>
    [Flags]
    enum WinTrustDataProvFlags : uint
    {
        UseIe4TrustFlag = 0x00000001,
        NoIe4ChainFlag = 0x00000002,
        NoPolicyUsageFlag = 0x00000004,
        RevocationCheckNone = 0x00000010,
        RevocationCheckEndCert = 0x00000020,
        RevocationCheckChain = 0x00000040,
        RevocationCheckChainExcludeRoot = 0x00000080,
        SaferFlag = 0x00000100,         // Used by software restriction policies.
                                        // Should not be used.
        HashOnlyFlag = 0x00000200,
        UseDefaultOsverCheck = 0x00000400,
        LifetimeSigningFlag = 0x00000800,
        CacheOnlyUrlRetrieval = 0x00001000, // affects CRL retrieval and AIA retrieval
        DisableMD2andMD4 = 0x00002000	// Win7 SP1+: Disallows use of MD2 or MD4 in the chain except for the root
    }

    /// <summary>
    /// Values returned by WinVerifyTrust
    /// </summary>
    enum WinVerifyTrustResult : uint
    {
        /// <summary>
        /// Zero means the subject verified; every other member is an HRESULT-style failure code,
        /// and an unlisted code simply fails to match a named member.
        /// </summary>
        Success = 0,

        ProviderUnknown = 0x800b0001,               // Trust provider is not recognized on this system
        ActionUnknown = 0x800b0002,                 // Trust provider does not support the specified action
        SubjectFormUnknown = 0x800b0003,            // Trust provider does not support the form specified for the subject
        SubjectNotTrusted = 0x800b0004,             // Subject failed the specified verification action
        FileNotSigned = 0x800B0100,                 // TRUST_E_NOSIGNATURE - File was not signed
        SubjectExplicitlyDistrusted = 0x800B0111,   // Signer's certificate is in the Untrusted Publishers store
        SignatureOrFileCorrupt = 0x80096010,        // TRUST_E_BAD_DIGEST - file was probably corrupt
        SubjectCertExpired = 0x800B0101,            // CERT_E_EXPIRED - Signer's certificate was expired
        SubjectCertificateRevoked = 0x800B010C,     // CERT_E_REVOKED Subject's certificate was revoked
        UntrustedRoot = 0x800B0109                  // CERT_E_UNTRUSTEDROOT - A certification chain processed correctly but terminated in a root certificate that isn't trusted by the trust provider.
    }

    #endregion

    /// <summary>
    /// Each public Read method rescans the whole file on its own, so they can be called
    /// independently, apart from ReadActions needing the operation map.
    /// </summary>
    class ReadXml : LoggerClass
    {
        /// <summary>
        /// Path checked with Program.IsFileExist before every pass; it is fixed for the object's
        /// lifetime.
        /// </summary>
        private string m_strXmlFile;
        /// <summary>
        /// Filled by ReadProperties and null until then; the Properties getter returns this same
        /// instance.
        /// </summary>
        private Dictionary<string, string> m_Properties;
        /// <summary>
        /// Operation type name to assembly path, filled by ReadOperations; GetOperation
        /// dereferences it, so ReadActions before ReadOperations has no map to look in.
        /// </summary>
        private Dictionary<string, string> m_Operations;
        /// <summary>
        /// Copied onto every Product, Component and operation invoker that ReadActions creates, so
        /// progress reports from them all go to the same callback.
        /// </summary>
        public HotFix.ProgressEventFunc status;

        public Dictionary<string, string> Properties { get { return m_Properties; } }

        /// <summary>
        /// Returns the invoker's static table of loaded operation types, not anything read from
        /// this file.
        /// </summary>
        public static Dictionary<string, Type> GetOperationsTypes()
        {
            return HotFixOperationInvoker.m_OperationsTypes;
        }

        /// <summary>
        /// Returns null when the type was never declared, or when its assembly file is absent on
        /// disk, so a declared but undeployed extension counts as unsupported. ReadActions turns
        /// that null into an XmlLogicException.
        /// </summary>
        private HotFixOperation GetOperation(string strOperationType, List<string> arrParameters)
        {
            if (!m_Operations.ContainsKey(strOperationType) || !Program.IsFileExist(m_Operations[strOperationType]))
            {
                return null;
            }

            return new HotFixOperationInvoker(strOperationType, m_Operations[strOperationType], arrParameters, status);
        }

        public ReadXml(string strXmlFile)
        {
            m_strXmlFile = strXmlFile;
        }

        /// <summary>
        /// The caller's list is reused when given and otherwise created, and in both cases it ends
        /// up holding only service operation names from this file.
        /// </summary>
        public void ReadOperations(ref List<string> ServiceOperations)
        {
            // Starts a fresh map on every call, so a second call drops earlier entries instead of
            // merging them.
            m_Operations = new Dictionary<string, string>();

            if (null == ServiceOperations)
            {
                ServiceOperations = new List<string>();
            }
            else
            {
                ServiceOperations.Clear();
            }

            if (Program.IsFileExist(m_strXmlFile))
            {
                WriteLine(String.Format("Start reading operations from {0} file", m_strXmlFile));
                XmlTextReader reader = new XmlTextReader(m_strXmlFile);
                reader.XmlResolver = null;
                // Only newoperation elements between an extensions start tag and its end tag
                // count; the same element elsewhere is ignored.
                bool insideExtensionsTags = false;
                while (reader.Read())
                {
                    if (XmlNodeType.Element == reader.NodeType)
                    {
                        if (0 == reader.Name.CompareTo("newoperation") && insideExtensionsTags)
                        {
                            // Only 2 or 3 attributes are handled, and any other count skips the
                            // element silently. Dictionary.Add throws on a repeated name.
                            switch (reader.AttributeCount)
                            {
                                case 2:
                                    m_Operations.Add(reader["name"], reader["assembly"]);
                                    break;

                                case 3:
                                    m_Operations.Add(reader["name"], reader["assembly"]);
                                    // Case-insensitive, so service="TRUE" on <newoperation
                                    // name="A" assembly="a.dll" service="TRUE"/> adds A both to
                                    // the map and to ServiceOperations.
                                    if (0 == String.Compare(reader["service"], "true", true))
                                    {
                                        ServiceOperations.Add(reader["name"]);
                                    }
                                    break;
                            }
                        }
                        else if (0 == reader.Name.CompareTo("extensions"))
                        {
                            insideExtensionsTags = true;
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        if (0 == reader.Name.CompareTo("extensions"))
                        {
                            insideExtensionsTags = false;
                        }
                    }
                }
                WriteLine(String.Format("End reading operations from {0} file", m_strXmlFile));
            }
            else
            {
                WriteLine(String.Format("Xml file: {0} doesn't exist.", m_strXmlFile));
            }
        }

        public void ReadProperties()
        {
            // Rebuilt on each call, so the Properties getter afterwards reflects only the latest
            // read.
            m_Properties = new Dictionary<string, string>();

            if (Program.IsFileExist(m_strXmlFile))
            {
                WriteLine(String.Format("Start reading properties from {0} file", m_strXmlFile));
                XmlTextReader reader = new XmlTextReader(m_strXmlFile);
                reader.XmlResolver = null;
                string propertyName = null;
                // Name of the most recent start element; text nodes use it to know whether they
                // belong to a value element.
                string lastNode = null;

                bool insideApplicationTags = false;
                while (reader.Read())
                {
                    if (XmlNodeType.Element == reader.NodeType)
                    {
                        lastNode = reader.Name;

                        if (0 == lastNode.CompareTo("property") && insideApplicationTags)
                        {
                            // Remembers the name until the next property element, so the following
                            // value text is stored under it.
                            propertyName = reader["name"];
                        }
                        else if (0 == lastNode.CompareTo("application"))
                        {
                            insideApplicationTags = true;
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        if (0 == reader.Name.CompareTo("application"))
                        {
                            insideApplicationTags = false;
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.Text)
                    {
                        // Text is taken only when the last opened element was value inside
                        // application. For example, <property name="P"><value>1</value></property>
                        // stores P → 1, and Dictionary.Add throws if P appears twice.
                        if (0 == lastNode.CompareTo("value") && insideApplicationTags)
                        {
                            if (null != propertyName)
                            {
                                m_Properties.Add(propertyName, reader.Value);
                            }
                        }
                    }
                }
                WriteLine(String.Format("End reading properties from {0} file", m_strXmlFile));
            }
            else
            {
                WriteLine(String.Format("Xml file: {0} doesn't exist.", m_strXmlFile));
            }
        }

        public string[] ReadProcessesToCheck()
        {
            List<string> result = new List<string>();

            if (Program.IsFileExist(m_strXmlFile))
            {
                WriteLine(String.Format("Start reading processes to check from {0} file", m_strXmlFile));
                XmlTextReader reader = new XmlTextReader(m_strXmlFile);
                reader.XmlResolver = null;
                bool insideProcessesTags = false;
                while (reader.Read())
                {
                    if (XmlNodeType.Element == reader.NodeType)
                    {
                        // A process element without a name attribute adds null to the result.
                        if (0 == reader.Name.CompareTo("process") && insideProcessesTags)
                        {
                            result.Add(reader["name"]);
                        }
                        else if (0 == reader.Name.CompareTo("processestocheck"))
                        {
                            insideProcessesTags = true;
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        if (0 == reader.Name.CompareTo("processestocheck"))
                        {
                            insideProcessesTags = false;
                            // Stops at the first closing processestocheck, so any later block of
                            // the same name is never read.
                            break;
                        }
                    }
                }
                WriteLine(String.Format("End reading processes to check from {0} file", m_strXmlFile));
            }
            else
            {
                WriteLine(String.Format("Xml file: {0} doesn't exist.", m_strXmlFile));
            }

            return result.ToArray();
        }

        public Product[] ReadActions()
        {
            List<Product> ProductsList = new List<Product>();
            if (Program.IsFileExist(m_strXmlFile))
            {
                WriteLine(String.Format("Start reading actions from {0} file", m_strXmlFile));
                XmlTextReader reader = new XmlTextReader(m_strXmlFile);
                reader.XmlResolver = null;
                Product CurrentProduct = null;
                Component CurrentComponent = null;
                // Both are cleared after each mutex is handed to the product, so nothing carries
                // over to the next mutex element.
                string mutexName = String.Empty, mutexMsg = String.Empty;
                string strCurrentOperation = null;
                // Recreated at each operation start tag, so parameter text collects only for the
                // operation currently open.
                List<String> parametersList = null;

                string lastNode = null;
                // While set, every node except a product start tag is ignored, including the
                // product's end tag, so a skipped product is never added to the result.
                bool skipProduct = false;
                while (reader.Read())
                {
                    // A new product start tag is always processed, which is what lets skipping end
                    // at the next product.
                    if (!skipProduct || (reader.NodeType == XmlNodeType.Element && 0 == reader.Name.CompareTo("product")))
                    {
                        if (XmlNodeType.Element == reader.NodeType)
                        {
                            lastNode = reader.Name;
                            if (0 == lastNode.CompareTo("product"))
                            {
                                // Arch filters products by OS bitness. No Arch keeps the product,
                                // "x64" keeps it only on 64-bit, and "x86" only on 32-bit, so
                                // Arch="x86" on a 64-bit OS, or any other string, sets
                                // skipProduct.
                                bool bIs64 = Program.IsOS64Bit();

                                String strArch = reader["Arch"];
                                if ((strArch == null || bIs64 && (strArch.CompareTo("x64") == 0) || (!bIs64 && (strArch.CompareTo("x86") == 0))))
                                {
                                    if (null == reader["ProductCode"])
                                    {
                                        throw new XmlLogicException("Element 'product' should have 'ProductCode' attribute.");
                                    }

                                    CurrentProduct = new Product(reader["ProductCode"]);
                                    CurrentProduct.status = status;

                                    String restrictedVersions = reader["RestrictedVersions"];
                                    if (!String.IsNullOrEmpty(restrictedVersions))
                                    {
                                        // An empty or absent RestrictedVersions leaves the product
                                        // without restrictions.
                                        CurrentProduct.SetRestrictedVersions(restrictedVersions);
                                    }

                                    // Products that are not installed are skipped whole,
                                    // components and operations included.
                                    if (CurrentProduct.IsInstalled())
                                    {
                                        skipProduct = false;
                                    }
                                    else
                                    {
                                        skipProduct = true;
                                    }
                                }
                                else
                                {
                                    skipProduct = true;
                                }
                            }
                            else if (0 == lastNode.CompareTo("component"))
                            {   //Get component identifier
                                if (null == reader["Id"])
                                {
                                    throw new XmlLogicException("Element 'component' should have 'Id' attribute.");
                                }

                                string strComponentId = reader["Id"];
                                // The Guid is built only to validate the format; the component
                                // keeps the original string.
                                try
                                {
                                    Guid componentGuid = new Guid(strComponentId);
                                }
                                catch (FormatException e)
                                {
                                    string message = e.Message;
                                    throw new XmlLogicException(String.Format("Invalid component id '{0}'.\n{1}", strComponentId, message));
                                }

                                CurrentComponent = new Component(strComponentId);
                                CurrentComponent.status = status;
                            }
                            else if (0 == lastNode.CompareTo("operation"))
                            {   //Setting the operation name
                                strCurrentOperation = reader["Type"];
                                if (null == strCurrentOperation)
                                {
                                    throw new XmlLogicException("Element 'operation' should have 'Type' attribute.");
                                }
                                // The list starts empty here; parameter text nodes fill it before
                                // the operation end tag consumes it.
                                parametersList = new List<String>();
                            }
                            else if (0 == lastNode.CompareTo("mutex"))
                            {   //Get mutex data
                                if (null == reader["Name"])
                                {
                                    throw new XmlLogicException("Element 'mutex' should have 'Name' attribute.");
                                }
                                mutexName = reader["Name"].ToString();
                                // An empty string passes the null check, so length is tested
                                // separately; Message is checked the same way below.
                                if (0 == mutexName.Length)
                                {
                                    throw new XmlLogicException("Element 'mutex' should have non-empty 'Name' attribute.");
                                }

                                if (null == reader["Message"])
                                {
                                    throw new XmlLogicException("Element 'mutex' should have 'Message' attribute.");
                                }
                                mutexMsg = reader["Message"].ToString();
                                if (0 == mutexMsg.Length)
                                {
                                    throw new XmlLogicException("Element 'mutex' should have non-empty 'Message' attribute.");
                                }

                                // The mutex goes on the product currently open, whatever component
                                // it sits inside.
                                CurrentProduct.AddMutex(mutexName, mutexMsg);
                                mutexName = String.Empty;
                                mutexMsg = String.Empty;
                            }
                        }
                        else if (XmlNodeType.EndElement == reader.NodeType)
                        {
                            if (0 == reader.Name.CompareTo("product"))
                            {
                                // Reached only for products kept, since a skipped product's end
                                // tag is filtered out above.
                                ProductsList.Add(CurrentProduct);
                            }
                            else if (0 == reader.Name.CompareTo("component"))
                            {
                                // The component joins the product current when its end tag is
                                // read.
                                CurrentProduct.AddComponent(CurrentComponent);
                            }
                            else if (0 == reader.Name.CompareTo("operation"))
                            {
                                HotFixOperation HFOperation = null;

                                // Parameters are joined with single spaces for logging only; the
                                // invoker receives the list itself.
                                String strParameters = parametersList.Aggregate((string a, string b) => a + " " + b);
                                WriteLine(String.Format("Get operation '{0}' with parameters '{1}'.", strCurrentOperation.ToString(), strParameters));
                                // Needs the map from ReadOperations; an undeclared type or missing
                                // assembly produces null here.
                                HFOperation = GetOperation(strCurrentOperation, parametersList);
                                if (null == HFOperation)
                                {
                                    throw new XmlLogicException(String.Format("Operation type {0} is not supported", strCurrentOperation));
                                }
                                // Operations are appended in document order, which keeps them in
                                // the order they appear in the component.
                                CurrentComponent.AddOperation(HFOperation);
                            }
                        }
                        else if (XmlNodeType.Text == reader.NodeType)
                        {
                            // lastNode does not change on end tags, so text is taken while the
                            // last element opened was parameter.
                            if (null != lastNode && 0 == lastNode.CompareTo("parameter"))
                            {
                                // Well-known variables in the text are expanded against the
                                // current product code and component id before it is stored, so
                                // each parameter is resolved at read time.
                                parametersList.Add(PathHelper.ReplaceWellKnownVariables(reader.Value, CurrentProduct.ProductCode, CurrentComponent.ComponentId));
                            }
                        }
                    }
                }
                WriteLine(String.Format("End reading actions from {0} file", m_strXmlFile));
            }
            else
            {
                WriteLine(String.Format("Xml file: {0} doesn't exist.", m_strXmlFile));
            }

            // Products appear in the array in the order their end tags were read, which is
            // document order.
            Product[] Products = ProductsList.ToArray();

            return Products;
        }
    }
}
