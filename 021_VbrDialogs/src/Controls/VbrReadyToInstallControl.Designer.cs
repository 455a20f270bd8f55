using System.Windows.Forms;

namespace VbrDialogs.Controls
{
    partial class VbrReadyToInstallControl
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
        
#region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VbrReadyToInstallControl));
            this.checkAutoUpgrade = new System.Windows.Forms.CheckBox();
            this.lblReadyToInstallTpl = new System.Windows.Forms.Label();
            this.lblReadyToInstallInfo = new System.Windows.Forms.Label();
            this.lblAutoUpgrade = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkAutoUpgrade
            // 
            this.checkAutoUpgrade.AutoSize = true;
            this.checkAutoUpgrade.Location = new System.Drawing.Point(41, 126);
            this.checkAutoUpgrade.Name = "checkAutoUpgrade";
            this.checkAutoUpgrade.Size = new System.Drawing.Size(221, 17);
            this.checkAutoUpgrade.TabIndex = 0;
            this.checkAutoUpgrade.Text = "Update remote components automatically";
            this.checkAutoUpgrade.UseVisualStyleBackColor = true;
            // 
            // lblReadyToInstallTpl
            // 
            this.lblReadyToInstallTpl.Location = new System.Drawing.Point(38, 50);
            this.lblReadyToInstallTpl.Name = "lblReadyToInstallTpl";
            this.lblReadyToInstallTpl.Size = new System.Drawing.Size(457, 23);
            this.lblReadyToInstallTpl.TabIndex = 1;
            this.lblReadyToInstallTpl.Text = "This wizard installs Update 2 for Cyleno Backup & Replication 9.5.";
            this.lblReadyToInstallTpl.UseMnemonic = false;
            // 
            // lblReadyToInstallInfo
            // 
            this.lblReadyToInstallInfo.AutoSize = true;
            this.lblReadyToInstallInfo.Location = new System.Drawing.Point(38, 245);
            this.lblReadyToInstallInfo.Name = "lblReadyToInstallInfo";
            this.lblReadyToInstallInfo.Size = new System.Drawing.Size(157, 13);
            this.lblReadyToInstallInfo.TabIndex = 3;
            this.lblReadyToInstallInfo.Text = "Click Install to apply the update.";
            // 
            // lblAutoUpgrade
            // 
            this.lblAutoUpgrade.Location = new System.Drawing.Point(38, 73);
            this.lblAutoUpgrade.Name = "lblAutoUpgrade";
            this.lblAutoUpgrade.Size = new System.Drawing.Size(502, 41);
            this.lblAutoUpgrade.TabIndex = 4;
            this.lblAutoUpgrade.Text = resources.GetString("lblAutoUpgrade.Text");
            this.lblAutoUpgrade.UseMnemonic = false;
            // 
            // VbrReadyToInstallControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblAutoUpgrade);
            this.Controls.Add(this.lblReadyToInstallInfo);
            this.Controls.Add(this.lblReadyToInstallTpl);
            this.Controls.Add(this.checkAutoUpgrade);
            this.Name = "VbrReadyToInstallControl";
            this.Size = new System.Drawing.Size(562, 282);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CheckBox checkAutoUpgrade;
        private Label lblReadyToInstallTpl;
        private Label lblReadyToInstallInfo;
        private Label lblAutoUpgrade;

    }
}
