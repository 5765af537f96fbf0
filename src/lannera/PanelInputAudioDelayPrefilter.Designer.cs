namespace lannera
{
    partial class PanelInputAudioDelayPrefilter
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.comboboxHowToSync = new System.Windows.Forms.ComboBox();
            this.labelBy = new System.Windows.Forms.Label();
            this.numericDelay = new System.Windows.Forms.NumericUpDown();
            this.labelSeconds = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // checkboxPrefilterEnabled
            // 
            this.checkboxPrefilterEnabled.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkboxPrefilterEnabled.Size = new System.Drawing.Size(85, 21);
            // 
            // comboboxHowToSync
            // 
            this.comboboxHowToSync.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboboxHowToSync.FormattingEnabled = true;
            this.comboboxHowToSync.Items.AddRange(new object[] {
            "向后",
            "向前"});
            this.comboboxHowToSync.Location = new System.Drawing.Point(44, 29);
            this.comboboxHowToSync.Name = "comboboxHowToSync";
            this.comboboxHowToSync.Size = new System.Drawing.Size(97, 24);
            this.comboboxHowToSync.TabIndex = 81;
            this.comboboxHowToSync.SelectedIndexChanged += new System.EventHandler(this.comboboxHowToSync_SelectedIndexChanged);
            // 
            // labelBy
            // 
            this.labelBy.AutoSize = true;
            this.labelBy.Location = new System.Drawing.Point(147, 32);
            this.labelBy.Name = "labelBy";
            this.labelBy.Size = new System.Drawing.Size(0, 16);
            this.labelBy.TabIndex = 47;
            // 
            // numericDelay
            // 
            this.numericDelay.DecimalPlaces = 2;
            this.numericDelay.Location = new System.Drawing.Point(171, 29);
            this.numericDelay.Name = "numericDelay";
            this.numericDelay.Size = new System.Drawing.Size(55, 22);
            this.numericDelay.TabIndex = 82;
            this.numericDelay.ValueChanged += new System.EventHandler(this.numericDelay_ValueChanged);
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Location = new System.Drawing.Point(232, 32);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(19, 16);
            this.labelSeconds.TabIndex = 49;
            this.labelSeconds.Text = "秒";
            // 
            // PanelInputAudioDelayPrefilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.labelSeconds);
            this.Controls.Add(this.numericDelay);
            this.Controls.Add(this.labelBy);
            this.Controls.Add(this.comboboxHowToSync);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PanelInputAudioDelayPrefilter";
            this.Size = new System.Drawing.Size(376, 55);
            this.Controls.SetChildIndex(this.checkboxPrefilterEnabled, 0);
            this.Controls.SetChildIndex(this.FoldBox, 0);
            this.Controls.SetChildIndex(this.comboboxHowToSync, 0);
            this.Controls.SetChildIndex(this.labelBy, 0);
            this.Controls.SetChildIndex(this.numericDelay, 0);
            this.Controls.SetChildIndex(this.labelSeconds, 0);
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ComboBox comboboxHowToSync;
        private System.Windows.Forms.Label labelBy;
        private System.Windows.Forms.NumericUpDown numericDelay;
        private System.Windows.Forms.Label labelSeconds;

    }
}
