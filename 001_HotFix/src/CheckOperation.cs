/*
 * Runs a hotfix step that can show a warning message box during the backup phase, through the
 * progress callback, and raises a cancellation event if the user picks Cancel. The install, commit
 * and rollback phases do nothing. Init maps the command string to an enum value, and the parameter
 * supplies the message text. The _executed field stops the dialog from repeating within one
 * instance. When executeOnlyOnce is set, a flag stored through SerializationManager under a fixed
 * key also suppresses the dialog on later runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cyleno.HotFix.Dialogs.Serialization;

namespace HotFix
{
  class CheckOperation : HotFixOperation
  {
    /// <summary>
    /// Key for the run-once flag in the serialized store; any non-empty value there counts as
    /// already executed.
    /// </summary>
    const string ExecuteOnlyOnceProperty = "{E7C061B7-B5EF-47A8-94A1-FF30FDE5CB66}";

    private enum CommandType
    {
      None,
      MessageBoxWarningOkCancel
    }

    private CommandType _command;
    private string _parameter;
    private bool _executeOnlyOnce;
    private bool _executed;
    private Dictionary<string, CommandType> _commandDictionary;

    /// <summary>
    /// This overload leaves the run-once check disabled.
    /// </summary>
    public CheckOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string commandStr, string parameter) {
      _executeOnlyOnce = false;
      Init(logFunc, progEventFunc, commandStr, parameter);
    }

    public CheckOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string commandStr, string parameter, bool executeOnlyOnce) {
      _executeOnlyOnce = executeOnlyOnce;
      Init(logFunc, progEventFunc, commandStr, parameter);
    }

    void Init(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string commandStr, string parameter){
      WriteLine = logFunc;
      status = progEventFunc;

      // The dictionary must be filled before CommandFromString looks the command up.
      FillDictionaries();
      _command = CommandFromString(commandStr);
      _parameter = parameter;
      _executed = false;

      // Only the backup phase does work; every other phase is bound to NOP.
      this.BackupOperation += new OperatonFunction(this.DoBackupOperation);
      this.InstallOperation += new OperatonFunction(this.NOP);
      this.CommitOperation += new OperatonFunction(this.NOP);
      this.RollbackOperation += new OperatonFunction(this.NOP);
      this.RollbackBackupOperation += new OperatonFunction(this.NOP);
    }

    private void FillDictionaries(){
      _commandDictionary = new Dictionary<string, CommandType>();
      _commandDictionary.Add("MESSAGEBOX_WARNING_OKCANCEL", CommandType.MessageBoxWarningOkCancel);
    }

    private CommandType CommandFromString(string commandStr){
      CommandType ret = CommandType.None;

      // The lookup ignores case and surrounding spaces, so " messagebox_warning_okcancel " maps to
      // MessageBoxWarningOkCancel. An unknown string leaves None, which skips the dialog but still
      // marks the step as executed.
      _commandDictionary.TryGetValue(commandStr.Trim().ToUpper(), out ret);
      return ret;
    }

    private void DoBackupOperation(){
      if(_executed == true){ return; }

      bool needToExecute = true;
      if(_executeOnlyOnce == true){
        needToExecute = !IsExecuted();
      }
      
      if(needToExecute == true){
        DialogResult dr;
        switch(_command){
          case CommandType.MessageBoxWarningOkCancel:
            dr = ShowMessageBox(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            if(DialogResult.Cancel == dr){
              this.status(new ProgressEvent(ProgressEvent.ProgressEventFlags.OperationCancelled));
            }
            break;
          default:
            break;
        }

        // This is set even for None or after Cancel, so a repeated backup call on this instance
        // returns at once.
        _executed = true;
        if(_executeOnlyOnce == true){
          SetExecutedFlag();
        }
      }
    }

    /// <summary>
    /// The status handler shows the dialog and writes the user's choice into ReturnValue. A value
    /// that is not a DialogResult gives None, which the caller does not treat as Cancel.
    /// </summary>
    private DialogResult ShowMessageBox(MessageBoxButtons btns, MessageBoxIcon icon){
      DialogResult result = DialogResult.None;

      ProgressEvent pEvent = new ProgressEvent(
        0,
        0, 
        _parameter, 
        ProgressEvent.ProgressEventFlags.SetCustomMessageBoxStrings);

      pEvent.MBCustomButtons = btns;
      pEvent.MBCustomIcon = icon;

      this.status(pEvent);

      if(pEvent.ReturnValue is DialogResult){
        result = (DialogResult)pEvent.ReturnValue;
      }

      return result;
    }

    private bool IsExecuted(){
      bool ret = false;
      try {
        SerializationManager sm = new SerializationManager();
        Dictionary<string, string> store = sm.Read();

        string val;
        if(store.TryGetValue(CheckOperation.ExecuteOnlyOnceProperty, out val))
        {
          // A failed read or a missing key counts as not executed, so the dialog is shown again.
          ret = val.Length > 0;
        }
      }
      catch (Exception) {
      }

      return ret;
    }

    private void SetExecutedFlag(){
      try {
        SerializationManager sm = new SerializationManager();

        Dictionary<string, string> store;
        try {
          store = sm.Read();
        }
        catch {
          // Starting from an empty store when the read fails still lets the flag be written.
          store = new Dictionary<string, string>();
        }

        if(store.ContainsKey(CheckOperation.ExecuteOnlyOnceProperty)){
          store[CheckOperation.ExecuteOnlyOnceProperty] = "1";
        }
        else {
          store.Add(CheckOperation.ExecuteOnlyOnceProperty, "1");
        }

        sm.Write(store);
      }

      catch (Exception ex) {
        // A failed write is only logged, and the flag stays unset for the next run.
        HotFixOperation.WriteLine.Invoke(string.Format("Failed. {0}", ex.Message));
      }

    }

    public override string GetTypeString()
    {
      return this.GetType().ToString();
    }
  }
}
