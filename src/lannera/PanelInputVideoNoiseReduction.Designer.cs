using System;
using System.Windows.Forms;

namespace lannera
{
    partial class PanelInputVideoNoiseReduction
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelLevel;
        private ComboBox comboboxLevel;

        private JobFile.VideoNoiseReductionPrefilter Prefilter = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.labelLevel = new Label();
            this.comboboxLevel = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).BeginInit();
            this.SuspendLayout();
            // 
            // checkboxPrefilterEnabled
            // 
            this.checkboxPrefilterEnabled.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkboxPrefilterEnabled.Size = new System.Drawing.Size(85, 21);
            // 
            // labelLevel
            // 
            this.labelLevel.AutoSize = true;
            this.labelLevel.Location = new System.Drawing.Point(41, 28);
            this.labelLevel.Name = "labelLevel";
            this.labelLevel.Size = new System.Drawing.Size(33, 16);
            this.labelLevel.TabIndex = 40;
            this.labelLevel.Text = "级别:";
            // 
            // comboboxLevel
            // 
            this.comboboxLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboboxLevel.FormattingEnabled = true;
            this.comboboxLevel.Items.AddRange(new object[] { "低", "高" });
            this.comboboxLevel.Location = new System.Drawing.Point(83, 25);
            this.comboboxLevel.Name = "comboboxLevel";
            this.comboboxLevel.Size = new System.Drawing.Size(77, 24);
            this.comboboxLevel.TabIndex = 61;
            this.comboboxLevel.SelectedIndexChanged += new EventHandler(this.comboboxLevel_SelectedIndexChanged);
            // 
            // PanelInputVideoNoiseReduction
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.comboboxLevel);
            this.Controls.Add(this.labelLevel);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "PanelInputVideoNoiseReduction";
            this.Size = new System.Drawing.Size(380, 52);
            this.Controls.SetChildIndex(this.checkboxPrefilterEnabled, 0);
            this.Controls.SetChildIndex(this.labelLevel, 0);
            this.Controls.SetChildIndex(this.comboboxLevel, 0);
            this.Controls.SetChildIndex(this.FoldBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
