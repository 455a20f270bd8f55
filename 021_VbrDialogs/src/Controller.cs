/*
 * Builds the list of custom dialogs for the IController contract. It holds a single auto-upgrade
 * page, whose name, size, title and description are set inside one suspended layout.
 */
using System.Collections.Generic;
using Cyleno.HotFix.Dialogs;

namespace VbrDialogs
{
    public class Controller : IController
    {
        public List<CustomDialogBase> GetDialogs()
        {
            List<CustomDialogBase> dialogs = new List<CustomDialogBase>();

            VbrAutoUpgradeDialog dlg = new VbrAutoUpgradeDialog();

            // Layout stays suspended while the size and texts are set, so they are applied in a
            // single pass at ResumeLayout.
            dlg.SuspendLayout();
            // dlg
            dlg.Name = "dlgAutoUpgrade";
            dlg.Size = new System.Drawing.Size(553, 355);
            dlg.Title = "<TBD>Auto Upgrade Components";
            dlg.Description = "<TBD>Auto upgrade components.";
            dlg.ResumeLayout();

            dialogs.Add(dlg);

            return dialogs;

        }
    }
}
