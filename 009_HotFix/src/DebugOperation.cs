/*
 * Runs one configured debug action during chosen phases of the base class's hot-fix lifecycle. The
 * constructor parses a command name and a '&'-separated list of phase names into a CommandType and
 * a WhenDo flag set. It then attaches a handler to each of five phase hooks. Each handler tests
 * its own phase bit and either runs the command or logs a skip. The action can report a scheduled
 * reboot through the progress callback, throw an exception or show a message box.
 */
using System;
using System.Collections.Generic;

namespace HotFix
{
    class DebugOperation : HotFixOperation
    {
        /// <summary>
        /// Maps upper-case command names to commands; FillDictionaries builds a fresh one for each
        /// instance.
        /// </summary>
        Dictionary<string, CommandType> _commandDictionary;
        Dictionary<string, WhenDo> _whenDoDictionary;

        CommandType _command { get; set; }
        WhenDo _whenDo { get; set; }

        /// <summary>
        /// With this constructor the command runs only during the install phase.
        /// </summary>
        public DebugOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string commandStr)
            : this(logFunc, progEventFunc, commandStr, "Install") { }

        public DebugOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string commandStr, string whenDoStr)
        {
            Init(logFunc, progEventFunc, commandStr, whenDoStr);
        }

        /// <summary>
        /// WriteLine must be set before any handler runs, since every handler logs through it. The
        /// dictionaries must be filled before the two parsers run, because both parsers look up
        /// keys in them.
        /// </summary>
        void Init(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string commandStr, string whenDoStr)
        {
            WriteLine = logFunc;
            status = progEventFunc;

            FillDictionaries();
            // An unknown command name yields None, which DoCommand only logs.
            _command = CommandFromString(commandStr);
            _whenDo = WhenDoFromString(whenDoStr);

            BackupOperation += DoBackupOperation;
            InstallOperation += DoInstallOperation;
            CommitOperation += DoCommitOperation;
            RollbackOperation += DoRollbackOperation;
            RollbackBackupOperation += DoRollbackBackupOperation;
        }

        void FillDictionaries()
        {
            _whenDoDictionary = new Dictionary<string, WhenDo>();
            _whenDoDictionary.Add("BACKUP", WhenDo.Backup);
            _whenDoDictionary.Add("INSTALL", WhenDo.Install);
            _whenDoDictionary.Add("COMMIT", WhenDo.Commit);
            _whenDoDictionary.Add("ROLLBACK", WhenDo.Rollback);
            _whenDoDictionary.Add("ROLLBACKBACKUP", WhenDo.RollbackBackup);

            _commandDictionary = new Dictionary<string, CommandType>();
            _commandDictionary.Add("REBOOTSCHEDULE", CommandType.RebootSchedule);
            _commandDictionary.Add("EXCEPTION", CommandType.Exception);
            _commandDictionary.Add("MESSAGEBOX", CommandType.MessageBox);
        }

        void DoBackupOperation()
        {
            // HasFlag checks whether the Backup bit is set in the combined mask, so one configured
            // value can enable several handlers.
            if (_whenDo.HasFlag(WhenDo.Backup))
            {
                WriteLog("Backup. Processing command...");
                DoCommand(_command);
            }
            else
            {
                WriteLog("Backup. Skip.");
            }
        }

        void DoInstallOperation()
        {
            if (_whenDo.HasFlag(WhenDo.Install))
            {
                WriteLog("Install. Processing command...");
                DoCommand(_command);
            }
            else
            {
                WriteLog("Install. Skip.");
            }
        }

        void DoCommitOperation()
        {
            if (_whenDo.HasFlag(WhenDo.Commit))
            {
                WriteLog("Commit. Processing command...");
                DoCommand(_command);
            }
            else
            {
                WriteLog("Commit. Skip.");
            }
        }

        void DoRollbackOperation()
        {
            if (_whenDo.HasFlag(WhenDo.Rollback))
            {
                WriteLog("Rollback. Processing command...");
                DoCommand(_command);
            }
            else
            {
                WriteLog("Rollback. Skip.");
            }
        }

        void DoRollbackBackupOperation()
        {
            if (_whenDo.HasFlag(WhenDo.RollbackBackup))
            {
                WriteLog("RollbackBackup. Processing command...");
                DoCommand(_command);
            }
            else
            {
                WriteLog("RollbackBackup. Skip.");
            }
        }

        /// <summary>
        /// Matching ignores case and surrounding spaces: " messagebox " becomes "MESSAGEBOX" and
        /// maps to MessageBox. A null string throws on Trim.
        /// </summary>
        CommandType CommandFromString(string commandStr)
        {
            CommandType command = CommandType.None;
            // On a miss TryGetValue sets command to its default, which is None (0).
            _commandDictionary.TryGetValue(commandStr.Trim().ToUpper(), out command);
            return command;
        }

        /// <summary>
        /// Example: "Install &amp; Commit" splits into "Install " and " Commit", which map to 0x02
        /// and 0x04 and combine to 0x06, so both of those handlers run the command. Unknown pieces
        /// add Never (0) and change nothing. If no piece matches, the result is Never and every
        /// handler skips.
        /// </summary>
        WhenDo WhenDoFromString(string whenDoStr)
        {
            WhenDo whenDo = WhenDo.Never;
            string[] conditions = whenDoStr.Split('&');
            foreach (var condition in conditions)
            {
                WhenDo result;
                if (_whenDoDictionary.TryGetValue(condition.Trim().ToUpper(), out result) == false)
                    result = WhenDo.Never;

                whenDo |= result;
            }
            return whenDo;
        }

        void WriteLog(string log)
        {
            WriteLine(String.Format("[DebugOperation] {0}", log));
        }

        void DoCommand(CommandType command)
        {
            switch (command)
            {
                case CommandType.RebootSchedule:
                    DoCommandRebootSchedule();
                    break;
                case CommandType.Exception:
                    DoCommandException();
                    break;
                case CommandType.MessageBox:
                    DoCommandMessageBox();
                    break;
                default:
                    WriteLog(String.Format("Not implemented yet. Command: {0}.", command.ToString()));
                    break;
            }
        }

        void DoCommandRebootSchedule()
        {
            WriteLog("Scheduling reboot...");
            // Nothing reboots here; the request is only reported to the progress callback as a
            // RebootScheduled event.
            status(new ProgressEvent(ProgressEvent.ProgressEventFlags.RebootScheduled));
        }

        void DoCommandException()
        {
            WriteLog("Throwing exception...");
            // The exception is not caught here, so it leaves the phase handler and reaches
            // whatever invoked that phase.
            throw new Exception();
        }

        void DoCommandMessageBox()
        {
            WriteLog("Showing MessageBox...");
            // MessageBox.Show blocks the calling thread until the box is closed.
            System.Windows.Forms.MessageBox.Show("Debug Message", "Debug");
        }

        public override string GetTypeString()
        {
            // GetType is not virtual, and base.GetType() still returns the runtime type, so this
            // yields the full name of the actual object's class.
            return base.GetType().ToString();
        }
    }

    enum CommandType
    {
        None,
        RebootSchedule,
        Exception,
        MessageBox,
    }

    /// <summary>
    /// Each phase has its own bit so several phases combine into one value; Never is the empty set.
    /// </summary>
    [Flags]
    enum WhenDo
    {
        Never = 0x00,
        Backup = 0x01,
        Install = 0x02,
        Commit = 0x04,
        Rollback = 0x08,
        RollbackBackup = 0x10,
    }
}
