/*
 * Settings data for the wizard: SettingsGeneral holds a list of dialog assemblies, each with a
 * file and namespace, and a list of dialog replacements, each pairing a source dialog with the
 * dialog used instead. SettingsMode is a combinable bit set that HotfixCmd tests with HasFlag.
 * ISystemInformation declares a COM dispatch interface with two read-only properties and no
 * implementation here.
 */
using System;
using System.Collections.Generic;
using System.IO;

using HFWizard.Helpers;
using Cyleno.HotFix.Dialogs;

namespace HFWizard
{
   /// <summary>
   /// Both properties hand out the list itself rather than a copy, and each stays null until it is
   /// assigned.
   /// </summary>
   class SettingsGeneral
   {
      // fill the list of the dialog assemblies
      private List<SettingsDialogAsm> _mDialogAsm;
      public List<SettingsDialogAsm> DialogAsms
      {
         get { return _mDialogAsm; }
         set { _mDialogAsm = value; }
      }

      // fill the list of the dialog replacements
      private List<SettingsDialogReplace> _mDialogReplaces;
      public List<SettingsDialogReplace> DialogReplaces
      {
         get { return _mDialogReplaces; }
         set { _mDialogReplaces = value; }
      }
   }

   class SettingsDialogAsm
   {
      // assembly path/name
      private string _mFile;
      public string File
      {
         get { return _mFile; }
         set { _mFile = value; }
      }

      // namespace for the specific assembly
      private string _mNamespace;
      public string Namespace
      {
         get { return _mNamespace; }
         set { _mNamespace = value; }
      }
   }

   class SettingsDialogReplace
   {
      // the source dialog to be replaced
      private string _mSourceDlg;
      public string DialogSrc
      {
         get { return _mSourceDlg; }
         set { _mSourceDlg = value; }
      }

      // the destination dialog that will be used instead
      private string _mDestDlg;
      public string DialogReplace
      {
         get { return _mDestDlg; }
         set { _mDestDlg = value; }
      }

      private string _mFile;
      public string File
      {
         get { return _mFile; }
         set { _mFile = value; }
      }

      /// <summary>
      /// Scans the list in order and stops at the first match, comparing case-insensitively under
      /// the current culture, so an empty list gives false. The list and every item's DialogSrc
      /// must be non-null because foreach and Equals dereference them.
      /// </summary>
      public static bool HasDialogSrc(List<SettingsDialogReplace> dlgReplaces, string dialogSrc)
      {
         bool boResult = false;
         foreach (SettingsDialogReplace item in dlgReplaces)
         {
            if (item.DialogSrc.Equals(dialogSrc, StringComparison.CurrentCultureIgnoreCase))
            {
               boResult = true;
               break;
            }
         }

         return boResult;
      }
   }

   // SETTINGS /////////////
   [Flags]
   public enum SettingsMode
   {
      /// <summary>
      /// Values are distinct bits and can be combined, for example Silent | NoReboot = 3, and
      /// HasFlag(NoReboot) is still true for that value.
      /// </summary>
      None = 0,
      Silent = 1,
      NoReboot = 2,
      BasicUI = 4,  // "UI level"
   }
}

namespace HFWizard.Helpers
{
   /// <summary>
   /// ComImport with InterfaceIsIDispatch binds this declaration to an existing COM interface
   /// through late-bound dispatch, identified by the given GUID.
   /// </summary>
   [System.Runtime.InteropServices.ComImport]
   [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
   [System.Runtime.InteropServices.Guid("ade87bf7-7b56-4275-8fab-b9b0e591844b")]
   public interface ISystemInformation
   {
      bool RebootRequired { get; }
      string OemHardwareSupportLink { get; }
   }
}
