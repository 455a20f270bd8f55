/*
 * User control with one check box; the AutoUpgrade property reads and writes its checked state.
 */
using System.Windows.Forms;

namespace VbrDialogs.Controls
{
    public partial class VbrAutoUpgradeControl : UserControl
    {
        public bool AutoUpgrade
        {
            get { return checkAutoUpgrade.Checked; }
            set { checkAutoUpgrade.Checked = value; }
        }

        public VbrAutoUpgradeControl()
        {
            InitializeComponent();
        }
    }
}
