/*
 * Applies one registry change as a hot-fix step with backup, install and rollback phases. Init
 * splits a path such as "HKEY_CURRENT_USER\Software\App\Ver" into a root, a subkey and a value
 * name, then attaches the three phase methods to the base class operations. BackupOp has to run
 * before InstallOp or RollbackOp, because it records the existing value and its kind in m_oldValue
 * and m_regType, and both later phases read them. A value written as "[Name]" is looked up through
 * the setting callback when the install runs.
 */
using Microsoft.Win32;
using System;

namespace HotFix
{
   class RegistryOperation : HotFixOperation
   {
      //Members
      enum RegAction
      {
         None,
         SetValue,
         DeleteValue
      }

      const string Kind_String = "String";
      const string Kind_Dword = "Dword";

      /// <summary>
      /// Unrecognised action text becomes None, and both install and rollback then do nothing.
      /// </summary>
      RegAction m_action;
      string m_regHKey;
      string m_regSubKey;
      string m_regValue;
      /// <summary>
      /// Starts as the kind given to the constructor; BackupOp replaces it with the kind of the
      /// existing value.
      /// </summary>
      RegistryValueKind m_regType;
      /// <summary>
      /// Stays null when the value did not exist at backup time; rollback uses this to decide
      /// between restoring and deleting.
      /// </summary>
      Object m_oldValue;
      String m_newValue;

      public RegistryOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, GetSettingFunc getSetting, string action, string regPath, string value)
         : this(logFunc, progEventFunc, getSetting, action, regPath, value, "")
      { }

      public RegistryOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, GetSettingFunc getSetting, string action, string regPath, string value, string kind)
      {
         Init(logFunc, progEventFunc, getSetting, action, regPath, value, kind);
      }

      void Init(LoggerFunc logFunc, ProgressEventFunc progEventFunc, GetSettingFunc getSetting,
         string action, string regPath, string value, string kind)
      {
         WriteLine = logFunc;
         status = progEventFunc;
         GetSetting = getSetting;
         m_action = StringToAction(action);
         SplitRegistryPath(regPath, out m_regHKey, out m_regSubKey, out m_regValue);
         m_newValue = value;
         m_oldValue = null;
         // The six-argument constructor passes "", which yields None here unless backup later
         // finds an existing value.
         m_regType = StringToValueKind(kind);
         BackupOperation += BackupOp;
         InstallOperation += InstallOp;
         RollbackOperation += RollbackOp;
      }

      //Core operations declarations
      void BackupOp()
      {
         RegistryKey hKey = StringToRegistryKey(m_regHKey);
         // Opened writable; OpenSubKey returns null for a missing subkey, and that case is handled
         // below.
         using (RegistryKey subKey = hKey.OpenSubKey(m_regSubKey, true))
         {
            bool isExists = false;
            string[] allValues = subKey != null ? subKey.GetValueNames() : new string[0];
            // Value names are matched case-insensitively, so a value whose name differs only in
            // case is still backed up.
            foreach (string value in allValues)
               if (0 == String.Compare(value, m_regValue, true))
               {
                  isExists = true;
                  break;
               }

            if (isExists)
            {
               m_oldValue = subKey.GetValue(m_regValue);
               // The stored kind replaces the configured one, so rollback writes the value back
               // with its original type.
               m_regType = subKey.GetValueKind(m_regValue);
            }
         }
      }

      void InstallOp()
      {
         switch (m_action)
         {
            case RegAction.SetValue:
               {
                  string newValue = CheckPropertyAndGet(m_newValue);
                  // An empty DWORD value falls back to the old value, or to "0" when none existed.
                  // This keeps Int32.Parse in DoActionSetValue from getting empty text.
                  if (RegistryValueKind.DWord == m_regType)
                     if (String.IsNullOrEmpty(newValue))
                        if (m_oldValue != null)
                           newValue = m_oldValue.ToString();
                        else
                           newValue = "0";
                  DoActionSetValue(newValue);
               }
               break;
            case RegAction.DeleteValue:
               DoActionDeleteValue();
               break;
         }
      }

      void RollbackOp()
      {
         switch (m_action)
         {
            case RegAction.SetValue:
               // A null old value means the value did not exist before install, so rollback
               // removes the value that install wrote.
               if (RegistryValueKind.None == m_regType || m_oldValue == null)
                  DoActionDeleteValue();
               else
                  DoActionSetValue(m_oldValue.ToString());
               break;
            case RegAction.DeleteValue:
               // Writes the saved object back under its original kind; nothing happens if no value
               // existed at backup time.
               if (m_oldValue != null)
                  using (RegistryKey subKey = StringToRegistryKey(m_regHKey).OpenSubKey(m_regSubKey, true))
                     subKey.SetValue(m_regValue, m_oldValue, m_regType);
               break;
         }
      }

      //Services methods
      void DoActionSetValue(string newValue)
      {
         WriteLine(String.Format("Opening hkey '{0}', subkey '{1}'.", m_regHKey, m_regSubKey));
         RegistryKey hKey = StringToRegistryKey(m_regHKey);
         // CreateSubKey opens the key or creates it, so setting a value works even when the subkey
         // is missing.
         using (RegistryKey subKey = hKey.CreateSubKey(m_regSubKey))
         {
            switch (m_regType)
            {
               case RegistryValueKind.String:
                  WriteLine(String.Format("Setting String value {0} = '{1}'.", m_regValue, newValue));
                  subKey.SetValue(m_regValue, newValue, m_regType);
                  break;
               case RegistryValueKind.DWord:
                  WriteLine(String.Format("Setting DWORD value {0} = {1}.", m_regValue, newValue));
                  // Int32.Parse throws on text that is not a decimal integer, for example "abc".
                  subKey.SetValue(m_regValue, Int32.Parse(newValue), m_regType);
                  break;
               // Any kind other than String or DWord, including None, is only logged, and nothing
               // is written.
               default:
                  WriteLine("Unknown registry value type.");
                  break;
            }
         }

      }

      void DoActionDeleteValue()
      {
         WriteLine(String.Format("Opening hkey '{0}', subkey '{1}'.", m_regHKey, m_regSubKey));
         RegistryKey hKey = StringToRegistryKey(m_regHKey);
         using (RegistryKey subKey = hKey.OpenSubKey(m_regSubKey, true))
         {
            if (subKey != null)
            {
               WriteLine(String.Format("Deleting value: '{0}'.", m_regValue));
               // Passing false means a missing value raises no exception.
               subKey.DeleteValue(m_regValue, false);
            }
            else
            {
               WriteLine("Subkey cannot be found.");
            }
         }
      }

      RegAction StringToAction(string action)
      {
         WriteLine(String.Format("Action with registry: '{0}'.", action));
         RegAction rAction = RegAction.None;
         // The comparison ignores case, so "setvalue" also maps to SetValue.
         if (0 == String.Compare(action, "SetValue", true))
            rAction = RegAction.SetValue;
         else if (0 == String.Compare(action, "DeleteValue", true))
            rAction = RegAction.DeleteValue;
         else
         {
            WriteLine(String.Format("Action {0} is not supported yet.", action));
         }

         return rAction;
      }

      RegistryValueKind StringToValueKind(string kind)
      {
         RegistryValueKind rKind = RegistryValueKind.None;
         // An empty kind leaves None without logging.
         if (kind.Length > 0)
         {
            WriteLine(String.Format("Value kind: '{0}'.", kind));
            if (0 == String.Compare(kind, Kind_Dword, true))
               rKind = RegistryValueKind.DWord;
            else if (0 == String.Compare(kind, Kind_String, true))
               rKind = RegistryValueKind.String;
            else
            {
               WriteLine(String.Format("Value kind {0} is not supported yet.", kind));
            }
         }

         return rKind;
      }

      void SplitRegistryPath(string regPath, out string regHKey, out string regSubKey, out string regValue)
      {
         WriteLine("Splitting registry path...");
         // Example: "HKEY_LOCAL_MACHINE\A\B\Val" gives the value "Val", then the root
         // "HKEY_LOCAL_MACHINE" and the subkey "A\B". A path with fewer than two backslashes makes
         // Substring throw.
         int lastIndex = regPath.LastIndexOf('\\');
         regSubKey = regPath.Substring(0, lastIndex);
         regValue = regPath.Substring(lastIndex + 1);

         int firstIndex = regSubKey.IndexOf('\\');
         regHKey = regSubKey.Substring(0, firstIndex);
         regSubKey = regSubKey.Substring(firstIndex + 1);
      }

      RegistryKey StringToRegistryKey(string regHKeyStr)
      {
         RegistryKey reghKey;
         // Only these two roots are accepted; any other root throws NotImplementedException in
         // whichever phase opens the key.
         if (0 == String.Compare(regHKeyStr, "HKEY_LOCAL_MACHINE", true))
            reghKey = Registry.LocalMachine;
         else if (0 == String.Compare(regHKeyStr, "HKEY_CURRENT_USER", true))
            reghKey = Registry.CurrentUser;
         else
            throw new NotImplementedException(regHKeyStr);

         return reghKey;
      }

      string CheckPropertyAndGet(string value)
      {
         // Only text with at least one character between the brackets counts as a property, so
         // "[PORT]" looks up "PORT", while "[]" is returned unchanged.
         if (2 < value.Length && '[' == value[0] && ']' == value[value.Length - 1])
         {
            string propName = value.Substring(1, value.Length - 2);
            WriteLine(String.Format("Getting value of property '{0}'...", propName));
            value = GetSetting(propName);
            if (value.Length > 0)
               WriteLine(String.Format("Value is '{0}'...", value));
            else
               WriteLine("Property is empty.");
         }

        return value;
      }

      override public string GetTypeString()
      {
         return this.GetType().ToString();
      }
   }
}
