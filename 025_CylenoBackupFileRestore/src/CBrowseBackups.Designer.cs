namespace Cyleno.Backup.FileRestore
{
    partial class CBrowseBackups
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._btnBackupsRefresh = new System.Windows.Forms.Button();
            this._tlvBackups = new Cyleno.Backup.UI.HierarchyObjectsSelectors.ObjectOibsSelector.BackedUpObjectsSelectorCtrl();
            this.SuspendLayout();
            // 
            // _btnBackupsRefresh
            // 
            this._btnBackupsRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnBackupsRefresh.Location = new System.Drawing.Point(436, 0);
            this._btnBackupsRefresh.Name = "_btnBackupsRefresh";
            this._btnBackupsRefresh.Size = new System.Drawing.Size(75, 23);
            this._btnBackupsRefresh.TabIndex = 5;
            this._btnBackupsRefresh.Text = "&Refresh";
            this._btnBackupsRefresh.UseVisualStyleBackColor = true;
            this._btnBackupsRefresh.Click += new System.EventHandler(this._btnBackupsRefresh_Click);
            // 
            // _tlvBackups
            // 
            this._tlvBackups.Location = new System.Drawing.Point(0, 3);
            this._tlvBackups.MinimumSize = new System.Drawing.Size(510, 205);
            this._tlvBackups.MultiSelect = Cyleno.Controls.TreeListView.EMultiSelect.Disabled;
            this._tlvBackups.Name = "_tlvBackups";
            this._tlvBackups.Size = new System.Drawing.Size(510, 234);
            this._tlvBackups.TabIndex = 0;
            this._tlvBackups.Title = "Virtual machine:";
            this._tlvBackups.SearcherFocusEnter += new System.EventHandler(this._tlvBackups_SearcherFocusEnter);
            this._tlvBackups.SearcherFocusLeave += new System.EventHandler(this._tlvBackups_SearcherFocusLeave);
            this._tlvBackups.VmSelectionChanged += new System.EventHandler(this._tlvBackups_VmSelectionChanged);
            this._tlvBackups.KeyUp += new System.Windows.Forms.KeyEventHandler(this._tlvBackups_KeyUp);
            // 
            // CBrowseBackups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._btnBackupsRefresh);
            this.Controls.Add(this._tlvBackups);
            this.Name = "CBrowseBackups";
            this.Size = new System.Drawing.Size(510, 238);
            this.ResumeLayout(false);
        }

        #endregion

        private Cyleno.Backup.UI.HierarchyObjectsSelectors.ObjectOibsSelector.BackedUpObjectsSelectorCtrl _tlvBackups;
        private System.Windows.Forms.Button _btnBackupsRefresh;
    }
}
