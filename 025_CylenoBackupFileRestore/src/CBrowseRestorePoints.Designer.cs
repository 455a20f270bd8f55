namespace Cyleno.Backup.FileRestore
{
    partial class CBrowseRestorePoints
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_lbRestorePointDT = new System.Windows.Forms.Label();
            this.m_lbSourceHostName = new System.Windows.Forms.Label();
            this.m_lbVMName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lstRestorePoints = new Cyleno.Backup.Common.ListViewExplorer();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.m_lbRestorePointDT);
            this.groupBox1.Controls.Add(this.m_lbSourceHostName);
            this.groupBox1.Controls.Add(this.m_lbVMName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(267, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(243, 100);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Summary";
            // 
            // m_lbRestorePointDT
            // 
            this.m_lbRestorePointDT.AutoEllipsis = true;
            this.m_lbRestorePointDT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbRestorePointDT.Location = new System.Drawing.Point(100, 69);
            this.m_lbRestorePointDT.Name = "m_lbRestorePointDT";
            this.m_lbRestorePointDT.Size = new System.Drawing.Size(130, 13);
            this.m_lbRestorePointDT.TabIndex = 5;
            // 
            // m_lbSourceHostName
            // 
            this.m_lbSourceHostName.AutoEllipsis = true;
            this.m_lbSourceHostName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbSourceHostName.Location = new System.Drawing.Point(100, 47);
            this.m_lbSourceHostName.Name = "m_lbSourceHostName";
            this.m_lbSourceHostName.Size = new System.Drawing.Size(130, 13);
            this.m_lbSourceHostName.TabIndex = 4;
            // 
            // m_lbVMName
            // 
            this.m_lbVMName.AutoEllipsis = true;
            this.m_lbVMName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbVMName.Location = new System.Drawing.Point(100, 25);
            this.m_lbVMName.Name = "m_lbVMName";
            this.m_lbVMName.Size = new System.Drawing.Size(130, 13);
            this.m_lbVMName.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Restore point:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Source host:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Virtual machine:";
            // 
            // lstRestorePoints
            // 
            this.lstRestorePoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstRestorePoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDate,
            this.columnHeaderType});
            this.lstRestorePoints.DoubleBuffered = false;
            this.lstRestorePoints.EnableSubItemsImages = false;
            this.lstRestorePoints.ExplorerTheme = true;
            this.lstRestorePoints.FullRowSelect = true;
            this.lstRestorePoints.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstRestorePoints.Location = new System.Drawing.Point(0, 16);
            this.lstRestorePoints.MultiSelect = false;
            this.lstRestorePoints.Name = "lstRestorePoints";
            this.lstRestorePoints.Size = new System.Drawing.Size(255, 222);
            this.lstRestorePoints.SmallImages = null;
            this.lstRestorePoints.TabIndex = 19;
            this.lstRestorePoints.UseCompatibleStateImageBehavior = false;
            this.lstRestorePoints.View = System.Windows.Forms.View.Details;
            this.lstRestorePoints.SelectedIndexChanged += new System.EventHandler(this.lstRestorePoints_SelectedIndexChanged);
            // 
            // columnHeaderDate
            // 
            this.columnHeaderDate.Text = "Created";
            this.columnHeaderDate.Width = 152;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "Type";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(-3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Available restore points:";
            // 
            // CBrowseRestorePoints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lstRestorePoints);
            this.Controls.Add(this.groupBox1);
            this.Name = "CBrowseRestorePoints";
            this.Size = new System.Drawing.Size(510, 238);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label m_lbRestorePointDT;
        private System.Windows.Forms.Label m_lbSourceHostName;
        private System.Windows.Forms.Label m_lbVMName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Cyleno.Backup.Common.ListViewExplorer lstRestorePoints;
        private System.Windows.Forms.ColumnHeader columnHeaderDate;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.Label label4;
    }
}
