/*
 * User control for the ready-to-install page. AutoUpgrade mirrors the check box, and
 * AutoUpgradeVisible shows or hides the box and its explanatory label together.
 */
using System.Windows.Forms;
using VbrDialogs.Helpers;

namespace VbrDialogs.Controls
{
    public partial class VbrReadyToInstallControl : UserControl
    {
        public bool AutoUpgrade
        {
            get { return checkAutoUpgrade.Checked; }
            set { checkAutoUpgrade.Checked = value; }
        }

        public bool AutoUpgradeVisible
        {
            // The getter reads only the check box, so the box and label stay in step only when
            // changed through this setter.
            get { return checkAutoUpgrade.Visible; }
            set
            {
                checkAutoUpgrade.Visible = value;
                lblAutoUpgrade.Visible = value;
            }
        }

        public VbrReadyToInstallControl()
        {
            InitializeComponent();
        }
    }
}
