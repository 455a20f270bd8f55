using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cyleno.Controls
{
    /// <summary>
    /// Page-by-page wizard: the selected page above a separator (groupBox1) and the Back, Next and
    /// Cancel buttons below it, all inside panelWizard.
    /// </summary>
    public class Wizard : UserControl
    {
        private readonly List<WizardPage> _pages = new List<WizardPage>();
        private WizardPage _selected;

        private Panel panelWizard;
        private GroupBox groupBox1;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonCancel;

        public List<WizardPage> WizardPages
        {
            get { return _pages; }
        }

        public Image HeaderImage { get; set; }
        public Image WelcomeImage { get; set; }

        public bool NextEnabled
        {
            get { return buttonNext.Enabled; }
            set { buttonNext.Enabled = value; }
        }

        public bool BackEnabled
        {
            get { return buttonBack.Enabled; }
            set { buttonBack.Enabled = value; }
        }

        public bool CancelEnabled
        {
            get { return buttonCancel.Enabled; }
            set { buttonCancel.Enabled = value; }
        }

        public Wizard()
        {
            panelWizard = new Panel();
            groupBox1 = new GroupBox();
            buttonBack = new Button();
            buttonNext = new Button();
            buttonCancel = new Button();

            Size = new Size(553, 406);
            Dock = DockStyle.Fill;
            panelWizard.Name = "panelWizard";
            panelWizard.Dock = DockStyle.Fill;
            groupBox1.Name = "groupBox1";
            groupBox1.SetBounds(0, 355, 553, 2);
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonBack.Anchor = buttonNext.Anchor = buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonBack.Name = "buttonBack";
            buttonBack.Text = "< &Back";
            buttonBack.SetBounds(293, 370, 75, 23);
            buttonNext.Name = "buttonNext";
            buttonNext.Text = "&Next >";
            buttonNext.SetBounds(374, 370, 75, 23);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Text = "Cancel";
            buttonCancel.SetBounds(465, 370, 75, 23);

            buttonBack.Click += delegate { ShowPage(_pages.IndexOf(_selected) - 1); };
            buttonNext.Click += delegate { Next(); };
            buttonCancel.Click += delegate { FindForm().Close(); };

            panelWizard.Size = Size;
            panelWizard.Controls.AddRange(new Control[] { groupBox1, buttonBack, buttonNext, buttonCancel });
            Controls.Add(panelWizard);
        }

        public void Next()
        {
            ShowPage(_pages.IndexOf(_selected) + 1);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (null == _selected)
            {
                ShowPage(0);
            }
        }

        private void ShowPage(int index)
        {
            if (index < 0 || index >= _pages.Count)
            {
                return;
            }
            if (null != _selected)
            {
                panelWizard.Controls.Remove(_selected);
            }
            _selected = _pages[index];
            _selected.SetBounds(0, 0, panelWizard.Width, groupBox1.Top);
            _selected.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelWizard.Controls.Add(_selected);
            BackEnabled = index > 0;
        }
    }
}
