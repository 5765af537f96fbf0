namespace lannera
{
    partial class PanelInputBlackLevelPrefilter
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

        private void InitializeComponent()
        {
            this.labelNoSettings = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).BeginInit();
            this.SuspendLayout();
            // 
            // checkboxPrefilterEnabled
            // 
            this.checkboxPrefilterEnabled.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkboxPrefilterEnabled.Size = new System.Drawing.Size(85, 21);
            // 
            // labelNoSettings
            // 
            this.labelNoSettings.AutoSize = true;
            this.labelNoSettings.Location = new System.Drawing.Point(41, 28);
            this.labelNoSettings.Name = "labelNoSettings";
            this.labelNoSettings.Size = new System.Drawing.Size(82, 16);
            this.labelNoSettings.TabIndex = 44;
            this.labelNoSettings.Text = "(没有设置选项)";
            // 
            // PanelInputBlackLevelPrefilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.labelNoSettings);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PanelInputBlackLevelPrefilter";
            this.Size = new System.Drawing.Size(383, 47);
            this.Controls.SetChildIndex(this.checkboxPrefilterEnabled, 0);
            this.Controls.SetChildIndex(this.FoldBox, 0);
            this.Controls.SetChildIndex(this.labelNoSettings, 0);
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelNoSettings;
    }
}
