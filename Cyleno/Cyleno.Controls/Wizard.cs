using System;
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
        public Font HeaderFont { get; set; }
        public Font HeaderTitleFont { get; set; }
        public Font WelcomeTitleFont { get; set; }
        public Size SizeWizard { get; set; }

        public delegate void BeforeSwitchPagesEventHandler(object sender, BeforeSwitchPagesEventArgs e);
        public delegate void AfterSwitchPagesEventHandler(object sender, AfterSwitchPagesEventArgs e);

        public class AfterSwitchPagesEventArgs : EventArgs
        {
            public int OldIndex { get; internal set; }
            public int NewIndex { get; internal set; }
        }

        public class BeforeSwitchPagesEventArgs : AfterSwitchPagesEventArgs
        {
            public bool Cancel { get; set; }
        }

        public event BeforeSwitchPagesEventHandler BeforeSwitchPages;
        public event AfterSwitchPagesEventHandler AfterSwitchPages;
        /// <summary>
        /// Next on the last page.
        /// </summary>
        public event EventHandler Finish;

        public WizardPage SelectedPage
        {
            get { return _selected; }
            // A page not in WizardPages gives index -1, which ShowPage ignores.
            set { ShowPage(_pages.IndexOf(value)); }
        }

        public string CancelText
        {
            get { return buttonCancel.Text; }
            set { buttonCancel.Text = value; }
        }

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

            // Layout: page area 0..355, separator at 355, buttons at y 370..393 inside 406. Back
            // 293..368, Next 374..449, Cancel 465..540, which leaves 13 px to the right edge.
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

            // On the first page the index becomes -1, and with no page shown -2; ShowPage ignores
            // both.
            buttonBack.Click += delegate { ShowPage(_pages.IndexOf(_selected) - 1); };
            buttonNext.Click += delegate { Next(); };
            buttonCancel.Click += delegate { FindForm().Close(); };

            panelWizard.Size = Size;
            panelWizard.Controls.AddRange(new Control[] { groupBox1, buttonBack, buttonNext, buttonCancel });
            Controls.Add(panelWizard);
        }

        public void Next()
        {
            int index = _pages.IndexOf(_selected);
            // On the last page Finish is raised. ShowPage(Count) is then out of range, so the page
            // stays. Without a Finish handler, Next on the last page does nothing.
            if (index == _pages.Count - 1 && null != Finish)
            {
                Finish(this, EventArgs.Empty);
            }
            ShowPage(index + 1);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // A page chosen through SelectedPage before load is kept. With no pages, ShowPage(0)
            // does nothing.
            if (null == _selected)
            {
                ShowPage(0);
            }
        }

        private void ShowPage(int index)
        {
            // -1 when no page has been shown yet.
            int oldIndex = _pages.IndexOf(_selected);
            if (index < 0 || index >= _pages.Count)
            {
                return;
            }
            BeforeSwitchPagesEventArgs before = new BeforeSwitchPagesEventArgs { OldIndex = oldIndex, NewIndex = index };
            if (null != BeforeSwitchPages)
            {
                BeforeSwitchPages(this, before);
            }
            // A BeforeSwitchPages handler can set Cancel to keep the current page. NewIndex is
            // already known to be in range.
            if (before.Cancel)
            {
                return;
            }
            if (null != _selected)
            {
                panelWizard.Controls.Remove(_selected);
            }
            _selected = _pages[index];
            // The page's height is the separator's top (355), so the page ends just above it and
            // the buttons stay clear.
            _selected.SetBounds(0, 0, panelWizard.Width, groupBox1.Top);
            _selected.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelWizard.Controls.Add(_selected);
            // Only Back follows the index; NextEnabled is left to the page handlers.
            BackEnabled = index > 0;
            if (null != AfterSwitchPages)
            {
                AfterSwitchPages(this, new AfterSwitchPagesEventArgs { OldIndex = oldIndex, NewIndex = index });
            }
        }
    }
}
