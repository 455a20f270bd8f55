using System.Collections.Generic;

namespace Cyleno.HotFix.Dialogs
{
    /// <summary>
    /// A page of the hotfix wizard that the DialogManager enables, checks and feeds with data.
    /// </summary>
    public interface ICustomDialog
    {
        bool IsDialogEnabled();
        bool IsDialogPropertiesValid();
        void SetDialogData(DialogDataContainer data);
    }

    /// <summary>
    /// Entry of a dialog assembly: "&lt;Namespace&gt;.Controller".
    /// </summary>
    public interface IController
    {
        List<CustomDialogBase> GetDialogs();
    }

    /// <summary>
    /// A dialog that stands in for a standard page of the same name.
    /// </summary>
    public interface IDialogReplace
    {
        CustomDialogBase GetDialog();
    }
}
