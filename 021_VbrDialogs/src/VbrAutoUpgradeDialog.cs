/*
 * Wizard page that offers the auto-upgrade choice, and is enabled only when a 9.5 release of the
 * product registered under the upgrade code is installed. SetDialogData replaces the page's own
 * fresh DialogDataContainer with a supplied one. IsDialogEnabled copies the VBR_AUTO_UPGRADE
 * property into the check box once, on the first call that finds the product.
 * IsDialogPropertiesValid writes the box back as "1" or an empty string.
 */
using System;
using System.Collections;
using Cyleno.HotFix.Dialogs;
using VbrDialogs.Controls;
using VbrDialogs.Helpers;

namespace VbrDialogs
{
    class VbrAutoUpgradeDialog : CustomDialogStandart
    {
        const string UpgradeCode_VbrServer  = "{546BF212-A131-437F-9582-E30D933C1F4F}";

        const string PropertyAutoUpgrade    = "VBR_AUTO_UPGRADE";

        VbrAutoUpgradeControl m_autoUpgrUi;

        protected DialogDataContainer Data { get; set; }

        /// <summary>
        /// Guards the one-time copy from the property into the check box.
        /// </summary>
        bool m_firstShow;

        public VbrAutoUpgradeDialog()
        {
            Data = new DialogDataContainer();
            m_firstShow = true;

            m_autoUpgrUi = new VbrAutoUpgradeControl();

            Controls.Add(m_autoUpgrUi);
        }

        public override bool IsDialogEnabled()
        {
            bool hasVbrServer = IsProductExist(UpgradeCode_VbrServer, "9.5");

            if (hasVbrServer && m_firstShow)
            {
                string autoupgrade  = Data.GetProperty(PropertyAutoUpgrade);
                // Any non-empty value other than "0" checks the box: "1" or "yes" give checked,
                // while "" or "0" give unchecked.
                m_autoUpgrUi.AutoUpgrade = autoupgrade.Length > 0 && !autoupgrade.Equals("0");
                // Later calls skip the copy, so the user's current choice is not reloaded from the
                // property.
                m_firstShow     = false;
            }

            // Without the product the page reports itself disabled, and the property is not read.
            return hasVbrServer;
        }

        public override bool IsDialogPropertiesValid()
        {
            // Always accepts. Unchecked is stored as an empty string rather than "0"; the reading
            // code treats both as off.
            Data.SetProperty(PropertyAutoUpgrade, m_autoUpgrUi.AutoUpgrade ? "1" : "");

            return true;
        }

        public override void SetDialogData(DialogDataContainer data)
        {
            Data = data;
        }

        bool IsProductExist(string upgradeCode, string version)
        {
            bool isR95orLater       = false;

            // Any exception, from enumeration or from a version string Version cannot parse, ends
            // the loop. The method then returns whatever was found before it.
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
    }
}
