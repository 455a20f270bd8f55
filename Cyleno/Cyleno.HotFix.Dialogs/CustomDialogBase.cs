using System.Drawing;
using System.Windows.Forms;
using Cyleno.Controls;

namespace Cyleno.HotFix.Dialogs
{
    public class CustomDialogBase : WizardPage, ICustomDialog
    {
        public float UIScale { get; set; }

        /// <summary>
        /// Defaults: enabled, valid, and no data taken. Derived dialogs override these.
        /// </summary>
        public virtual bool IsDialogEnabled()
        {
            return true;
        }

        public virtual bool IsDialogPropertiesValid()
        {
            return true;
        }

        public virtual void SetDialogData(DialogDataContainer data)
        {
        }
    }

    /// <summary>
    /// Standard page: the header band carries HeaderImage at its right.
    /// </summary>
    public class CustomDialogStandart : CustomDialogBase
    {
        public Image HeaderImage { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (null != HeaderImage)
            {
                // A square of 36 px (HeaderHeight - 4) at x = Width - 44, y 2..38. That is 8 px
                // from the right edge and clear of the line at 40.
                e.Graphics.DrawImage(HeaderImage, Width - HeaderHeight - 4, 2, HeaderHeight - 4, HeaderHeight - 4);
            }
        }
    }
}
