/*
 * Wraps an operation class loaded by reflection from a separate assembly, so that the installer
 * can drive it as a HotFixOperation. The constructor loads the assembly and checks that each
 * referenced assembly loads. It then builds the constructor arguments from the delegates and
 * string parameters and creates the instance. Finally it hooks the base class's operation events
 * to methods that call the wrapped instance's methods by name. The static type map is filled as a
 * side effect and is shared by all instances.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Diagnostics;

using HotFix;

namespace HFWizard
{
    public class HotFixOperationInvoker : HotFix.HotFixOperation
    {
        #region [---Fields---]

        private string m_strName;
        private string m_strAssembly;
        private object m_OpInstance;

        public System.Type m_OpType;

        /// <summary>
        /// Maps each operation name to its loaded type. Each constructor writes its own entry, so a
        /// later invoker with the same name replaces the earlier type.
        /// </summary>
        public static Dictionary<string, Type>  m_OperationsTypes = new Dictionary<string,Type>();

        #endregion [---Fields---]

        #region [---Constructor---]

        public HotFixOperationInvoker(string strName, string strAssembly, List<string> arrParameters, ProgressEventFunc progFunc)
        {
            m_strName = strName;
            FileInfo fiFile = new FileInfo(strAssembly);
            // The full path of the given one: a relative name resolves against the working
            // directory, the package folder.
            m_strAssembly = fiFile.FullName;
            Assembly asmModule = Assembly.LoadFrom(m_strAssembly);
            m_OpType = asmModule.GetType(string.Format("HotFix.{0}", m_strName));

            // Each referenced assembly is loaded up front, so a missing dependency fails here as a
            // ReferenceException rather than when the operation first runs. Two operation types
            // get a message about a Windows feature instead of the assembly name.
            foreach(AssemblyName refAssemblyName in asmModule.GetReferencedAssemblies())
            {
                try 
                {
                    Assembly assembly = Assembly.Load(refAssemblyName);
                }
                catch (FileNotFoundException)
                {
                    if (m_OpType.ToString().Equals(@"HotFix.ApplicationPoolsOperation")
                        || m_OpType.ToString().Equals(@"HotFix.WebSiteOperation"))
                    {
                        throw new ReferenceException(@"Please enable Windows Process Activation Service - Configuration API feature to proceed with the installation.");
                    } 
                    else 
                    {
                        throw new ReferenceException(string.Format(@"The {0} assembly is required.", refAssemblyName.ToString()));
                    }
                }
            }

            m_OperationsTypes[strName] = m_OpType;

            // Arguments are positional: the logger and progress delegates come first, then the
            // optional settings getter, then the type-specific values. Activator picks the
            // constructor whose parameter types match these values and throws if none does.
            List<object> listParameters = new List<object>();
            listParameters.Add(new LoggerFunc(new LoggerClass().WriteLine));
            listParameters.Add(progFunc);
            // Operations such as RegistryOperation take the wizard's settings as their third argument.
            if (Array.Exists(m_OpType.GetConstructors(), c => c.GetParameters().Length > 2 && c.GetParameters()[2].ParameterType == typeof(GetSettingFunc)))
            {
                listParameters.Add(new GetSettingFunc(Program.GetSetting));
            }
            if (m_OpType.ToString().Equals("HotFix.ExecuteAssemblyOperation"))
            {
                // The first three strings are passed singly and the rest as one List<string>. For
                // a, b, c, d, e the arguments end with a, b, c and [d, e]. With fewer than three
                // strings, none are added.
                int iParametersOffset = 3;
                if (arrParameters.Count >= iParametersOffset)
                {
                    listParameters.Add(arrParameters[0]);
                    listParameters.Add(arrParameters[1]);
                    listParameters.Add(arrParameters[2]);
                    listParameters.Add(arrParameters.GetRange(iParametersOffset, arrParameters.Count - iParametersOffset));
                }
            }
            else if (m_OpType.ToString().Equals("HotFix.RegAsmOperation"))
            {
                // RegAsm takes the first string and a bool that defaults to false when there is no
                // second string. Convert.ToBoolean accepts true or false in any letter case and
                // throws FormatException on any other text.
                listParameters.Add(arrParameters[0]);
                bool bCodeBase = false;
                if (arrParameters.Count >= 2)
                {
                    bCodeBase = Convert.ToBoolean(arrParameters[1]);
                }
                listParameters.Add(bCodeBase);
            }
            else
            {
                foreach (string strParameter in arrParameters)
                {
                    // Only the exact lowercase texts true and false become bools; True or 1 stay
                    // strings.
                    if ("true" == strParameter || "false" == strParameter)
                    {
                        listParameters.Add(Convert.ToBoolean(strParameter));
                    }
                    else
                    {
                        listParameters.Add(strParameter);
                    }
                }
            }
            m_OpInstance = Activator.CreateInstance(m_OpType, listParameters.ToArray());

            // Each base-class event is routed to a reflective call on the wrapped instance, so
            // raising Backup, Install and the others runs the loaded type's same-named methods.
            BackupOperation += new OperatonFunction(InvokeBackup);
            InstallOperation += new OperatonFunction(InvokeInstall);
            RollbackOperation += new OperatonFunction(InvokeRollback);
            CommitOperation += new OperatonFunction(InvokeCommit);
            GetFileToCheckOp += new GetFileToCheckFunction(GetFileToCheck);
            RollbackBackupOperation += new OperatonFunction(InvokeRollbackBackup);
            status += new ProgressEventFunc(InvokeStatus);
        }

        #endregion [---Constructor---]

        #region [---Operations---]

        private string GetFileToCheck() 
        { 
            // Exceptions thrown inside an invoked method reach the caller wrapped in a
            // TargetInvocationException, which is why the installer reports InnerException
            // messages.
            MethodInfo miOpFunc = m_OpType.GetMethod("GetFileToCheck");
            object objRes = miOpFunc.Invoke(m_OpInstance, new object[] {});
            return Convert.ToString(objRes);
        }

        /// <summary>
        /// Returns null both when the method is absent and when it returns null or nothing, so
        /// callers cannot tell these cases apart.
        /// </summary>
        public object InvokeFunction(string name, object[] prms)
        {
            object objRes = null;
            MethodInfo miOpFunc = m_OpType.GetMethod(name);
            if (null != miOpFunc)
            {
                objRes = miOpFunc.Invoke(m_OpInstance, prms);
            }
            return objRes;
        }

        public void InvokeBackup()
        {
            MethodInfo miOpFunc = m_OpType.GetMethod("Backup");
            miOpFunc.Invoke(m_OpInstance, new object[] { });
        }

        public void InvokeInstall()
        {
            MethodInfo miOpFunc = m_OpType.GetMethod("Install");
            miOpFunc.Invoke(m_OpInstance, new object[] { });
        }

        public void InvokeCommit()
        {
            MethodInfo miOpFunc = m_OpType.GetMethod("Commit");
            miOpFunc.Invoke(m_OpInstance, new object[] { });
        }

        public void InvokeRollback()
        {
            MethodInfo miOpFunc = m_OpType.GetMethod("Rollback");
            miOpFunc.Invoke(m_OpInstance, new object[] { });
        }

        public override string GetObjectName()
        {
            MethodInfo miOpFunc = m_OpType.GetMethod("GetObjectName");
            String strRes = (String)miOpFunc.Invoke(m_OpInstance, new object[] { });
            return strRes;
        }

        public void InvokeRollbackBackup()
        {
            MethodInfo[] param = m_OpType.GetMethods();

            // Goes through InvokeFunction, so an operation type without a RollbackBackup method is
            // skipped silently.
            InvokeFunction("RollbackBackup", new object[] { }); 

        }

        private void InvokeStatus(ProgressEvent evt)
        {
            // status is a field of the operation, not a method.
            ProgressEventFunc func = m_OpType.GetField("status").GetValue(m_OpInstance) as ProgressEventFunc;
            // The delegate is read from the instance on every event, so a handler attached to the
            // wrapped operation after construction still receives progress. A null field drops the
            // event.
            if (null != func)
            {
                func(evt);
            }
        }

        /// <summary>
        /// The full type name, such as HotFix.RegAsmOperation, is what the constructor's
        /// comparisons match against.
        /// </summary>
        public override string GetTypeString()
        {
            return m_OpType.ToString();
        }
        #endregion [---Operations---]

    }
}
