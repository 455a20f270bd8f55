using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cyleno.Backup.Common.Wizard
{
    /// <summary>
    /// Wizard with a header (page title, description, image), the current page and Back, Next,
    /// Finish and Cancel buttons. Every page change raises BeforeSwitchPages (cancellable) and then
    /// AfterSwitchPages.
    /// </summary>
    public class WizardCtrl : UserControl
    {
        /// <summary>
        /// Chooses how the last page finishes; see OnNext and UpdateButtons.
        /// </summary>
        public enum EPassType
        {
            /// <summary>Next on the last page finishes.</summary>
            PASSTYPE_NEXT,
            /// <summary>A separate Finish button finishes on the last page.</summary>
            PASSTYPE_OK
        }

        public class BeforeSwitchPagesEventArgs : EventArgs
        {
            public BeforeSwitchPagesEventArgs(int oldIndex, int newIndex)
            {
                OldIndex = oldIndex;
                NewIndex = newIndex;
            }
            public int OldIndex { get; }
            public int NewIndex { get; }
            /// <summary>
            /// Set by a BeforeSwitchPages handler to keep the current page.
            /// </summary>
            public bool Cancel { get; set; }
        }

        public class AfterSwitchPagesEventArgs : EventArgs
        {
            public AfterSwitchPagesEventArgs(int oldIndex, int newIndex)
            {
                OldIndex = oldIndex;
                NewIndex = newIndex;
            }
            public int OldIndex { get; }
            public int NewIndex { get; }
        }

        public delegate void BeforeSwitchPagesEventHandler(object sender, BeforeSwitchPagesEventArgs e);
        public delegate void AfterSwitchPagesEventHandler(object sender, AfterSwitchPagesEventArgs e);

        public event BeforeSwitchPagesEventHandler BeforeSwitchPages;
        public event AfterSwitchPagesEventHandler AfterSwitchPages;
        public event EventHandler Finish;
        public event EventHandler Cancel;

        private readonly Panel _header = new Panel();
        private readonly Label _title = new Label();
        private readonly Label _description = new Label();
        private readonly PictureBox _image = new PictureBox();
        private readonly Panel _pageArea = new Panel();
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel();
        private readonly Button _btnBack = new Button();
        private readonly Button _btnNext = new Button();
        private readonly Button _btnFinish = new Button();
        private readonly Button _btnCancel = new Button();
        /// <summary>
        /// -1 while no page is shown: before Init, and whenever the collection is empty.
        /// </summary>
        private int _current = -1;
        private bool _blocked;
        private bool _backwardDisallowed;
        private bool _finishDisallowed;
        private EPassType _passType = EPassType.PASSTYPE_NEXT;
        private string _nextText = "&Next >";

        public WizardCtrl()
        {
            WizardPages = new WizardPageCollection();
            // Runs after every change. The index only moves down: after removals it is clamped to
            // the new last page, or -1 when none remain.
            WizardPages.Changed += (s, e) => { if (_current >= WizardPages.Count) _current = WizardPages.Count - 1; ShowCurrent(); };

            // A bold copy of the control's font as it is at construction.
            _title.Font = new Font(Font, FontStyle.Bold);
            _title.Dock = DockStyle.Top;
            _title.Height = 22;
            _description.Dock = DockStyle.Fill;
            _description.Padding = new Padding(10, 0, 0, 0);
            _image.Dock = DockStyle.Right;
            _image.Width = 64;
            _image.SizeMode = PictureBoxSizeMode.Zoom;
            // Docking runs in reverse order of addition, so the Fill description goes first and
            // gets the space left by the title and image.
            _header.Controls.AddRange(new Control[] { _description, _title, _image });
            _header.Padding = new Padding(10, 6, 4, 2);
            _header.Dock = DockStyle.Top;
            _header.Height = 68;
            _header.BackColor = SystemColors.Window;

            _btnBack.Text = "< &Previous";
            _btnFinish.Text = "&Finish";
            _btnCancel.Text = "Cancel";
            _btnBack.Click += (s, e) => TryChangePage(_current - 1);
            _btnNext.Click += (s, e) => OnNext();
            _btnFinish.Click += (s, e) => Finish?.Invoke(this, EventArgs.Empty);
            _btnCancel.Click += (s, e) => Cancel?.Invoke(this, EventArgs.Empty);
            _buttons.FlowDirection = FlowDirection.RightToLeft;
            // Right-to-left flow puts the first control at the right edge: Cancel, Finish, Next,
            // then Previous on the left.
            _buttons.Controls.AddRange(new Control[] { _btnCancel, _btnFinish, _btnNext, _btnBack });
            _buttons.Dock = DockStyle.Bottom;
            _buttons.Height = 36;
            _buttons.Padding = new Padding(6);

            _pageArea.Dock = DockStyle.Fill;
            _pageArea.Padding = new Padding(10);
            // Same docking rule: the Fill page area is added first, so it takes only what the
            // header and buttons leave.
            Controls.Add(_pageArea);
            Controls.Add(_buttons);
            Controls.Add(_header);
        }

        public Image HeaderImage
        {
            get { return _image.Image; }
            set { _image.Image = value; }
        }

        public string HelpLink { get; set; }
        public bool IsDpiAware { get; set; }
        public bool UseAdvancedHelp { get; set; }

        public string NextButtonText
        {
            get { return _nextText; }
            set { _nextText = value; UpdateButtons(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WizardPageCollection WizardPages { get; }

        public int CurrentPageIndex => _current;

        /// <summary>Shows the first page.</summary>
        public void Init()
        {
            // Also clears blocking and the backward restriction from an earlier run.
            _current = WizardPages.Count > 0 ? 0 : -1;
            _backwardDisallowed = false;
            _blocked = false;
            ShowCurrent();
        }

        public void ChangePassType(EPassType passType)
        {
            _passType = passType;
            UpdateButtons();
        }

        public void BlockOnCurrentPage()
        {
            _blocked = true;
            UpdateButtons();
        }

        public void UnblockOnCurrentPage()
        {
            _blocked = false;
            UpdateButtons();
        }

        public void DisallowBackward()
        {
            _backwardDisallowed = true;
            UpdateButtons();
        }

        /// <summary>Finish stays unavailable on the current page until the page allows it.</summary>
        public void DisallowFinish()
        {
            _finishDisallowed = true;
            UpdateButtons();
        }

        public void AllowFinish()
        {
            _finishDisallowed = false;
            UpdateButtons();
        }

        /// <summary>
        /// Moves to the page at newIndex unless it is out of range or a BeforeSwitchPages handler
        /// cancels; returns whether the page changed.
        /// </summary>
        public bool TryChangePage(int newIndex)
        {
            // An out-of-range index, or the current one, changes nothing and raises no event.
            if (newIndex < 0 || newIndex >= WizardPages.Count || newIndex == _current)
                return false;

            var before = new BeforeSwitchPagesEventArgs(_current, newIndex);
            BeforeSwitchPages?.Invoke(this, before);
            if (before.Cancel)
                return false;

            int old = _current;
            _current = newIndex;
            // Reset before AfterSwitchPages so that a handler can disallow Finish for the new
            // page.
            _finishDisallowed = false;
            ShowCurrent();
            AfterSwitchPages?.Invoke(this, new AfterSwitchPagesEventArgs(old, newIndex));
            // Refreshes the buttons after handlers may have changed the state.
            UpdateButtons();
            return true;
        }

        /// <summary>
        /// With no pages both sides are -1, so this also holds then.
        /// </summary>
        private bool IsLastPage => _current == WizardPages.Count - 1;

        private void OnNext()
        {
            // In PASSTYPE_NEXT mode, Next on the last page raises Finish instead of moving on.
            if (IsLastPage && _passType == EPassType.PASSTYPE_NEXT)
                Finish?.Invoke(this, EventArgs.Empty);
            else
                TryChangePage(_current + 1);
        }

        private void ShowCurrent()
        {
            // With no valid index the title and description become empty.
            var page = _current >= 0 && _current < WizardPages.Count ? WizardPages[_current] : null;
            // The page control is swapped in only when it is not already shown, so repeated
            // refreshes leave the area alone.
            if (page != null && !_pageArea.Controls.Contains(page))
            {
                _pageArea.Controls.Clear();
                page.Dock = DockStyle.Fill;
                _pageArea.Controls.Add(page);
            }
            _title.Text = page?.Title;
            _description.Text = page?.Description;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            _btnBack.Enabled = !_blocked && !_backwardDisallowed && _current > 0;
            // On the last page, Next is enabled only in PASSTYPE_NEXT mode while Finish is
            // allowed. In PASSTYPE_OK mode the separate Finish button takes over.
            _btnNext.Enabled = !_blocked && (!IsLastPage || (_passType == EPassType.PASSTYPE_NEXT && !_finishDisallowed));
            _btnNext.Text = IsLastPage && _passType == EPassType.PASSTYPE_NEXT ? "&Finish" : _nextText;
            _btnFinish.Visible = _passType == EPassType.PASSTYPE_OK;
            _btnFinish.Enabled = !_blocked && IsLastPage && !_finishDisallowed;
            _btnCancel.Enabled = !_blocked;
        }
    }
}
