/*
 * Runs a hotfix install with no visible UI and turns the outcome into a process exit code. The
 * constructor passes the settings properties and the log-based callbacks to the dialogs. Run
 * verifies every dialog, installs only if all of them pass, and then calls Close. Message boxes
 * become log lines with a fixed default answer. Progress events raised on other threads are
 * marshalled through Invoke and update the inherited _bSuccess, RebootRequired and
 * DefferedMessages state that Close reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using HotFix;

using Cyleno.HotFix.Dialogs;

namespace HFWizard
{
   class HotfixCmd : HotfixFormB
   {
      #region Private members

      /// <summary>
      /// Close returns these codes.
      /// </summary>
      public const int ExitCodeInstallFailure = 1603;
      public const int ExitCodeRebootRequired = 3010;

      private readonly CmdSettings _mSettings;
      #endregion


      #region Public methods

      /// <summary>
      /// The dialogs receive this class's ShowMessageBox and WriteLog, so any prompt raised while
      /// checking dialogs is answered and logged the same way as during the install.
      /// </summary>
      public HotfixCmd(CmdSettings settings)
      {
         _mSettings = settings;
         _dialogs.SetDialogData(_mSettings.Properties, ShowMessageBox, WriteLog);
      }

      /// <summary>
      /// Close runs whether or not the check passed, so a failed CheckDialogs still produces
      /// ExitCodeInstallFailure through _bSuccess = false.
      /// </summary>
      public int Run()
      {
         int exitCode = 0;
         // No window in silent mode: operations that hand the setup window on get none.
         _mSettings.Properties["HWND"] = "0";

         if (CheckDialogs())
         {
            InstallHotFix();
         }
         else
         {
            _bSuccess = false;
         }
         exitCode = Close();

         return exitCode;
      }
      #endregion

      #region Overriden methods
      #region Handling msgs

      protected override DialogResult ShowMessageBox(string msg, 
         MessageBoxButtons btn, MessageBoxIcon icon)
      {
         return ShowMessageBox(msg, "", btn, icon) ;
      }

      /// <summary>
      /// Picks a log tag from the icon and, with nobody to answer, a fixed reply from the buttons:
      /// Abort for AbortRetryIgnore, Cancel for any set with Cancel, No for YesNo, and OK
      /// otherwise. For example, YesNo with Question logs "*** QUESTION *** msg" and then "***
      /// QUESTION *** Answer: No.".
      /// </summary>
      protected override DialogResult ShowMessageBox(string msg, string caption, 
         MessageBoxButtons btn, MessageBoxIcon icon)
      {
         string strIcon = string.Empty;
         switch(icon)
         {
            case MessageBoxIcon.Asterisk:
               strIcon = "INFO";
               break;
            case MessageBoxIcon.Hand:
               strIcon = "ERROR";
               break;
            case MessageBoxIcon.Exclamation:
               strIcon = "WARNING";
               break;
            case MessageBoxIcon.Question:
               strIcon = "QUESTION";
               break;
            default:
               strIcon = "Message";
               break;
         }

         string strBtn = string.Empty;
         DialogResult res;
         switch(btn)
         {
            case MessageBoxButtons.AbortRetryIgnore:
               res = DialogResult.Abort;
               strBtn = "Abort";
               break;
            case MessageBoxButtons.OKCancel:
            case MessageBoxButtons.RetryCancel:
            case MessageBoxButtons.YesNoCancel:
               res = DialogResult.Cancel;
               strBtn = "Cancel";
               break;
            case MessageBoxButtons.YesNo:
               res = DialogResult.No;
               strBtn = "No";
               break;
            // strBtn stays empty here, so only the message line is logged.
            case MessageBoxButtons.OK:
            default:
               res = DialogResult.OK;
               // don't wirte "Ok"
               break;
         }

         WriteLog(string.Format("*** {0} *** {1}", strIcon, msg));
         if (!string.IsNullOrEmpty(strBtn))
         {
            WriteLog(string.Format("*** {0} *** Answer: {1}.", strIcon, strBtn));
         }

         return res;
      }

      /// <summary>
      /// When called off the form's thread, it re-enters itself through Invoke so the log write
      /// happens on the owning thread.
      /// </summary>
      protected override void ErrorMessage(string str)
      {
         if (InvokeRequired)
         {
            ErrorMessageFunc method = new ErrorMessageFunc(ErrorMessage);
            Invoke(method, new object[] { str });
         }
         else
         {
            WriteLog(string.Format("*** ERROR *** {0}", str));
         }
      }
      #endregion


      #region Dialogs Handling (duplicates original Form class)
      /// <summary>
      /// Returns true when there are no dialogs or every visited dialog passes. It returns false on
      /// the first failing dialog or on any exception, which is logged.
      /// </summary>
      private bool CheckDialogs()
      {
         bool bRes = false;

         try
         {
            // it's necessury to check all the dialogs/scripts for existence
            // before we start installing.
            // Because if we fail to start the dialog again we will
            // have more/less registry changes than expected

            bRes = true; // no form means no forms to check

            int nextIndex = 0;
            for (int i = 0; i < _dialogs.DialogsCount; ++i)
            {
               // GetNextIndex returning i - 1 marks the end of the scan. Otherwise its result
               // becomes i, and the loop's ++i continues from there.
               nextIndex = (i - 1);
               i = _dialogs.GetNextIndex(nextIndex, i);

               if (i == nextIndex)
               {
                  bRes = true;
                  break; // we have scanned all the dialogs
               }

               if (false == _dialogs.CheckDialog(i))
               {
                  bRes = false;
                  break;
               }
            }
         }
         catch (Exception exc)
         {
            ErrorMessage(exc.Message);
            bRes = false;
         }

         return bRes;
      }
      #endregion

      #region Internal functions

      /// <summary>
      /// Exceptions out of ProcessOperations are logged, not rethrown, so Run still reaches Close.
      /// </summary>
      protected void InstallHotFix()
      {
         try
         {
            ProcessOperations();
         }
         catch (Exception exc)
         {
            ErrorMessage(exc.Message);
         }
      }

      /// <summary>
      /// Sets the installation progress - triggers from other thread
      /// </summary>
      public override void SetProgressInfo(HotFix.ProgressEvent evt)
      {
         if (InvokeRequired)
         {
            HotFix.ProgressEventFunc method = new HotFix.ProgressEventFunc(SetProgressInfo);
            Invoke(method, new object[] { evt });
         }
         else
         {
            // Each flag is tested on its own, so one event can trigger several branches in this
            // order: Info, Error, MbCustom, DefferedMessage, RebootRequired, then Abort.
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.Info, evt.Flags))
            {
               WriteLog(string.Format("*** InstallInfo *** {0}", evt.ProgressText));

            }
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.Error, evt.Flags))
            {
               ErrorMessage(evt.ProgressText);
               // The exit code returned by Close is dropped here.
               Close();
            }
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.MbCustom, evt.Flags))
            {
               DialogResult res = ShowMessageBox(evt.ProgressText, 
                  evt.MBCustomButtons, evt.MBCustomIcon);
               // The canned answer is stored on the event so the sender can read it.
               evt.ReturnValue = res;
            }
            // give some time to breath - before we terminate/show message/terminal dlg
            System.Threading.Thread.Sleep(10);
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.DefferedMessage, evt.Flags))
            {
               // The list is created lazily on the first deferred message.
               if (null == DefferedMessages)
               {
                  DefferedMessages = new List<string>();
               }
               DefferedMessages.Add(evt.ProgressText);
            }
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.RebootRequired, evt.Flags))
            {
               RebootRequired = true;

               // Stores "True" whether or not the key exists. This writes Program._mSettings, not
               // the _mSettings field.
               if (Program._mSettings.Properties.ContainsKey("pefRebootRequired"))
               {
                  Program._mSettings.Properties["pefRebootRequired"] = true.ToString();
               } else
               {
                  Program._mSettings.Properties.Add("pefRebootRequired", true.ToString());
               }
            }
            if (TestFlag(HotFix.ProgressEvent.ProgressEventFlags.Abort, evt.Flags))
            {
               // Thrown only after the other flags on the same event have been handled.
               throw new OperationCanceledException();
            }
         }
      }

      /// <summary>
      /// Failure gives ExitCodeInstallFailure, or 3017 when a reboot is also needed. Success gives
      /// 0, or ExitCodeRebootRequired when a reboot is needed. For example, success with a reboot
      /// and Mode = Silent | NoReboot returns 3010 without restarting.
      /// </summary>
      public int Close()
      {
         int exitCode = 0;
         if (!_bSuccess)
         {
            exitCode =  ExitCodeInstallFailure;
            if (RebootRequired)
            {
               exitCode = 3017;
            }
         }
         else
         {
            if (RebootRequired)
            {
               exitCode = ExitCodeRebootRequired;

               if (!_mSettings.Mode.HasFlag(SettingsMode.NoReboot))
               {
                  // Without NoReboot, it logs the notice and starts an immediate restart. A
                  // failure to start shutdown is swallowed, so the exit code is returned either
                  // way.
                  try
                  {
                     ShowMessageBox("Reboot is required.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                     System.Diagnostics.Process.Start("shutdown", "/r /t 0");
                  }
                  catch (Exception)
                  {
                  }
               }
            }
         }
         return exitCode;
      }
      #endregion
      #endregion
   }

}
