using System.Drawing;
using System.Windows.Forms;

namespace Cyleno.Controls
{
    /// <summary>
    /// One page of the Wizard: a panel with a header band showing Title and Description.
    /// </summary>
    public enum WizardPageStyle
    {
        Standard,
        Begin,
        End
    }

    public class WizardPage : Panel
    {
        public WizardPageStyle Style { get; set; }

        /// <summary>
        /// Header band height in pixels; CustomDialogStandart sizes its image from it.
        /// </summary>
        protected const int HeaderHeight = 40;

        private string _title = string.Empty;
        public string Title
        {
            get { return _title; }
            // Invalidate repaints the header with the new text.
            set { _title = value; Invalidate(); }
        }

        private string _description = string.Empty;
        public string Description
        {
            get { return _description; }
            set { _description = value; Invalidate(); }
        }

        public WizardPage()
        {
            // 355 high, matching the top of the separator in Wizard.
            Size = new Size(553, 355);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Drawn after base paint so the band covers the background: bold title at (12,6),
            // description at (24,22), line at y 40.
            e.Graphics.FillRectangle(Brushes.White, 0, 0, Width, HeaderHeight);
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                e.Graphics.DrawString(Title, bold, Brushes.Black, 12, 6);
            }
            e.Graphics.DrawString(Description, Font, Brushes.Black, 24, 22);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, HeaderHeight, Width, HeaderHeight);
        }
    }
}
