using System.Windows.Forms;

namespace VbrDialogs.Controls
{
    partial class VbrAutoUpgradeControl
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
            this.checkAutoUpgrade = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkAutoUpgrade
            // 
            this.checkAutoUpgrade.AutoSize = true;
            this.checkAutoUpgrade.Location = new System.Drawing.Point(54, 31);
            this.checkAutoUpgrade.Name = "checkAutoUpgrade";
            this.checkAutoUpgrade.Size = new System.Drawing.Size(221, 17);
            this.checkAutoUpgrade.TabIndex = 0;
            this.checkAutoUpgrade.Text = "Update remote components automatically";
            this.checkAutoUpgrade.UseVisualStyleBackColor = true;
            // 
            // VbrAutoUpgradeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkAutoUpgrade);
            this.Name = "VbrAutoUpgradeControl";
            this.Size = new System.Drawing.Size(453, 81);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CheckBox checkAutoUpgrade;

    }
}
