/*
 * Ready-to-install page carrying the auto-upgrade check box. Unlike the standalone auto-upgrade
 * page, it always stays enabled and only hides the box and its label when no 9.5 release of the
 * product is installed. It uses the same VBR_AUTO_UPGRADE property in the DialogDataContainer set
 * through SetDialogData. That property is copied into the box once and written back as "1" or
 * empty on validation. GetDialog, from IDialogReplace, returns a new named, sized and titled
 * instance.
 */
using System;
using System.Collections;
using Cyleno.HotFix.Dialogs;
using VbrDialogs.Controls;
using VbrDialogs.Helpers;

namespace VbrDialogs
{
    class VbrReadyToInstallDialog : CustomDialogStandart, IDialogReplace
    {
        const string UpgradeCode_VbrServer  = "{546BF212-A131-437F-9582-E30D933C1F4F}";

        const string PropertyAutoUpgrade    = "VBR_AUTO_UPGRADE";

        VbrReadyToInstallControl    m_readyControl;

        protected DialogDataContainer Data { get; set; }

        bool m_firstShow;

        public VbrReadyToInstallDialog()
        {
            Data = new DialogDataContainer();
            m_firstShow = true;

            m_readyControl = new VbrReadyToInstallControl();
            Controls.Add(m_readyControl);
        }

        public override bool IsDialogEnabled()
        {
            bool hasVbrServer = IsProductExist(UpgradeCode_VbrServer, "9.5");

            if (hasVbrServer && m_firstShow)
            {
                string autoupgrade  = Data.GetProperty(PropertyAutoUpgrade);
                // Non-empty and not "0" means checked; for example "1" checks the box, while "0"
                // or "" leave it clear.
                m_readyControl.AutoUpgrade = autoupgrade.Length > 0 && !autoupgrade.Equals("0");
                m_firstShow     = false;
            }

            // Set on every call, so visibility tracks the product check each time, not only on the
            // first call.
            m_readyControl.AutoUpgradeVisible = hasVbrServer;


            // Always true, so the page itself is shown whether or not the product is present.
            return true;
        }

        public override bool IsDialogPropertiesValid()
        {
            // If the box was hidden and never seeded, it keeps its default unchecked state. An
            // empty string is then stored, replacing any earlier value.
            Data.SetProperty(PropertyAutoUpgrade, m_readyControl.AutoUpgrade ? "1" : "");

            return true;
        }

        public override void SetDialogData(DialogDataContainer data)
        {
            Data = data;
        }

        bool IsProductExist(string upgradeCode, string version)
        {
            bool isR95orLater       = false;

            // An exception from enumeration or version parsing ends the loop, and any match found
            // before it still counts.
            try
            {
                ArrayList products  = WinApi.EnumRelatedProducts(upgradeCode);

                foreach (string product in products)
                {
                    string ver          = WinApi.GetProductInfo(product, "VersionString");
                    Version prodVersion = new Version(ver);
                    Version neededVer   = new Version(version);

                    if (prodVersion.Major == neededVer.Major && prodVersion.Minor == neededVer.Minor)
                    {
                        isR95orLater = true;
                    }
                }
            }
            catch
            {
            }

            return isR95orLater;
        }

        #region IDialogReplace Members

        public CustomDialogBase GetDialog()
        {
            // A fresh instance is returned, with its own control and its own empty container until
            // SetDialogData is called on it.
            VbrReadyToInstallDialog dlg = new VbrReadyToInstallDialog();

            dlg.SuspendLayout();

            dlg.Name = "HFPage_ReadyToInstall";
            dlg.Size = new System.Drawing.Size(553, 355);
            dlg.Title = "Ready to Install";
            dlg.Description = "Click Install to apply the update.";

            // Applies the pending properties without forcing an immediate layout pass.
            dlg.ResumeLayout(false);
            
            return dlg;
        }

        #endregion
    }
}
