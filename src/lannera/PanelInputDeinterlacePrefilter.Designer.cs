namespace lannera
{
    partial class PanelInputDeinterlacePrefilter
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelInputDeinterlacePrefilter));
            this.radioAutomatic = new System.Windows.Forms.RadioButton();
            this.radioManual = new System.Windows.Forms.RadioButton();
            this.checkboxDeinterlace = new System.Windows.Forms.CheckBox();
            this.checkboxInverseTelecine = new System.Windows.Forms.CheckBox();
            this.ArrowImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).BeginInit();
            this.SuspendLayout();
            // 
            // checkboxPrefilterEnabled
            // 
            this.checkboxPrefilterEnabled.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkboxPrefilterEnabled.Size = new System.Drawing.Size(85, 21);
            // 
            // radioAutomatic
            // 
            this.radioAutomatic.AutoSize = true;
            this.radioAutomatic.Location = new System.Drawing.Point(44, 26);
            this.radioAutomatic.Name = "radioAutomatic";
            this.radioAutomatic.Size = new System.Drawing.Size(48, 20);
            this.radioAutomatic.TabIndex = 51;
            this.radioAutomatic.TabStop = true;
            this.radioAutomatic.Text = "自动";
            this.radioAutomatic.UseVisualStyleBackColor = true;
            this.radioAutomatic.CheckedChanged += new System.EventHandler(this.ButtonAutomatic_CheckedChanged);
            // 
            // radioManual
            // 
            this.radioManual.AutoSize = true;
            this.radioManual.Location = new System.Drawing.Point(122, 26);
            this.radioManual.Name = "radioManual";
            this.radioManual.Size = new System.Drawing.Size(48, 20);
            this.radioManual.TabIndex = 52;
            this.radioManual.TabStop = true;
            this.radioManual.Text = "手动";
            this.radioManual.UseVisualStyleBackColor = true;
            this.radioManual.CheckedChanged += new System.EventHandler(this.ButtonManual_CheckedChanged);
            // 
            // checkboxDeinterlace
            // 
            this.checkboxDeinterlace.AutoSize = true;
            this.checkboxDeinterlace.Location = new System.Drawing.Point(140, 49);
            this.checkboxDeinterlace.Name = "checkboxDeinterlace";
            this.checkboxDeinterlace.Size = new System.Drawing.Size(60, 20);
            this.checkboxDeinterlace.TabIndex = 53;
            this.checkboxDeinterlace.Text = "反交错";
            this.checkboxDeinterlace.UseVisualStyleBackColor = true;
            this.checkboxDeinterlace.CheckedChanged += new System.EventHandler(this.CheckboxDeinterlace_CheckedChanged);
            // 
            // checkboxInverseTelecine
            // 
            this.checkboxInverseTelecine.AutoSize = true;
            this.checkboxInverseTelecine.Location = new System.Drawing.Point(140, 72);
            this.checkboxInverseTelecine.Name = "checkboxInverseTelecine";
            this.checkboxInverseTelecine.Size = new System.Drawing.Size(60, 20);
            this.checkboxInverseTelecine.TabIndex = 54;
            this.checkboxInverseTelecine.Text = "去隔行";
            this.checkboxInverseTelecine.UseVisualStyleBackColor = true;
            this.checkboxInverseTelecine.CheckedChanged += new System.EventHandler(this.CheckboxInverseTelecine_CheckedChanged);
            // 
            // ArrowImageList
            // 
            this.ArrowImageList.Images.AddStrip((System.Drawing.Image)(resources.GetObject("ArrowImageList.ImageStream")));
            this.ArrowImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ArrowImageList.Images.SetKeyName(0, "downarrow.gif");
            this.ArrowImageList.Images.SetKeyName(1, "rightarrow.gif");
            // 
            // PanelInputDeinterlacePrefilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.checkboxInverseTelecine);
            this.Controls.Add(this.checkboxDeinterlace);
            this.Controls.Add(this.radioManual);
            this.Controls.Add(this.radioAutomatic);
            this.Name = "PanelInputDeinterlacePrefilter";
            this.Size = new System.Drawing.Size(376, 93);
            this.Controls.SetChildIndex(this.checkboxPrefilterEnabled, 0);
            this.Controls.SetChildIndex(this.radioAutomatic, 0);
            this.Controls.SetChildIndex(this.radioManual, 0);
            this.Controls.SetChildIndex(this.checkboxDeinterlace, 0);
            this.Controls.SetChildIndex(this.checkboxInverseTelecine, 0);
            this.Controls.SetChildIndex(this.FoldBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton radioAutomatic;
        private System.Windows.Forms.RadioButton radioManual;
        private System.Windows.Forms.CheckBox checkboxDeinterlace;
        private System.Windows.Forms.CheckBox checkboxInverseTelecine;
        private System.Windows.Forms.ImageList ArrowImageList;
    }
}
